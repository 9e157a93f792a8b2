// Stand-in for Unity's UI package (UnityEngine.UI): components that hold what they show. An InputField
// shows its text in its child "Text", as Unity's own text component does.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour { public Color color = Color.white; }
	public class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic
	{
		public string text = "";
		public int fontSize = 14;
		public Font font;
	}

	public class Image : MaskableGraphic
	{
		public Sprite sprite, overrideSprite;
		public float fillAmount = 1f;
		public bool preserveAspect;
	}

	public class RawImage : MaskableGraphic { public Texture texture; }

	public class Selectable : Behaviour
	{
		public enum Transition { None, ColorTint, SpriteSwap, Animation }
		public bool interactable = true;
		public Transition transition = Transition.ColorTint;
	}

	public class Button : Selectable { }
	public class Toggle : Selectable { public bool isOn; }
	public class Slider : Selectable { public float value, minValue, maxValue = 1f; }

	public class InputField : Selectable
	{
		string value = "";

		public string text {
			get { return value; }
			// Needs a child named "Text"; Unity uses its textComponent reference instead.
			set { this.value = value ?? ""; transform.Find ("Text").GetComponent<Text> ().text = this.value; }
		}
	}

	public class ScrollRect : Behaviour { public float verticalNormalizedPosition = 1f, horizontalNormalizedPosition; }
	public class Shadow : Behaviour { public Color effectColor = Color.black; }
	public class Outline : Shadow { }
	public class LayoutElement : Behaviour { }
	public class GraphicRaycaster : Behaviour { }
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour
	{
		public int pixelDragThreshold = 5;
		/// <summary>
		/// Here EventSystem is found by object name on every read, unlike Unity, which keeps the
		/// current one.
		/// </summary>
		public static EventSystem current { get { return GameObject.Find ("EventSystem").GetComponent<EventSystem> (); } }
	}
}

// Namespaces that files import and of which nothing is used (a namespace exists only through a type).
namespace UnityEngine.SceneManagement { class Imported { } }
namespace UnityEngine.SocialPlatforms { class Imported { } }
