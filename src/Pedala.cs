using UnityEngine;

/// <summary>
/// Base class for the pedal controls. It inherits MenuTexture
/// and reports whether the pedal is currently held.
/// </summary>
public abstract class Pedala : MenuTexture
{	
	// This values will not be saved.
	[Header("Not saved")]
	
	// This options is useful and mimics a lot of the buttons on the web.
	public bool AlphaWhenNotPressed = true;
	/// <summary>
	/// Opacity used while the pedal is not held, when AlphaWhenNotPressed is set; 1 is fully
	/// opaque.
	/// </summary>
	public float AlphaWhenNotPressedValue = 0.65f;
	public float AlphaWhenPressedValue = 1f;
	
	// Whether the pedal is currently held.
	private bool BeingHeld;
	
	// Our position transformed based on the alignment.
	protected Rect TransformedPosition;
	
	/// <summary>
	/// TransformedPosition is computed once here, so a later change of screen size is not reflected
	/// until Init runs again.
	/// </summary>
	public override void Init ()
	{
		base.Init ();
		
		// We need to transform our rectangle (draw area) 
		// based on the user selected alignment.
		TransformedPosition = Menu.TransformRect( Position, Alignment );
	}
	
	/// <summary>
	/// Reports the held state that input handling keeps in BeingHeld.
	/// </summary>
	public bool IsPressed()
	{
		return BeingHeld;
	}
	
	/// <summary>
	/// Held while a touch, or with no touch the held left mouse button, lies inside
	/// TransformedPosition.
	/// </summary>
	public override void Draw ()
	{
		BeingHeld = false;
		for (int i = 0; i < Input.touchCount; i++)
		{
			Vector2 touch = Input.GetTouch(i).position;
			BeingHeld |= TransformedPosition.Contains( new Vector2( touch.x, Screen.height - touch.y ) );
		}
		if (Input.touchCount == 0 && Input.GetMouseButton(0))
			BeingHeld = TransformedPosition.Contains( new Vector2( Input.mousePosition.x, Screen.height - Input.mousePosition.y ) );

		Color oldColor = GUI.color;
		if (BeingHeld)
			GUI.color = new Color( oldColor.r, oldColor.g, oldColor.b, AlphaWhenPressedValue );
		else if (AlphaWhenNotPressed)
			GUI.color = new Color( oldColor.r, oldColor.g, oldColor.b, AlphaWhenNotPressedValue );
		base.Draw ();
		GUI.color = oldColor;
	}
}
