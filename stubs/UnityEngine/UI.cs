// Stand-in for the Unity engine (UnityEngine.UI and UnityEngine.EventSystems of Unity 4.6):
// the UI components that the game's scripts use, without rendering.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : Behaviour
	{
		float fill = 1;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01 (value); } }
		public Color color = Color.white;
	}

	public class Button : Behaviour { }
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour { }

	public class BaseEventData { }
}
