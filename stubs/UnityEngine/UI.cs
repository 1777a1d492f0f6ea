// Stand-in for the Unity engine (not on these machines): UnityEvent and the UI components.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events {

	public delegate void UnityAction ();

	/// <summary>
	/// Persistent calls, as the Inspector sets them, run first, then the listeners added at run time.
	/// </summary>
	public class UnityEvent {
		readonly List<UnityAction> listeners = new List<UnityAction> ();
		readonly List<(Object target, string method, object argument)> calls = new List<(Object, string, object)> ();

		public void AddListener (UnityAction call) {
			listeners.Add (call);
		}

		public void AddPersistentListener (Object target, string method, object argument = null) {
			calls.Add ((target, method, argument));
		}

		public void Invoke () {
			foreach (var call in calls.ToList ())
				Engine.Call (call.target, call.method, call.argument);
			foreach (var listener in listeners.ToList ())
				Engine.Try (() => listener ());
		}

		/// <summary>What Instantiate gives the clone: the persistent calls remapped, no listeners.</summary>
		internal UnityEvent Clone (Dictionary<Object, Object> map) {
			var clone = new UnityEvent ();
			foreach (var call in calls)
				clone.calls.Add (((Object)Object.Remap (call.target, map), call.method, Object.Remap (call.argument, map)));
			return clone;
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}

	public class Button : Component {
		public bool interactable = true;
		public UnityEvent onClick = new UnityEvent ();
	}

	public class Slider : Component {
		public float minValue, maxValue = 1;
		public UnityEvent onValueChanged = new UnityEvent ();
		float current;

		public float value {
			get { return current; }
			set {
				value = Mathf.Clamp (value, minValue, maxValue);
				if (value != current) {
					current = value;
					// Listeners here get no value, while Unity's Slider and Toggle pass the new
					// float or bool to theirs.
					onValueChanged.Invoke ();
				}
			}
		}
	}

	public class Toggle : Component {
		public UnityEvent onValueChanged = new UnityEvent ();
		bool on;

		public bool isOn {
			get { return on; }
			set {
				if (value != on) {
					on = value;
					onValueChanged.Invoke ();
				}
			}
		}
	}
}

namespace UnityEngine.EventSystems {
	public class EventSystem : MonoBehaviour {
	}
}

namespace UnityEngine.SocialPlatforms {
	public interface ISocialPlatform {
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter {
	public class GameCenterPlatform : ISocialPlatform {
	}
}
