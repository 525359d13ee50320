// Small working replacement of the iTween tweening script: a tween's end value stands once its delay and time have passed.
using System.Collections;
using UnityEngine;

public class iTween
{
	public enum EaseType { easeOutQuad, easeOutSine, easeOutElastic, easeInOutElastic }

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	static float Get(Hashtable args, string key, float value) => args.Contains(key) ? Convert.ToSingle(args[key]) : value;

	static void AtEnd(GameObject target, Hashtable args, Action end) => Host.Later(Get(args, "delay", 0) + Get(args, "time", 1), target, end);

	public static void MoveTo(GameObject target, Hashtable args)
	{
		AtEnd(target, args, () => {
			var at = target.transform.position;
			target.transform.position = args.Contains("position") ? (Vector3)args["position"] : new Vector3(at.x, Get(args, "y", at.y), at.z);
		});
	}

	public static void ScaleTo(GameObject target, Hashtable args) => AtEnd(target, args, () => target.transform.localScale = (Vector3)args["scale"]);

	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		var first = target.transform.localScale;
		target.transform.localScale = new Vector3(Get(args, "x", first.x), first.y, first.z);
		AtEnd(target, args, () => target.transform.localScale = first);
	}

	// A punch ends where it began, and the stand-in Transform keeps no rotation.
	public static void PunchRotation(GameObject target, Hashtable args) { }

	public static void Stop(GameObject target) => Host.Cancel(target);
}
