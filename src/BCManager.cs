using UnityEngine;
using System;

using System.Collections;
using System.Collections.Generic;

public class BCManager : MonoBehaviour
{
	public static BCManager I = null;

	public static GameObject ThisGo { get; private set; }

	public static List<BC> Running
	{
		get;
		set;
	}

	#region Built-in

	/// <summary>
	/// The first instance wins, and later copies destroy their whole GameObject. Running is created
	/// here, so BC.Stop needs this Awake to have run.
	/// </summary>
	void Awake ()
	{
		if (I != null)
		{
			Destroy (gameObject);
			return;
		}

		I = this;
		ThisGo = gameObject;
		DontDestroyOnLoad (this);

		Running = new List<BC> ();
	}

	#endregion

	#region Static

	/// <summary>
	/// Use this to Begin an enumerator.
	/// </summary>
	public static void Begin (ref BC bc, IEnumerator f, MonoBehaviour source, string name = "??")
	{
		//bc already runnning, then stop it first.
		if (BcIsRunning (bc))
			bc.Stop (false);

		bc = new BC ();
		bc.IE = f;

		StartBc (bc);
	}

	/// <summary>
	/// Use this to Begin an enumerator.
	/// </summary>
	public static void Begin (ref BCAdvanced bca, IEnumerator f, MonoBehaviour source, Action onComplete = null, Action onFail = null, string name = "??")
	{
		//bc already runnning, then stop it first.
		if (BcIsRunning (bca))
			bca.Stop (false);

		bca = new BCAdvanced ();
		bca.IE = f;
		bca.OnComplete = onComplete;
		bca.OnFail = onFail;

		StartBc (bca);
	}

	/// <summary>
	/// Starts the bc.
	/// </summary>
	/// <param name="bc">Bc.</param>
	private static void StartBc (BC bc)
	{
		Running.Add (bc);
		CreateAndStartBCMB (bc);
	}

	private static void CreateAndStartBCMB (BC bc)
	{
		// Reuses a pooled BCMB when one is available. Otherwise a new one is added to the
		// manager's GameObject.
		bc.Bcmb = PoolerComponent<BCMB>.Get ();

		if (bc.Bcmb == null)
			bc.Bcmb = ThisGo.AddComponent<BCMB> ();

		else
			bc.Bcmb.enabled = true;

		// The wrapper calls Stop(true) once f finishes.
		bc.Bcmb.StartCoroutine (bc.CR_YieldCoroutine (bc.Bcmb, bc.IE));
	}

	/// <summary>
	/// Unpause the specified bc.
	/// </summary>
	/// <param name="bc">Bc.</param>
	public static void Continue (BC bc)
	{
		// The same IE restarts on a fresh BCMB, so it carries on from its last yield.
		CreateAndStartBCMB (bc);
	}

	public static bool BcIsRunning (BC bc)
	{
		return (bc != null && bc.IsRunning);
	}

	#endregion
}
