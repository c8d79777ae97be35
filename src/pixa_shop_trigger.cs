/*
 * Spawns the female prefab at female_pos on start. When the Player enters the trigger, it freezes
 * the player, sets GameManager flags, raises the count, and hides this zone and its map marker.
 * Three seconds later it destroys the male-tagged object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class pixa_shop_trigger : MonoBehaviour {
	public GameObject female;
	public GameObject female_pos;

	void Start () {
		Instantiate (female, female_pos.transform.position, transform.rotation);
	}
	void OnTriggerEnter (Collider other)		
	{
		Debug.Log ("pixa_shop_triggered");
		if (other.gameObject.tag == "Player")		
		{
			Debug.Log ("pixa_shop_triggered");
			HumanMove.ismove = true;
			GameObject.FindGameObjectWithTag ("Player").GetComponent<Rigidbody> ().isKinematic = true;
			GameManager.pixa_dest = true;
			gameObject.GetComponent<MapMarker> ().isActive = false;
			gameObject.SetActive (false);
			Invoke ("des_female", 3f);
			GameManager.count++;		
		}
	}
	void des_female()		
	{
		Destroy (GameObject.FindGameObjectWithTag ("male"));
	}
}
