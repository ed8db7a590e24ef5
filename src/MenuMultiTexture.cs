/*
 * Abstract base for menu controls that holds an inspector-set texture array.
 */
using UnityEngine;

public abstract class MenuMultiTexture : MenuControl
{	
	[Header("Visuals")]
	public Texture2D[] Textures;
}
