/*
 * Spawns the Gf prefab at Gfpos's position and rotation on start. When a Player-tagged collider
 * enters, it sets HumanMove.ismove, freezes the player's rigidbody and deactivates this object
 * four seconds later.
 */
using UnityEngine;

public class Gf_pick_piont : MonoBehaviour
{
    public GameObject Gf;
    public GameObject Gfpos;
	// Use this for initialization
	void Start ()
    {
        Instantiate(Gf, Gfpos.transform.position, Gfpos.transform.rotation);
	}
	
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            HumanMove.ismove = true;
            GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic = true;
            Invoke("Disable", 4);
        }
    }

    void Disable()
    {
        this.gameObject.SetActive(false);
    }

}
