// Stand-in for Unity's UI (UnityEngine.UI): these components keep what they are given; nothing is drawn.
// Written from the scripts' calls; not Unity's code.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		public float fillAmount = 1;
	}

	public struct ColorBlock
	{
		public Color normalColor, highlightedColor, pressedColor, disabledColor;
		public float colorMultiplier, fadeDuration;
	}

	public class Button : Behaviour
	{
		public ColorBlock colors;
	}

	public class Toggle : Behaviour
	{
		/// <summary>
		/// Unlike Unity, setting isOn fires no onValueChanged.
		/// </summary>
		public bool isOn;
	}

	public class Scrollbar : Behaviour
	{
		public float value;
	}
}
