/*
 * When the Player enters, sets GameManager and HumanMove flags, raises the count, freezes the
 * player and shows the taxi camera. Camera_taxi turns the camera off 1.5 seconds later and
 * destroys the male-tagged object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class taxi_drop_Script : MonoBehaviour {
	public Camera taxi_camera;
	// Use this for initialization
	void Start () {

		taxi_camera.enabled = false;
	}




	void OnTriggerEnter (Collider other)
	{
		Debug.Log ("box_collider_triggered");
		if (other.gameObject.tag == "Player")		
		{
			HumanMove.ismove = true;
			GameObject.FindGameObjectWithTag ("Player").GetComponent<Rigidbody> ().isKinematic = true;
			taxi_camera.enabled = true;
			GameManager.taxi_end_reach = true;
			GameManager.count++;		

			Invoke ("Camera_taxi", 1.5f);
		}
	}
	void Camera_taxi()
	{
		Destroy (GameObject.FindGameObjectWithTag ("male"));
		taxi_camera.enabled = false;

		}
}
