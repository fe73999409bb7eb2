// Stand-in for NGUI's EventDelegate: calls a Callback, or a method (private too) named on a target MonoBehaviour.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	public MonoBehaviour target;
	public string methodName;

	[NonSerialized] Callback mCallback;

	public EventDelegate() { }
	public EventDelegate(Callback call) { Set(call); }
	public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }

	/// <summary>A callback on a MonoBehaviour is also kept as target + method name, as NGUI does (so a copy keeps it).</summary>
	public void Set(Callback call)
	{
		mCallback = call;
		target = null;
		methodName = null;
		if (call != null && call.Target is MonoBehaviour mb && !call.Method.Name.StartsWith("<"))
		{
			target = mb;
			methodName = call.Method.Name;
		}
	}

	/// <summary>Runs the delegate; false when there is nothing to run.</summary>
	public bool Execute()
	{
		if (mCallback != null)
		{
			mCallback();
			return true;
		}
		if (target == null || string.IsNullOrEmpty(methodName)) return false;
		MethodInfo m = Runtime.FindMethod(target.GetType(), methodName, 0);
		if (m == null)
		{
			Debug.LogError("EventDelegate: " + target.GetType().Name + "." + methodName + "() not found");
			return false;
		}
		try { m.Invoke(target, null); }
		catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		return true;
	}

	public override bool Equals(object obj)
	{
		EventDelegate d = obj as EventDelegate;
		if (d == null) return false;
		if (mCallback != null || d.mCallback != null) return Equals(mCallback, d.mCallback);
		return target == d.target && methodName == d.methodName;
	}

	public override int GetHashCode() { return methodName == null ? 0 : methodName.GetHashCode(); }

	#region Lists
	/// <summary>Runs every delegate of the list in order.</summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; )
		{
			EventDelegate del = list[i];
			if (del != null)
			{
				del.Execute();
				if (i >= list.Count) break;
				if (list[i] != del) continue;
			}
			++i;
		}
	}

	/// <summary>Replaces the list's contents with this callback.</summary>
	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		EventDelegate d = new EventDelegate(callback);
		Set(list, d);
		return d;
	}

	public static void Set(List<EventDelegate> list, EventDelegate del)
	{
		if (list == null) return;
		list.Clear();
		list.Add(del);
	}

	/// <summary>Appends the delegate unless the list already has it.</summary>
	public static void Add(List<EventDelegate> list, EventDelegate ev)
	{
		if (list == null) return;
		foreach (EventDelegate d in list) if (d != null && d.Equals(ev)) return;
		list.Add(ev);
	}
	#endregion
}
