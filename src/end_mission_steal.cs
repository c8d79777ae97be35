/*
 * Wins the level when a Vgo-tagged object enters, first freezing its physics and disabling its RCC
 * car controller.
 */
using UnityEngine;

public class end_mission_steal : MonoBehaviour {

	void OnTriggerEnter(Collider other){

		if (other.gameObject.tag == "Vgo") {
			
			GameObject.FindGameObjectWithTag ("Vgo").GetComponent<Rigidbody>().isKinematic = true;
			GameObject.FindGameObjectWithTag ("Vgo").GetComponent<RCC_CarControllerV3>().enabled = false;
			GameManager.islevelWin = true;
			Debug.Log ("Vgo Collided");
		}

	}
}
