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
	protected Rect Positiont;
	
	/// <summary>
	/// Positiont is computed once here, so a later change of screen size is not reflected until
	/// Init runs again.
	/// </summary>
	public override void Init ()
	{
		base.Init ();
		
		// We need to transform our rectangle (draw area) 
		// based on the user selected alignment.
		Positiont = Menu.TransformRect( Position, Alignment );
	}
	
	/// <summary>
	/// Reports the held state that input handling keeps in BeingHeld.
	/// </summary>
	public bool IsPressed()
	{
		return BeingHeld;
	}
	
	public override void Draw ()
	{
		
	}
}
