/*
 * When the Player enters, its Rigidbody is frozen. Three seconds later the player is destroyed and
 * GameManager's steal-car flag is raised.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class steal_car : MonoBehaviour {

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player")		
		{
			GameObject.FindGameObjectWithTag ("Player").GetComponent<Rigidbody> ().isKinematic = true;
			Invoke ("DestroyPlayer",3f);
		}

	}


	void DestroyPlayer()
	{
		Destroy (GameObject.FindGameObjectWithTag ("Player"));
		GameManager.Steal_car_triggered = true;
	}
}
