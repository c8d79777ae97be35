/*
 * Draws a full-screen black overlay whose alpha shifts by fadeDir times fadeSpeed on each OnGUI
 * call. It darkens until fully opaque, reverses to clear, then fadeOut turns it back four seconds
 * later.
 */
using UnityEngine;

public class FadeOutCamera : MonoBehaviour
{
    public Texture fadeTexture;
    bool fadeIn;
    public float alpha = 0.0f;
    public float fadeDir = -1;
    float fadeSpeed = 0.9f;
    int drawDepth = -1000;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }


    void OnGUI()
    {
        // With fadeDir at -1, alpha rises by 0.9 per second, so full black takes about 1.1
        // seconds.
        alpha -= (fadeDir * fadeSpeed * Time.deltaTime);
        alpha = Mathf.Clamp01(alpha);
        GUI.color = new Color(0, 0, 0, alpha);
        GUI.depth = drawDepth;
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);

        if (alpha == 1)
        {
            fadeIn = true;
            fadeDir = 1;
            Invoke("fadeOut", 4);

        }


        // fadeIn is never reset, so after the first full fade this second step runs every call and
        // doubles the rate.
        if (fadeIn == true)
        {
            alpha -= (fadeDir * fadeSpeed * Time.deltaTime);
            alpha = Mathf.Clamp01(alpha);
            GUI.color = new Color(0, 0, 0, alpha);
            GUI.depth = drawDepth;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
           
        }

    }

    void fadeOut()
    {
        if (fadeDir == 1)
        {
            fadeDir = -1;
        }
    }

}
