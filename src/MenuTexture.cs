/*
 * Draws its Texture stretched over Position; it takes no clicks.
 */
using UnityEngine;

public class MenuTexture : MenuControl
{
	[Header("Visuals")]
	public Texture2D Texture;

	public override void Draw()
	{
		GUI.DrawTexture( Position, Texture );
	}
}
