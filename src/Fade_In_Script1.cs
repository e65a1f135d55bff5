using UnityEngine;

/// <summary>
/// Once enabled, draws its texture over the whole screen with an alpha that falls from 1 to 0 over
/// fadeTime seconds, then disables itself. PlayerCtrl enables fadeIn1 at the level's start.
/// </summary>
public class Fade_In_Script1 : MonoBehaviour
{
    public Texture fadeTexture;
    public float fadeTime = 3.0f;
    private float alpha = 1.0f;

    void Update()
    {
        alpha -= Time.deltaTime / fadeTime;
        if (alpha <= 0)
        {
            enabled = false;
        }
    }

    void OnGUI()
    {
        GUI.color = new Color(0, 0, 0, alpha);
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
        GUI.color = new Color(1, 1, 1, 1);
    }
}
