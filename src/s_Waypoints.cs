using UnityEngine;

public class s_Waypoints : MonoBehaviour
{
	/// <summary>
	/// The collider is off while stopped and on again after.
	/// </summary>
	public void StopCollider(bool stop)
	{
		GetComponent<Collider>().enabled = !stop;
	}
}
