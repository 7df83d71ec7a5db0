// Stand-in for 2D Toolkit's sprite and sprite animator: a renderer stand-in that draws nothing and
// keeps what it is set to, so that the game's scripts and their callers can read it back.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public string spriteName;
    public bool FlipX;
    public Color color = Color.white;

    public void SetSprite(string newSpriteName)
    {
        spriteName = newSpriteName;
    }
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    public bool Playing { get; private set; }

    public void Play()
    {
        Playing = true;
    }
}
