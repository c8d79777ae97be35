using UnityEngine;
using UnityEngine.SceneManagement;
public class steal_car : MonoBehaviour {

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player")		
		{
			GameObject.FindGameObjectWithTag ("Player").GetComponent<Rigidbody> ().isKinematic = true;
			Invoke ("Destroy",3f);
		}

	}


	/// <summary>
	/// Invoke reaches this method by name. The call inside passes an argument, so it resolves to
	/// Object.Destroy and not to this method.
	/// </summary>
	void Destroy()
	{
		Destroy (GameObject.FindGameObjectWithTag ("Player"));
		GameManager.Steal_car_triggered = true;
	}
}
