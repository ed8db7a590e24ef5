/*
 * Records the vehicle's position and rotation at Awake, the pose it starts from.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
	[Tooltip ("Where the vehicle stood when it woke")]
	public Vector3 startingPos;
	public Quaternion startingRot;

	void Awake()
	{
		startingPos = transform.position;
		startingRot = transform.rotation;
	}
}
