/*
 * Sizes a bar's width to current/target of the width it had at Awake; assigning current redraws
 * it.
 */
using UnityEngine;

public class ExtraProgress : MonoBehaviour {

	public float target;
	public float _current;
	RectTransform rt;
	public float maxWidth;

	public float current {
		get { return _current; }
		set {
			_current = value;
			UpdateUI ();
		}
	}

	void Awake () {
		rt = GetComponent<RectTransform> ();
		maxWidth = rt.rect.width;
	}

	void UpdateUI () {
		// A target of 0 would divide by zero, so the bar is left as it is.
		if (target == 0f) {
			return;
		}
		var scale = Mathf.Clamp (current / target, 0f, 1f);
		rt.sizeDelta = new Vector2 (maxWidth * scale, rt.rect.height);
	}

}
