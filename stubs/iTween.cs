// Stand-in for the iTween tween library, a small working replacement for the calls that the game
// makes. A tween is a component on its target: it moves the target over scaled time, then sends
// its "oncomplete" message to "oncompletetarget" (the target where none is given).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { linear }

	Hashtable args;
	bool punch;
	Vector3 from;
	float elapsed;

	/// <summary>The pairs as a Hashtable; a key matches whatever its case.</summary>
	public static Hashtable Hash (params object[] args) {
		Hashtable table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			table [args [i] is string key ? key.ToLower () : args [i]] = args [i + 1];
		}
		return table;
	}

	/// <summary>Moves localScale linearly to the x, y and z given, over "time" seconds.</summary>
	public static void ScaleTo (GameObject target, Hashtable args) {
		Launch (target, args, false, target.transform.localScale);
	}

	/// <summary>Displaces the position by the x, y and z given and brings it back, over "time" seconds.</summary>
	public static void PunchPosition (GameObject target, Hashtable args) {
		Launch (target, args, true, target.transform.position);
	}

	static void Launch (GameObject target, Hashtable args, bool punch, Vector3 from) {
		iTween tween = target.AddComponent<iTween> ();
		tween.args = args;
		tween.punch = punch;
		tween.from = from;
	}

	float Value (string key, float otherwise) {
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : otherwise;
	}

	void LateUpdate () {
		elapsed += Time.deltaTime;
		float done = Math.Min (1f, elapsed / Value ("time", 1f));
		if (punch) {
			transform.position = from + new Vector3 (Value ("x", 0), Value ("y", 0), Value ("z", 0)) * (float)Math.Sin (Math.PI * done);
		} else {
			transform.localScale = from + (new Vector3 (Value ("x", from.x), Value ("y", from.y), Value ("z", from.z)) - from) * done;
		}
		if (done >= 1f) {
			enabled = false;
			if (args.ContainsKey ("oncomplete")) {
				GameObject target = args.ContainsKey ("oncompletetarget") ? (GameObject)args ["oncompletetarget"] : gameObject;
				target.SendMessage ((string)args ["oncomplete"]);
			}
		}
	}
}
