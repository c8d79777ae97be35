using UnityEngine;

/// <summary>
/// The mission clock, found by GameManager under the name "Timer". GameManager sets value to the
/// level's seconds, and it counts down every frame.
/// </summary>
public class Timer : MonoBehaviour
{
    public float value;

    void Update()
    {
        value -= Time.deltaTime;
    }
}
