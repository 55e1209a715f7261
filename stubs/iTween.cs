// Stand-in for the iTween animation plug-in: each tween is a component on its target, stepped each
// frame until its time is up. Easing is ignored.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	string type, onupdate;
	float time, elapsed;
	Vector3 from, to;
	Color fromColor, toColor;
	GameObject onupdatetarget;

	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) {
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	static float Number (Hashtable args, string key, float otherwise) {
		return args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	static iTween Launch (GameObject target, string type, float time, Vector3 from, Vector3 to) {
		iTween tween = target.AddComponent<iTween>();
		tween.type = type;
		tween.time = time;
		tween.from = from;
		tween.to = to;
		return tween;
	}

	/// <summary>
	/// Sends onupdate to onupdatetarget each frame with the colour between from and to.
	/// </summary>
	public static void ValueTo (GameObject target, Hashtable args) {
		iTween tween = Launch(target, "value", Number(args, "time", 1), default(Vector3), default(Vector3));
		tween.fromColor = (Color)args["from"];
		tween.toColor = (Color)args["to"];
		tween.onupdatetarget = (GameObject)args["onupdatetarget"];
		tween.onupdate = (string)args["onupdate"];
	}

	public static void MoveTo (GameObject target, Hashtable args) {
		Vector3 at = target.transform.position;
		Launch(target, "move", Number(args, "time", 1), at, new Vector3(Number(args, "x", at.x), Number(args, "y", at.y), Number(args, "z", at.z)));
	}

	public static void MoveAdd (GameObject target, Hashtable args) {
		Vector3 at = target.transform.position;
		Launch(target, "move", Number(args, "time", 1), at, at + new Vector3(Number(args, "x", 0), Number(args, "y", 0), Number(args, "z", 0)));
	}

	/// <summary>
	/// Turns by the given whole turns about x, y and z.
	/// </summary>
	public static void RotateBy (GameObject target, Vector3 amount, float time) {
		Vector3 at = target.transform.localEulerAngles;
		Launch(target, "rotate", time, at, at + amount * 360);
	}

	/// <summary>
	/// One pulse of the given size that ends at the starting scale.
	/// </summary>
	public static void PunchScale (GameObject target, Vector3 amount, float time) {
		Launch(target, "punch", time, target.transform.localScale, amount);
	}

	public static int Count (GameObject target) {
		return target.GetComponents<iTween>().Length;
	}

	public static void Stop (GameObject target, bool includechildren) {
		Stop(target, "", includechildren);
	}

	/// <summary>
	/// Stops the target's tweens of that type, or all of them for "".
	/// </summary>
	public static void Stop (GameObject target, string type, bool includechildren) {
		foreach (iTween tween in target.GetComponents<iTween>()) {
			if (type == "" || tween.type == type) {
				Destroy(tween);
			}
		}
		if (includechildren) {
			foreach (Transform child in target.transform) {
				Stop(child.gameObject, type, true);
			}
		}
	}

	void Update () {
		elapsed += Time.deltaTime;
		float k = time > 0 ? Math.Min(1, elapsed / time) : 1;
		switch (type) {
		case "value":
			onupdatetarget.SendMessage(onupdate, Color.Lerp(fromColor, toColor, k));
			break;
		case "move":
			transform.position = Vector3.Lerp(from, to, k);
			break;
		case "rotate":
			transform.localEulerAngles = Vector3.Lerp(from, to, k);
			break;
		case "punch":
			transform.localScale = k >= 1 ? from : from + to * (float)Math.Sin(Math.PI * k);
			break;
		}
		if (k >= 1) {
			Destroy(this);
		}
	}
}
