using UnityEngine;
using UnityEngine.SceneManagement;
public class race_end : MonoBehaviour {

	void OnTriggerEnter (Collider other)
	{
		// A player arrival schedules a win after 4 s, and a Racer arrival schedules a failure
		// after 3 s. The first arrival closes the zone, so only one of them is scheduled.
		if (other.gameObject.tag == "Player")		
		{
			GameObject.FindGameObjectWithTag ("Player").GetComponent<Rigidbody> ().isKinematic = true;

			Invoke("WinRace",4f);
			gameObject.SetActive (false);

				
		}
		else if (other.gameObject.tag == "Racer") 	
		{
			GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic = true;
			Invoke("Failed",3f);		
			gameObject.SetActive (false);

		}
		else
		{
			Debug.Log ("do nothing");		

		}
	}

	void WinRace()		
	{
		GameManager.islevelWin = true;		
	}

	void Failed()		
	{
		GameManager.islevelfailed = true;
	}




}
