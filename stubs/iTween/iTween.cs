// Stand-in for the iTween tweening library: a small working replacement. ScaleTo and MoveTo tween
// the object linearly, frame by frame, and at the end send oncomplete (with oncompleteparams) to
// oncompletetarget; DrawLine keeps each segment for the host to read.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType
	{
		none
	}

	public enum EaseType
	{
		linear
	}

	/// <summary>Every segment DrawLine was asked to draw, as { from, to }.</summary>
	public static readonly List<Vector3[]> drawnLines = new List<Vector3[]>();

	private bool _isScale;
	private Vector3 _from;
	private Vector3 _to;
	private float _time;
	private float _elapsed;
	private Hashtable _args;

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, true);
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, false);
	}

	/// <summary>Stops the tweens on the object.</summary>
	public static void Pause(GameObject target)
	{
		foreach (Component component in target.components.ToArray())
			if (component is iTween)
				Destroy(component);
	}

	public static void DrawLine(Vector3[] line, Color color)
	{
		for (int i = 0; i + 1 < line.Length; i++)
			drawnLines.Add(new Vector3[] { line[i], line[i + 1] });
	}

	private static void Launch(GameObject target, Hashtable args, bool isScale)
	{
		foreach (Component component in target.components.ToArray())
			if (component is iTween && ((iTween)component)._isScale == isScale)
				Destroy(component);
		iTween tween = target.AddComponent<iTween>();
		tween._isScale = isScale;
		tween._args = args;
		tween._from = isScale ? target.transform.localScale : target.transform.position;
		tween._to = new Vector3(Value(args, "x", tween._from.x), Value(args, "y", tween._from.y), Value(args, "z", tween._from.z));
		tween._time = Value(args, "time", 1);
	}

	private static float Value(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	void Update()
	{
		_elapsed += Time.deltaTime;
		float factor = _time > 0 ? Math.Min(_elapsed / _time, 1) : 1;
		Vector3 value = _from + (_to - _from) * factor;
		if (_isScale)
			transform.localScale = value;
		else
			transform.position = value;
		if (factor < 1)
			return;
		Destroy(this);
		GameObject completeTarget = _args["oncompletetarget"] as GameObject ?? gameObject;
		if (_args.ContainsKey("oncomplete"))
			completeTarget.SendMessage((string)_args["oncomplete"], _args["oncompleteparams"]);
	}
}
