// Stand-in for Unity's component model: MonoBehaviour with Awake/Start/Update called by name and
// coroutines, all driven by the host through MonoBehaviour.TickAll once a frame.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>Unity's "is this object alive" test.</summary>
		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null);
		}
	}

	public class Component : Object
	{
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	/// <summary>A started coroutine; done when its iterator ends.</summary>
	public class Coroutine
	{
		internal IEnumerator routine_;
		internal float wait_;
		internal WWW www_;
		internal bool done_;
	}

	public class MonoBehaviour : Behaviour
	{
		private static readonly List<MonoBehaviour> live_ = new List<MonoBehaviour>();
		private readonly List<Coroutine> coroutines_ = new List<Coroutine>();
		private bool started_;

		public MonoBehaviour()
		{
			lock (live_)
			{
				live_.Add(this);
			}
		}

		/// <summary>
		/// One frame of Unity's player loop: sets Time.deltaTime, then for every live behaviour calls
		/// Awake and Start on its first frame, Update on every frame, and advances its coroutines.
		/// </summary>
		public static void TickAll(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			MonoBehaviour[] list;
			lock (live_)
			{
				list = live_.ToArray();
			}
			foreach (MonoBehaviour b in list)
			{
				if (!b.enabled)
					continue;
				if (!b.started_)
				{
					b.started_ = true;
					b.Call("Awake");
					b.Call("Start");
				}
				b.Call("Update");
				b.RunCoroutines();
			}
			Time.frameCount++;
		}

		private void Call(string name)
		{
			MethodInfo m = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
			if (m != null)
				m.Invoke(this, null);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine();
			co.routine_ = routine;
			coroutines_.Add(co);
			Step(co);
			return co;
		}

		private void RunCoroutines()
		{
			foreach (Coroutine co in coroutines_.ToArray())
			{
				if (co.www_ != null && !co.www_.isDone)
					continue;
				if (co.wait_ > 0f)
				{
					co.wait_ -= Time.deltaTime;
					if (co.wait_ > 0f)
						continue;
				}
				Step(co);
			}
			coroutines_.RemoveAll(c => c.done_);
		}

		private static void Step(Coroutine co)
		{
			co.www_ = null;
			co.wait_ = 0f;
			if (co.done_ || !co.routine_.MoveNext())
			{
				co.done_ = true;
				return;
			}
			object y = co.routine_.Current;
			if (y is WaitForSeconds)
				co.wait_ = ((WaitForSeconds)y).seconds_;
			else if (y is WWW)
				co.www_ = (WWW)y;
		}
	}

	/// <summary>Yield instruction: resume after the given seconds of frame time.</summary>
	public class WaitForSeconds
	{
		internal float seconds_;

		public WaitForSeconds(float seconds)
		{
			seconds_ = seconds;
		}
	}
}
