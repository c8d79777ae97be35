/*
 * Marks the level won when a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class car_modfiy_end : MonoBehaviour {

	void OnTriggerEnter(Collider other){

		
		if (other.gameObject.tag == "Player") {
			
			GameManager.islevelWin = true;
		}
	}
}
