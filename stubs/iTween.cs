// Stand-in for the iTween animation plugin, which no registry serves: a small working replacement
// for the calls the game scripts make, not the plugin's code. Each call adds an iTween component to
// the target that tweens its position ("x", "y"), scale ("scale") or colour alpha ("alpha" or "a",
// of its GUITexture, Image or Text) over scaled time, after "delay", taking "time" seconds (1 by
// default) on an easeInExpo or easeOutExpo curve ("easetype", easeOutExpo by default), then sends
// "oncomplete" to the target. The From calls jump to the given value and tween back. When a tween
// begins, one of the same kind already running with the same arguments goes on and the new one
// gives way; one with other arguments stops.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
	Hashtable args;
	char kind;
	Vector3 from, to;
	float clock;
	bool begun;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch(target, args, 'm', false); }
	public static void MoveFrom (GameObject target, Hashtable args) { Launch(target, args, 'm', true); }
	public static void ScaleFrom (GameObject target, Hashtable args) { Launch(target, args, 's', true); }
	public static void FadeTo (GameObject target, Hashtable args) { Launch(target, args, 'a', false); }
	public static void FadeFrom (GameObject target, Hashtable args) { Launch(target, args, 'a', true); }

	public static void Stop (GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) Destroy(tween);
	}

	static void Launch (GameObject target, Hashtable args, char kind, bool reverse)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.kind = kind;
		if (reverse) {
			tween.to = tween.Read();
			tween.from = tween.Goal(tween.to);
			tween.Write(tween.from);
			tween.begun = true;
		}
	}

	float Number (string key, float otherwise) { return args[key] == null ? otherwise : Convert.ToSingle(args[key]); }

	Vector3 Read ()
	{
		if (kind == 'm') return transform.position;
		if (kind == 's') return transform.localScale;
		return new Vector3(Tint().a, 0);
	}

	Vector3 Goal (Vector3 now)
	{
		if (kind == 'm') return new Vector3(Number("x", now.x), Number("y", now.y), now.z);
		if (kind == 's') return (Vector3)args["scale"];
		return new Vector3(Number("alpha", Number("a", now.x)), 0);
	}

	void Write (Vector3 value)
	{
		if (kind == 'm') transform.position = value;
		else if (kind == 's') transform.localScale = value;
		else {
			Color c = Tint();
			c.a = value.x;
			GUITexture texture = GetComponent<GUITexture>();
			if (texture) texture.color = c;
			else GetComponent<Graphic>().color = c;
		}
	}

	Color Tint ()
	{
		GUITexture texture = GetComponent<GUITexture>();
		return texture ? texture.color : GetComponent<Graphic>().color;
	}

	void Update ()
	{
		clock += Time.deltaTime;
		float delay = Number("delay", 0), time = Number("time", 1);
		if (clock < delay) return;
		if (!begun) {
			foreach (iTween other in gameObject.GetComponents<iTween>().Where(t => t != this && t.begun && t.kind == kind)) {
				if (other.args.Count == args.Count && args.Keys.Cast<object>().All(key => Equals(args[key], other.args[key]))) {
					Destroy(this);
					return;
				}
				Destroy(other);
			}
			from = Read();
			to = Goal(from);
			begun = true;
		}
		float t = time > 0 ? Math.Min(1, (clock - delay) / time) : 1;
		float eased = (string)args["easetype"] == "easeInExpo"
			? (t == 0 ? 0 : (float)Math.Pow(2, 10 * (t - 1)))
			: (t == 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t));
		Write(from + (to - from) * eased);
		if (t < 1) return;
		Destroy(this);
		if (args["oncomplete"] != null) gameObject.SendMessage((string)args["oncomplete"]);
	}
}
