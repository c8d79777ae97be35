/*
 * When a Player-tagged collider enters the trigger, freezes the player's physics, then sets
 * GameManager's level-failed flag two seconds later.
 */
using UnityEngine;

public class Enmeyscript : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{
        if (other.gameObject.tag == "Player")
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic = true;
            Invoke("EnemyAttack", 2);
        }

	}
    void EnemyAttack()
    {
        GameManager.islevelfailed=true;
    }



}
