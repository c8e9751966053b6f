// Stand-in for the Unity engine, not Unity itself: the UI components that the scripts use.
namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}

	public class Button : Component {
		public bool interactable = true;
	}

	public class Image : Component {
		public Sprite sprite;
	}
}
