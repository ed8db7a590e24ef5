/*
 * Draws its Text as a GUI label in Position, styled by Style.
 */
using UnityEngine;

public class MenuText : MenuControl
{
	public string Text;

	public override void Draw()
	{
		GUI.Label( Position, Text, Style );
	}
}
