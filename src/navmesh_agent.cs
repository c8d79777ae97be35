/*
 * Drives this object's NavMeshAgent toward the Player-tagged object, which is looked up five
 * seconds after Start.
 */
using UnityEngine;
using UnityEngine.AI;


public class navmesh_agent : MonoBehaviour {

    private NavMeshAgent agent;
    public GameObject target;
    public bool destset;

	void Start ()
	{
	    agent = GetComponent<NavMeshAgent>();
	    destset=false;
	    Invoke("Setplayer", 5f);
	}
	
	// Update is called once per frame
	void Update ()
	{
	    // Until Setplayer runs, destset is false and no destination is sent.
	    if (destset)
	    {
	        // Re-sent every frame so the agent follows a moving target.
	        agent.SetDestination(target.transform.position);
	    }
	}

    void Setplayer()
    {
        target = GameObject.FindGameObjectWithTag("Player");
        destset = true;
    }
}
