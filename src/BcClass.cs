/*
 * Runs an IEnumerator as a Unity coroutine on a BCMB component taken from a pool, and counts it as
 * running while Bcmb is set. Pause hands the BCMB back to the pool but keeps IE. Resume then
 * passes that same IE to a fresh BCMB through BCManager.Continue. Stop pools the BCMB, clears IE
 * and removes the BC from BCManager.Running. BCAdvanced adds completion and failure callbacks on
 * top of Stop.
 */
using UnityEngine;

using System;
using System.Collections;
using System.Collections.Generic;

public class BC
{

	private static GameObject _go = null;

	public string Name {
		get;
		set;
	}

	public IEnumerator IE { get; set; }
	public BCMB Bcmb { get; set; }

	public bool IsRunning {
		get {
			return (Bcmb != null);
		}
	}

	/// <summary>
	/// Coroutine just for yielding instructions.
	/// </summary>
	public IEnumerator CR_YieldCoroutine (BCMB bcmb, IEnumerator f)
	{
		// The wrapper waits for f to finish, so only a natural end calls Stop(true).
		yield return bcmb.StartCoroutine (f);
		Stop (true);
	}

	/// <summary>
	/// The predicate delegate. Will return a bool.
	/// </summary>
	public delegate bool Predicate ();

	/// <summary>
	/// Pause this instance.
	/// </summary>
	public void Pause ()
	{
		if (IE == null || Bcmb == null)
			throw new Exception ("BC never started but you are trying to pause! This message can occur if you've manually adjusted the run settings of the coroutine.");

		PoolBcmb ();
	}

	/// <summary>
	/// Resume this instance.
	/// </summary>
	public void Resume ()
	{
		// IsRunning being true means the BC is not paused, so Resume is refused.
		if (IE == null || IsRunning)
			throw new Exception ("BC either not created, or not paused! This message can occur if you've manually adjusted the run settings of the coroutine.");

		BCManager.Continue (this);
	}

	#region Helper Methods

	/// <summary>
	/// Stop BC.
	/// </summary>
	public virtual void Stop (bool completed = false)
	{
		PoolBcmb ();

		IE = null;

		BCManager.Running.Remove (this);
	}

	protected void PoolBcmb ()
	{
		// This guard lets a Stop after a Pause finish without pooling the component a second time.
		if (IsRunning) {
			Bcmb.StopAllCoroutines ();
			PoolerComponent<BCMB>.Pool (Bcmb);

			Bcmb = null;
		}
	}

	#endregion

	#region Static methods

	public static IEnumerator CR_DoWhileCond<T> (System.Action action, BC.Predicate cond) where T : YieldInstruction, new()
	{
		// cond is checked before each action, so a cond that starts false runs the action zero
		// times. Each pass yields a new T, for example one frame wait per step.
		while (cond ()) {
			action ();
			yield return new T ();
		}
	}

	#endregion

}

/// <summary>
/// BC class with callbacks.
/// </summary>
public class BCAdvanced : BC
{
	public Action OnComplete { get; set; }

	public Action OnFail { get; set; }

	public override void Stop (bool completed = false)
	{

		// Cleanup happens before any callback. A restart through BCManager.Begin calls Stop(false)
		// and so fires OnFail.
		base.Stop (completed);

		if (completed) {
			if (OnComplete != null)
				OnComplete.Invoke ();
		} else {
			if (OnFail != null)
				OnFail.Invoke ();

		}

	}
}
