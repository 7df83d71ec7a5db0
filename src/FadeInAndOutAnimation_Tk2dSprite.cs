using UnityEngine;

/// <summary>
/// While enabled, fades the sprite's alpha out and in; setOrignal puts back the colour it woke with.
/// </summary>
public class FadeInAndOutAnimation_Tk2dSprite : MonoBehaviour
{
    float fadesPerSecond = 4f;
    float elapsed;
    tk2dSprite sprite;
    Color orignalColor;

    void Awake ()
    {
        sprite = GetComponent<tk2dSprite> ();
        orignalColor = sprite.color;
    }

    void Update ()
    {
        elapsed += Time.deltaTime;
        Color color = sprite.color;
        color.a = 1 - Mathf.PingPong (elapsed * fadesPerSecond, 1);
        sprite.color = color;
    }

    public void setOrignal ()
    {
        elapsed = 0;
        sprite.color = orignalColor;
    }
}
