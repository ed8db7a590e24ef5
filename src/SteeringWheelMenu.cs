using UnityEngine;

/// <summary>
/// Steering wheel control that publishes itself through the static I; the last instance to wake
/// replaces any earlier one.
/// </summary>
public class SteeringWheelMenu : MenuTexture
{

	public static SteeringWheelMenu I;
	/// <summary>
	/// Rotation limit in degrees, larger than a full turn.
	/// </summary>
	public float maximumAngle = 500;
	public Vector2 deltaPivot = Vector2.zero;
	public float wheelFreeSpeed = 200f;
	
	// This options is useful and mimics a lot of the buttons on the web.
	public bool alphaWhenNotPressed = true;
	public float alphaWhenNotPressedValue = 0.65f;
	public float alphaWhenPressedValue = 1f;
	
	public void Awake()
	{
		I = this;
	}
	
	public override void Draw ()
	{
		
	}
	
}
