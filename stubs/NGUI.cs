// Stand-in for the NGUI widgets the scripts use: widgets with a colour, labels, sprites, textures,
// an input field, anchors, a position tween and a button that sends a message when clicked.
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = new Color(1, 1, 1, 1);
}

public class UILabel : UIWidget {
	public string text = "";
}

public class UISprite : UIWidget {
	public string spriteName;
	public void MakePixelPerfect () { }
}

public class UITexture : UIWidget {
	public Texture mainTexture;
}

public class UIInput : MonoBehaviour {
	public string text = "";
}

public class UIImageButton : MonoBehaviour { }

public class UIDragPanelContents : MonoBehaviour { }

public class UIAnchor : MonoBehaviour {
	public UIWidget widgetContainer;
}

/// <summary>
/// Moves localPosition from "from" to "to" over duration once played.
/// </summary>
public class TweenPosition : MonoBehaviour {
	public Vector3 from, to;
	public float duration = 1;
	float factor, direction;

	public void Reset () {
		factor = 0;
		transform.localPosition = from;
	}

	public void Play (bool forward) {
		direction = forward ? 1 : -1;
	}

	void Update () {
		if (direction != 0) {
			factor = Math.Max(0, Math.Min(1, factor + direction * Time.deltaTime / duration));
			transform.localPosition = Vector3.Lerp(from, to, factor);
			if (factor == 0 || factor == 1) {
				direction = 0;
			}
		}
	}
}

/// <summary>
/// A click sends functionName to target (this object when none is set) with the button as argument.
/// </summary>
public class UIButtonMessage : MonoBehaviour {
	public GameObject target;
	public string functionName;

	void OnClick () {
		(target != null ? target : gameObject).SendMessage(functionName, gameObject);
	}
}
