/*
 * Walks this object toward the last active object tagged "Player" while a shared static flag is
 * set; 2.5 seconds after walking starts, destroy clears the flag, removes the "male" object, makes
 * the Player's Rigidbody non-kinematic and sets GameManager.taxi_dest.
 */
using UnityEngine;

public class HumanMove : MonoBehaviour {
	
	public Transform EndPosition;
	public GameObject Endpos;
	public float Speed = 0.5f;
	public Animation anim;
	public static bool ismove;


	// Use this for initialization
	void Start () {
		ismove = false;
		anim = gameObject.GetComponent<Animation>();
		anim.Play("idle");
	}
	
	// Update is called once per frame
	void Update () {
		GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
		// If several Player-tagged objects are active, the last one found becomes the target.
		for(int i = 0; i < players.Length; i++)
		{
			if (players[i].activeSelf == true) { 
				Endpos = players[i];
				EndPosition = Endpos.transform;
			}	
		}
		if (ismove) {
			anim.Play("walk");
			transform.LookAt (EndPosition);
			transform.position = Vector3.MoveTowards (transform.position, EndPosition.position, Speed  * Time.deltaTime);
			// The IsInvoking check schedules destroy once per walk rather than every frame.
			if (!IsInvoking("destroy")) {
				Invoke("destroy",2.5f);
			}
		}
	}
	void destroy(){
		ismove = false;
		Destroy (GameObject.FindGameObjectWithTag("male"));
		GameObject.FindGameObjectWithTag ("Player").GetComponent<Rigidbody> ().isKinematic = false;
		GameManager.taxi_dest = true;
	}
}
