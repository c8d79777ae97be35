/*
 * Hands this object's transform to the first MapCanvasController found at start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class mini_map_script : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		FindObjectOfType<MapCanvasController>().playerTransform = gameObject.transform;
	}
}
