// Stand-in for NGUI's UITweener: a linear tween from `from` to `to` over `duration` after `delay`, in game time, that disables itself and runs onFinished at the end.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	/// <summary>Ignored: every tween is linear.</summary>
	public AnimationCurve animationCurve;
	public float delay = 0f;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	bool mStarted = false;
	float mStartTime = 0f;
	float mDuration = 0f;
	float mAmountPerDelta = 1000f;
	float mFactor = 0f;

	// Tweens that may be playing; the host's Settle waits while one of them is enabled and active.
	static readonly List<UITweener> running = new List<UITweener>();

	static UITweener()
	{
		Host.BusyChecks.Add(AnyPlaying);
	}

	/// <summary>True while some tween is enabled on an active object (playing or waiting out its delay).</summary>
	public static bool AnyPlaying()
	{
		running.RemoveAll(t => t == null || !t.enabled || !t.gameObject.activeInHierarchy);
		return running.Count > 0;
	}

	public float amountPerDelta
	{
		get
		{
			if (mDuration != duration)
			{
				mDuration = duration;
				mAmountPerDelta = Mathf.Abs(duration > 0f ? 1f / duration : 1000f) * (mAmountPerDelta < 0f ? -1f : 1f);
			}
			return mAmountPerDelta;
		}
	}

	void Register()
	{
		if (!running.Contains(this)) running.Add(this);
	}

	protected virtual void OnEnable() { Register(); }

	void OnDisable() { mStarted = false; }

	protected virtual void Start() { Update(); }

	void Update()
	{
		Register();
		float delta = Time.deltaTime;
		float time = Time.time;

		if (!mStarted)
		{
			mStarted = true;
			mStartTime = time + delay;
		}
		if (time < mStartTime) return;

		mFactor += amountPerDelta * delta;

		if (duration == 0f || mFactor > 1f || mFactor < 0f)
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;

			// As NGUI: run the delegates from a fresh list (a callback may set new ones), then keep them too.
			List<EventDelegate> done = onFinished;
			onFinished = new List<EventDelegate>();
			EventDelegate.Execute(done);
			foreach (EventDelegate ed in done)
			{
				if (ed != null) EventDelegate.Add(onFinished, ed);
			}
		}
		else Sample(mFactor, false);
	}

	public void SetOnFinished(EventDelegate.Callback del) { EventDelegate.Set(onFinished, del); }
	public void SetOnFinished(EventDelegate del) { EventDelegate.Set(onFinished, del); }

	/// <summary>Applies the value at factor (0 = from, 1 = to).</summary>
	public void Sample(float factor, bool isFinished)
	{
		OnUpdate(Mathf.Clamp01(factor), isFinished);
	}

	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }

	/// <summary>Plays towards `to` (forward) or back towards `from`, from the current factor.</summary>
	public void Play(bool forward)
	{
		mAmountPerDelta = Mathf.Abs(amountPerDelta);
		if (!forward) mAmountPerDelta = -mAmountPerDelta;
		if (!enabled)
		{
			enabled = true;
			mStarted = false;
		}
		Update();
	}

	protected abstract void OnUpdate(float factor, bool isFinished);
}
