// Stand-in for the Unity engine's own part, which the scripts never name: the scenes, the frame loop
// and the messages it sends (Awake, OnEnable, OnDisable, Start, Update, Invoke, coroutines). The host
// (example/) registers the scenes, loads one and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static int Scene;
		// Raised each frame after Update, for the tween library.
		public static event Action Updated;
		internal static bool Loading;
		internal static double Now;
		internal static int? Requested;
		internal static readonly List<GameObject> Destroyed = new List<GameObject>();
		internal static readonly List<(MonoBehaviour target, string method, double due)> Invokes = new List<(MonoBehaviour, string, double)>();
		private static readonly List<(Component owner, IEnumerator routine, double due)> routines = new List<(Component, IEnumerator, double)>();
		// Game time is summed in sixtieths; this keeps 0.25 s from falling a rounding error short.
		private const double Slack = 1e-6;

		// Replaces the scene's objects with those the builder of that index makes, then wakes them.
		public static void Load(int index)
		{
			Objects.Clear();
			Invokes.Clear();
			routines.Clear();
			Scene = index;
			Loading = true;
			Scenes[index]();
			Loading = false;
			foreach (var root in Objects.Where(o => o.transform.parent == null && o.activeSelf).ToList())
			{
				Activate(root, true);
			}
		}

		public static void Frame()
		{
			Time.deltaTime = Time.timeScale / 60f;
			Now += Time.deltaTime;
			foreach (var component in Live().Where(c => !c.started))
			{
				component.started = true;
				if (Send(component, "Start") is IEnumerator routine)
				{
					Step(component, routine);
				}
			}
			foreach (var component in Live().Where(c => c.started))
			{
				Send(component, "Update");
			}
			Updated?.Invoke();
			foreach (var call in Invokes.Where(i => i.due <= Now + Slack).ToList())
			{
				Invokes.Remove(call);
				Send(call.target, call.method);
			}
			foreach (var run in routines.Where(r => r.due <= Now + Slack).ToList())
			{
				routines.Remove(run);
				if (run.owner.gameObject.activeInHierarchy)
				{
					Step(run.owner, run.routine);
				}
			}
			foreach (var gone in Destroyed)
			{
				gone.transform.parent = null;
				Remove(gone);
			}
			Destroyed.Clear();
			if (Requested is int next)
			{
				Requested = null;
				Load(next);
			}
		}

		// Awake the first time, then OnEnable or OnDisable, down the children that follow the change.
		internal static void Activate(GameObject target, bool active)
		{
			foreach (var component in target.components.ToList())
			{
				if (active && !component.awake)
				{
					component.awake = true;
					Send(component, "Awake");
				}
				if (!(component is Behaviour behaviour) || behaviour.enabled)
				{
					Send(component, active ? "OnEnable" : "OnDisable");
				}
			}
			for (int i = 0; i < target.transform.childCount; i++)
			{
				var child = target.transform.GetChild(i).gameObject;
				if (child.activeSelf)
				{
					Activate(child, active);
				}
			}
		}

		// Components of active objects that are enabled, checked as they are reached.
		private static IEnumerable<Component> Live()
		{
			return Objects.ToList().SelectMany(o => o.components.ToList())
				.Where(c => c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled));
		}

		private static object Send(Component target, string message)
		{
			var method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			return method?.Invoke(target, null);
		}

		private static void Step(Component owner, IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				routines.Add((owner, routine, Now + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
			}
		}

		private static void Remove(GameObject gone)
		{
			Objects.Remove(gone);
			for (int i = 0; i < gone.transform.childCount; i++)
			{
				Remove(gone.transform.GetChild(i).gameObject);
			}
		}
	}
}
