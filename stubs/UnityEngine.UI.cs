// Stand-in for Unity's UI (UnityEngine.UI): plain holders of what the game's scripts and the player
// set on them.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1);
		public bool raycastTarget;
		public float fillAmount = 1;
	}

	public class Button : Behaviour
	{
		public Image image;
		public bool interactable = true;
	}

	public class Slider : Behaviour
	{
		public float value;
		// The handler that the scene binds to On Value Changed; the host calls it after a drag.
		public System.Action<float> onValueChanged;
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
	}
}
