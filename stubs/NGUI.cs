// Stand-in for the NGUI widgets that the scripts touch: a label's text and a 2D sprite's fill.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}

public class UI2DSprite : MonoBehaviour {
	public float fillAmount;
}
