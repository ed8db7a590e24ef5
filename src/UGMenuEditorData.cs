/*
 * Holds the menu's look in one asset: font, background with its scale mode, and the level buttons'
 * four images, text size and color. A new instance has only the field defaults, with font and
 * images null until Load; an image absent from Resources stays null after Load too.
 */
using UnityEngine;

/// <summary>
/// The menu's style; Load fills it from the built-in font and the images under Resources/Menu.
/// </summary>
public class UGMenuEditorData : ScriptableObject
{
	public Font Font;
	public Texture2D Background;
	public bool DisplayBackground = true;
	public ScaleMode BackgroundScaleMode = ScaleMode.StretchToFill;

	[Header("Level buttons")]
	public Texture2D LevelButton;
	public Texture2D LevelButtonNext;
	public Texture2D LevelButtonTap;
	public Texture2D LevelButtonDisabled;
	public int LevelButtonTextSize = 40;
	public Color LevelButtonTextColor = Color.white;

	public void Load()
	{
		Font = Resources.GetBuiltinResource<Font>( "Arial.ttf" );
		Background = Resources.Load<Texture2D>( "Menu/Background" );
		LevelButton = Resources.Load<Texture2D>( "Menu/LevelButton" );
		LevelButtonNext = Resources.Load<Texture2D>( "Menu/LevelButtonNext" );
		LevelButtonTap = Resources.Load<Texture2D>( "Menu/LevelButtonTap" );
		LevelButtonDisabled = Resources.Load<Texture2D>( "Menu/LevelButtonDisabled" );
	}
}
