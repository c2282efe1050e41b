// Stand-in for LeanTween, the tween library, which no registry serves: each tween moves a value from
// where it is at the call to the target, evenly over the time, a step each frame; tweens run in the
// order made.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class LeanTween
{
	// Each tween takes the frame's time and answers whether it is done.
	private static readonly List<Func<float, bool>> tweens = new List<Func<float, bool>>();

	static LeanTween()
	{
		Engine.Updated += () => tweens.RemoveAll(tween => tween(Time.deltaTime));
	}

	public static void scale(GameObject target, Vector3 to, float time)
	{
		var from = target.transform.localScale;
		Add(time, t => target.transform.localScale = new Vector3(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t));
	}

	// Moves the alpha of the Image on that object.
	public static void alpha(RectTransform target, float to, float time)
	{
		var image = target.GetComponent<Image>();
		var from = image.color.a;
		Add(time, t => image.color.a = from + (to - from) * t);
	}

	private static void Add(float time, Action<float> set)
	{
		float elapsed = 0;
		tweens.Add(delta =>
		{
			elapsed += delta;
			set(Math.Min(1, elapsed / time));
			return elapsed >= time;
		});
	}
}
