// Stand-in for iTween. A To tween lands on its end value at once, then sends "oncomplete" to
// "oncompletetarget"; a From tween ends where the object already is, so it leaves the object there.
using System.Collections;
using UnityEngine;

public class iTween {
	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2) {
			hash [args [i]] = args [i + 1];
		}
		return hash;
	}

	public static void ScaleFrom (GameObject target, Hashtable args) {
	}

	public static void MoveFrom (GameObject target, Hashtable args) {
	}

	public static void ScaleTo (GameObject target, Hashtable args) {
		Vector3 scale = target.transform.localScale;
		target.transform.localScale = new Vector3 (Value (args, "x", scale.x), Value (args, "y", scale.y), Value (args, "z", scale.z));
		if (args.ContainsKey ("oncomplete")) {
			GameObject receiver = (GameObject)(args ["oncompletetarget"] ?? target);
			receiver.SendMessage ((string)args ["oncomplete"]);
		}
	}

	static float Value (Hashtable args, string key, float current) {
		return args.ContainsKey (key) ? System.Convert.ToSingle (args [key]) : current;
	}
}
