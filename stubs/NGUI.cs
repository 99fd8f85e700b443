/*
 * Stand-in for the NGUI widgets: the label's text, the sprite's name, the button's three sprite
 * names and the slider's value, as fields that the player's `show` reads.
 */
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}

public class UIButton : MonoBehaviour
{
	public string normalSprite, hoverSprite, pressedSprite;
}

public class UISlider : MonoBehaviour
{
	public float value;
}
