using UnityEngine;

/// <summary>
/// A MonoBehaviour reachable through the static I, which is set when it wakes.
/// </summary>
public class ALRORIOSingleton<T> : MonoBehaviour where T : ALRORIOSingleton<T>
{
	public static T I;

	void Awake()
	{
		I = (T)this;
	}
}
