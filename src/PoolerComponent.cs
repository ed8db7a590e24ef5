using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps disabled components for reuse.
/// </summary>
public static class PoolerComponent<T> where T : Behaviour
{
	static readonly Stack<T> pool = new Stack<T>();

	public static void Pool(T component)
	{
		component.enabled = false;
		pool.Push(component);
	}

	/// <summary>
	/// A kept component, or null when none is kept.
	/// </summary>
	public static T Get()
	{
		return pool.Count > 0 ? pool.Pop() : null;
	}
}
