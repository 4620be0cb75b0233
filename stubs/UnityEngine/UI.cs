// Stand-in for UnityEngine.UI (Unity is not rebuilt here): Text, Image and Button, printing what
// they show.
namespace UnityEngine.UI {

	public class Text : MonoBehaviour {
		string shown;

		public string text {
			get { return shown; }
			set {
				shown = value;
				Engine.Print (name + " reads \"" + value + "\"");
			}
		}
	}

	public class Image : MonoBehaviour {
		Sprite shown;

		public Sprite sprite {
			get { return shown; }
			set {
				shown = value;
				Engine.Print (name + " shows sprite " + value.name);
			}
		}
	}

	public class Button : MonoBehaviour {
		bool on = true;

		public bool interactable {
			get { return on; }
			set { on = Engine.Changed (on, value, name + (value ? " clickable" : " not clickable")); }
		}
	}
}
