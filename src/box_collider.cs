/*
 * On player entry, freezes the player's physics, sets HumanMove.ismove and shows the taxi camera
 * for three seconds.
 */
using UnityEngine;

public class box_collider : MonoBehaviour {
	public Camera taxi_camera;
	// Use this for initialization
	void Start () {
		taxi_camera.enabled = false;
	}
	
void OnTriggerEnter(Collider other) {
		Debug.Log ("box_collider_triggered");
		if (other.gameObject.tag == "Player")
		{
			HumanMove.ismove = true;
			GameObject.FindGameObjectWithTag ("Player").GetComponent<Rigidbody>().isKinematic = true;
			taxi_camera.enabled = true;
			Invoke ("Camera_taxi", 3f);
		}
	}
	void Camera_taxi()
	{
		// Deactivating this object keeps it from firing again; the player's Rigidbody is left
		// kinematic here.
		this.gameObject.SetActive (false);
		taxi_camera.enabled = false;
	}
}
