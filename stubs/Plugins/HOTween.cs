// Stand-in for the HOTween plug-in: tweens a property of a target by name, from its value now to
// the end value, each frame on scaled time, with the eases, loops and step callback the game's
// scripts ask for. A tween whose target is destroyed ends.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Holoville.HOTween.Core;

namespace Holoville.HOTween.Core
{
	public class TweenDelegate
	{
		public delegate void TweenCallback();
	}
}

namespace Holoville.HOTween
{
	public enum EaseType
	{
		Linear,
		EaseOutCirc
	}

	public enum LoopType
	{
		YoyoInternal
	}

	public class TweenParms
	{
		internal readonly List<string> names = new List<string>();
		internal readonly List<object> ends = new List<object>();
		internal readonly List<bool> relative = new List<bool>();
		internal EaseType ease;
		internal int loops = 1;
		internal TweenDelegate.TweenCallback onStepComplete;

		public TweenParms Prop(string p_propName, object p_endVal)
		{
			return Prop(p_propName, p_endVal, false);
		}

		/// <summary>
		/// A relative end value is added to the value the tween starts from.
		/// </summary>
		public TweenParms Prop(string p_propName, object p_endVal, bool p_isRelative)
		{
			names.Add(p_propName);
			ends.Add(p_endVal);
			relative.Add(p_isRelative);
			return this;
		}

		public TweenParms Ease(EaseType p_easeType)
		{
			ease = p_easeType;
			return this;
		}

		/// <summary>
		/// -1 loops without end; each yoyo loop runs the other way.
		/// </summary>
		public TweenParms Loops(int p_loops, LoopType p_loopType)
		{
			loops = p_loops;
			return this;
		}

		/// <summary>
		/// Called after each loop, or at the end.
		/// </summary>
		public TweenParms OnStepComplete(TweenDelegate.TweenCallback p_function)
		{
			onStepComplete = p_function;
			return this;
		}
	}

	public class Tweener
	{
		internal object target;
		internal float duration;
		internal TweenParms parms;
		internal PropertyInfo[] properties;
		internal object[] starts;
		internal object[] ends;
		internal float elapsed;
		internal int loopsDone;

		/// <summary>
		/// One frame; false once the tween has ended.
		/// </summary>
		internal bool Step(float deltaTime)
		{
			UnityEngine.Object unityTarget = target as UnityEngine.Object;
			if (!ReferenceEquals(unityTarget, null) && unityTarget == null)
				return false;
			elapsed += deltaTime;
			while (elapsed >= duration)
			{
				Apply(1f);
				elapsed -= duration;
				loopsDone++;
				if (parms.onStepComplete != null)
					parms.onStepComplete();
				if ((parms.loops >= 0 && loopsDone >= parms.loops) || duration <= 0f)
					return false;
			}
			Apply(elapsed / duration);
			return true;
		}

		void Apply(float t)
		{
			float eased = parms.ease == EaseType.EaseOutCirc ? (float)Math.Sqrt(1 - (t - 1) * (t - 1)) : t;
			if (loopsDone % 2 == 1)
				eased = 1f - eased;
			for (int i = 0; i < properties.Length; i++)
				properties[i].SetValue(target, Lerp(starts[i], ends[i], eased), null);
		}

		internal static object Lerp(object from, object to, float t)
		{
			if (from is Vector3)
				return Vector3.LerpUnclamped((Vector3)from, (Vector3)to, t);
			if (from is float)
				return (float)from + ((float)to - (float)from) * t;
			return t < 1f ? from : to;
		}

		internal static object Add(object a, object b)
		{
			if (a is Vector3)
				return (Vector3)a + (Vector3)b;
			return (float)a + (float)b;
		}
	}

	public static class HOTween
	{
		static readonly List<Tweener> tweens = new List<Tweener>();

		static HOTween()
		{
			Host.tickers.Add(Update);
		}

		public static void Init(bool p_permanentInstance, bool p_renameInstanceToCountTweens, bool p_allowOverwriteManager) {}

		public static Tweener To(object p_target, float p_duration, string p_propName, object p_endVal)
		{
			return To(p_target, p_duration, new TweenParms().Prop(p_propName, p_endVal));
		}

		public static Tweener To(object p_target, float p_duration, TweenParms p_parms)
		{
			Tweener tween = new Tweener();
			tween.target = p_target;
			tween.duration = p_duration;
			tween.parms = p_parms;
			int count = p_parms.names.Count;
			tween.properties = new PropertyInfo[count];
			tween.starts = new object[count];
			tween.ends = new object[count];
			for (int i = 0; i < count; i++)
			{
				tween.properties[i] = p_target.GetType().GetProperty(p_parms.names[i]);
				tween.starts[i] = tween.properties[i].GetValue(p_target, null);
				tween.ends[i] = p_parms.relative[i] ? Tweener.Add(tween.starts[i], p_parms.ends[i]) : p_parms.ends[i];
			}
			tweens.Add(tween);
			return tween;
		}

		static void Update()
		{
			foreach (Tweener tween in tweens.ToArray())
			{
				bool running;
				try
				{
					running = tween.Step(Time.deltaTime);
				}
				catch (Exception e)
				{
					Host.LogException(e, tween.target as UnityEngine.Object, "HOTween");
					running = false;
				}
				if (!running)
					tweens.Remove(tween);
			}
		}
	}
}
