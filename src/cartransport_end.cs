/*
 * On player entry, freezes the player's physics and declares the level won four seconds later.
 */
using UnityEngine;

public class cartransport_end : MonoBehaviour {


	void OnTriggerEnter(Collider other){


		if (other.gameObject.tag == "Player") {

			GameObject.FindGameObjectWithTag ("Player").GetComponent<Rigidbody>().isKinematic = true;

			Invoke ("WinInvoke", 4f);
		}
	}
	void WinInvoke()
	{
			GameManager.islevelWin = true;
	}

}
