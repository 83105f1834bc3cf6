// Stand-in for the iTween tween library. Each call adds a tween to its target that, after "delay"
// seconds of game time, takes the position (only the axes given), the scale or the alpha to the
// value over "time" seconds, linearly; the easetype is taken but not followed. When it ends,
// "onComplete" is called on "onCompleteTarget", else on the target.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutQuint, easeOutElastic }

	Hashtable args;
	string kind;
	float elapsed;
	bool begun;
	Vector3 from;
	float fromAlpha;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Add(target, "move", args); }
	public static void ScaleTo (GameObject target, Hashtable args) { Add(target, "scale", args); }
	public static void FadeTo (GameObject target, Hashtable args) { Add(target, "fade", args); }

	static void Add (GameObject target, string kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
	}

	float Number (string key, float otherwise)
	{
		return args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float delay = Number("delay", 0), time = Number("time", 1);
		if (elapsed < delay)
			return;
		if (!begun)
		{
			begun = true;
			from = kind == "move" ? transform.position : transform.localScale;
			fromAlpha = Alpha;
		}
		float t = time > 0 ? Mathf.Clamp01((elapsed - delay) / time) : 1;
		Vector3 to = new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
		if (kind == "move")
			transform.position = Vector3.Lerp(from, to, t);
		else if (kind == "scale")
			transform.localScale = Vector3.Lerp(from, to, t);
		else
			Alpha = Mathf.Lerp(fromAlpha, Number("alpha", fromAlpha), t);
		if (t < 1)
			return;
		enabled = false;
		if (args.Contains("onComplete"))
			((GameObject)(args["onCompleteTarget"] ?? gameObject)).SendMessage((string)args["onComplete"]);
	}

	// The alpha of the GUITexture's colour, else of the material's.
	float Alpha
	{
		get { return guiTexture ? guiTexture.color.a : renderer ? renderer.material.color.a : 1; }
		set
		{
			if (guiTexture)
				guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, value);
			else if (renderer)
				renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, value);
		}
	}
}
