/*
 * On player entry, freezes the player and shows the modify camera for five seconds, then unfreezes
 * the player, turns the camera off and reveals the end object.
 */
using UnityEngine;

public class carmodifyTrigger : MonoBehaviour {
	public Camera car_modify;
	public GameObject carmodifyend;
	// Use this for initialization
	void Start()
	{
		
		car_modify.enabled = false;
		// The end object stays hidden until Camera_car_modify runs, so it only appears after the
		// camera sequence.
		carmodifyend.SetActive (false);
	}
	void OnTriggerEnter(Collider other) {
		Debug.Log ("box_collider_triggered");
		if (other.gameObject.tag == "Player")
		{
			GameObject.FindGameObjectWithTag ("Player").GetComponent<Rigidbody>().isKinematic = true;
			car_modify.enabled = true;
			Invoke ("Camera_car_modify", 5f);
		}
	}
	void Camera_car_modify()
	{
		
		GameObject.FindGameObjectWithTag ("Player").GetComponent<Rigidbody>().isKinematic = false;
		car_modify.enabled = false;
		carmodifyend.SetActive (true);
	}
}
