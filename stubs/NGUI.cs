// Stand-in for the NGUI toolkit: only the widget members the game's scripts use.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UI2DSprite : MonoBehaviour
{
	public Sprite sprite2D;
}
