// Replacement for 2D Toolkit's sprite, button and sprite animator: only what the game's
// scripts and the host example use. Nothing is drawn; the state is kept for the host to show.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public Color color = new Color(1, 1, 1, 1);
    public string spriteName = string.Empty;
    public int SortingOrder;

    public void SetSprite(string name) { spriteName = name; }
}

// The host sets the target and messages, and sends them when the button is tapped,
// pressed or released while it is enabled.
public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName;
    public object messageArgument;
    public string pressedMessageName;
    public string releasedMessageName;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    public bool Playing { get; private set; }

    public void Play() { Playing = true; }
    public void Stop() { Playing = false; }
}
