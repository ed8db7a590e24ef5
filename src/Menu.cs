using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This is the main Unity Menu script.
/// When the game is ran it activates the menu.
/// </summary>
public class Menu : MonoBehaviour
{
	// These values are more annoying since we have a dependancy on them elsewhere.
	public const float VirtualWidth = 1280;
	/// <summary>
	/// Reference resolution every control Rect is authored in; the alignment matrices scale it to
	/// the real screen.
	/// </summary>
	public const float VirtualHeight = 720;
	
	// This is the data loaded from the ScriptableObject.
	// Its a file we save inside the Unity Editors.
	[SerializeField]
	[Tooltip( "This is the menu data style loaded from file, it is a scriptable object" )]
	public UGMenuEditorData MenuStyle;
	
	// We store all the menu screens in an array.
	[HideInInspector]
	public MenuScreen[] MenuScreens = new MenuScreen[0];
	
	// This is the menu screen which is currently active.
	public MenuScreen ActiveMenuScreen;
	
	// This is a value we do not save, it is a isLoading trigger.
	[HideInInspector]
	public bool Loading = false;
	
	void Awake()
	{
		// Set in Awake so controls can reach Menu.Instance from their own Start or Init.
		Instance = this;
	}
	
	// On Start we find all the menu screens, and initialize them (this is so they can find their datafile, when loading styles).
	// We show the Menu Screen by default too.
	void Start()
	{
		// Only child screens present at Start are collected; screens added later are never drawn
		// or found by Activate.
		MenuScreens = GetComponentsInChildren<MenuScreen>();
		
		if (this.MenuStyle == null)
		{
			Debug.LogError( "No menu data defined!" );
		}
		else
		{
			// Styles load before any screen Init, because controls read MenuStyle.Font during
			// Init.
			this.MenuStyle.Load();
		}

		// Scene index 1 counts as the main menu scene; any other scene opens on the "Levels"
		// screen.
		bool runningOnMainMenu = Application.loadedLevel == 1;

		foreach (MenuScreen screen in MenuScreens)
		{
			screen.Init();

			if (DisabledOnMenuScene.Contains(screen))
			{
				// Listed screens are switched off on the main menu scene and on everywhere else.
				screen.gameObject.SetActive(!runningOnMainMenu);
			}
		}

		Activate( runningOnMainMenu ? "Main" : "Levels" );
	}
	
	// When drawing we use unitys OnGUI function.
	public void OnGUI()
	{
		// Store the pervious matrix.
		if ((this.ActiveMenuScreen == null || this.ActiveMenuScreen.ShowBackground))
		{
			// The background is drawn with an identity matrix so it fills the real screen, then
			// the previous matrix is restored.
			Matrix4x4 oldMatrix = GUI.matrix;
			
			// Reset the GUI.
			GUI.matrix = Matrix4x4.identity;
			
			// Draw the optional background texture.
			if ((this.MenuStyle.Background != null) && this.MenuStyle.DisplayBackground)
			{
				// This reads MenuStyle without a null check, so a missing MenuStyle throws here
				// every frame.
				GUI.DrawTexture( new Rect( 0, 0, Screen.width, Screen.height ), this.MenuStyle.Background, this.MenuStyle.BackgroundScaleMode );
			}
			
			GUI.matrix = oldMatrix;
		}
		
		// Iterate through the menu screens, and make them all render.
		foreach (MenuScreen ms in MenuScreens)
		{
			if (ms.Active)
			{
				ms.Draw();	
			}
		}
	}
	
	/// <summary>
	///  Activates a screen by name.
	/// </summary>
	
	public void Activate( string name )
	{
		MenuScreen screen = null;
		
		foreach (MenuScreen ms in MenuScreens)
		{
			// Names compare case-sensitively, and the first match wins when names repeat.
			if (ms.name.Equals( name ))
			{
				screen = ms;
				break;
			}
		}
		
		if (screen == null)
		{
			Debug.LogError( "No menu screen found with name " + name + "." );
			return;
		}
		
		// The previous screen is hidden before the new one is shown, so exactly one screen is
		// active after this.
		if (this.ActiveMenuScreen != null)
		{
			this.ActiveMenuScreen.Hide();
		}

		this.ActiveMenuScreen = screen;
		this.ActiveMenuScreen.Show();
        // Every successful screen change is reported to analytics.
        ALRORIOSingleton<AnalyticsManager>.I.OnMenu();
	}
	
	/// <summary>
	/// Deactivates all of the screens.
	/// </summary>
	
	public void DeactivateAll()
	{
		foreach (MenuScreen ms in MenuScreens)
		{
			ms.Hide();
		}
		
		ActiveMenuScreen = null;
	}
	
	/// <summary>
	/// The scale for the current menu based on the neutral sizes.
	/// </summary> 
	
	public static float getScale() {
		// Uniform scale that fits the 1280x720 area inside the screen, e.g. 1920x1200 gives
		// min(1.5, 1.667) = 1.5.
		return Mathf.Min( Screen.width / VirtualWidth, Screen.height / VirtualHeight );
	}
	
	public static Matrix4x4 GetTopCenterMatrix()
	{
		float scale = Mathf.Min( Screen.width / VirtualWidth, Screen.height / VirtualHeight );
		// Centres the scaled area horizontally, e.g. 1920 wide at scale 1.5 gives (1920 - 1920) /
		// 2 = 0.
		float x = ( Screen.width - ( VirtualWidth * scale ) ) / 2.0f;
		float y = 0;
		return Matrix4x4.TRS( new Vector3( x, y, 0 ), Quaternion.identity, new Vector3( scale, scale, 1 ) );
	}
	
	public static Matrix4x4 GetTopLeftMatrix()
	{
		float scale = Mathf.Min( Screen.width / VirtualWidth, Screen.height / VirtualHeight );
		float x = 0;
		float y = 0;
		return Matrix4x4.TRS( new Vector3( x, y, 0 ), Quaternion.identity, new Vector3( scale, scale, 1 ) );
	}
	
	public static Matrix4x4 GetTopRightMatrix()
	{
		float scale = Mathf.Min( Screen.width / VirtualWidth, Screen.height / VirtualHeight );
		float x = Screen.width - ( VirtualWidth * scale );
		float y = 0;
		return Matrix4x4.TRS( new Vector3( x, y, 0 ), Quaternion.identity, new Vector3( scale, scale, 1 ) );
	}
	
	public static Matrix4x4 GetMiddleCenterMatrix()
	{
		float scale = Mathf.Min( Screen.width / VirtualWidth, Screen.height / VirtualHeight );
		float x = ( Screen.width - ( VirtualWidth * scale ) ) / 2.0f;
		// At 1920x1200 and scale 1.5, y = (1200 - 1080) / 2 = 60.
		float y = ( Screen.height - ( VirtualHeight * scale ) ) / 2.0f;
		return Matrix4x4.TRS( new Vector3( x, y, 0 ), Quaternion.identity, new Vector3( scale, scale, 1 ) );
	}
	
	public static Matrix4x4 GetMiddleLeftMatrix()
	{
		float scale = Mathf.Min( Screen.width / VirtualWidth, Screen.height / VirtualHeight );
		float x = 0;
		float y = ( Screen.height - ( VirtualHeight * scale ) ) / 2.0f;
		return Matrix4x4.TRS( new Vector3( x, y, 0 ), Quaternion.identity, new Vector3( scale, scale, 1 ) );
	}
	
	public static Matrix4x4 GetMiddleRightMatrix()
	{
		float scale = Mathf.Min( Screen.width / VirtualWidth, Screen.height / VirtualHeight );
		float x = Screen.width - ( VirtualWidth * scale );
		float y = ( Screen.height - ( VirtualHeight * scale ) ) / 2.0f;
		return Matrix4x4.TRS( new Vector3( x, y, 0 ), Quaternion.identity, new Vector3( scale, scale, 1 ) );
	}
	
	public static Matrix4x4 GetBottomCenterMatrix()
	{
		float scale = Mathf.Min( Screen.width / VirtualWidth, Screen.height / VirtualHeight );
		float x = ( Screen.width - ( VirtualWidth * scale ) ) / 2.0f;
		// Anchors the scaled area to the bottom edge, e.g. 1200 - 1080 = 120.
		float y = ( Screen.height - VirtualHeight * scale );
		return Matrix4x4.TRS( new Vector3( x, y, 0 ), Quaternion.identity, new Vector3( scale, scale, 1 ) );
	}
	
	public static Matrix4x4 GetBottomLeftMatrix()
	{
		float scale = Mathf.Min( Screen.width / VirtualWidth, Screen.height / VirtualHeight );
		float x = 0;
		float y = ( Screen.height - VirtualHeight * scale );
		return Matrix4x4.TRS( new Vector3( x, y, 0 ), Quaternion.identity, new Vector3( scale, scale, 1 ) );
	}
	
	public static Matrix4x4 GetBottomRightMatrix()
	{
		float scale = Mathf.Min( Screen.width / VirtualWidth, Screen.height / VirtualHeight );
		float x = Screen.width - ( VirtualWidth * scale );
		float y = Screen.height - ( VirtualHeight * scale );
		return Matrix4x4.TRS( new Vector3( x, y, 0 ), Quaternion.identity, new Vector3( scale, scale, 1 ) );
	}
	
	/// <summary>
	/// Returns a matrix for a given menu anchor point.
	/// </summary>
	
	public static Matrix4x4 GetMatrix( MenuAlignment position )
	{
		switch (position)
		{
		case MenuAlignment.TopCenter:
			return GetTopCenterMatrix();
		case MenuAlignment.TopLeft:
			return GetTopLeftMatrix();
		case MenuAlignment.TopRight:
			return GetTopRightMatrix();
		case MenuAlignment.MiddleCenter:
			return GetMiddleCenterMatrix();
		case MenuAlignment.MiddleLeft:
			return GetMiddleLeftMatrix();
		case MenuAlignment.MiddleRight:
			return GetMiddleRightMatrix();
		case MenuAlignment.BottomCenter:
			return GetBottomCenterMatrix();
		case MenuAlignment.BottomLeft:
			return GetBottomLeftMatrix();
		case MenuAlignment.BottomRight:
			return GetBottomRightMatrix();
		default:
			// Unhandled alignments draw unscaled and unoffset.
			return Matrix4x4.identity;
		}
	}
	
	/// <summary>
	/// Returns the previous matrix so callers can restore it after drawing.
	/// </summary>
	public static Matrix4x4 SetMatrix( MenuAlignment position )
	{
		// Set the current matrix.
		Matrix4x4 oldMatrix = GUI.matrix;
		GUI.matrix = GetMatrix( position );
		
		return oldMatrix;
	}
	
	/// <summary>
	/// Transforms a rect given a position mode.
	/// </summary>
	
	public static Rect TransformRect( Rect rect, MenuAlignment position )
	{
		return TransformRect( GetMatrix( position ), rect );
	}
	
	public static Rect TransformRect( Matrix4x4 m, Rect rect )
	{
		Vector2 newPos = TransformPoint( m, rect.position );
		// The size is only scaled; the anchor offset applies to the position alone.
		Vector2 newSize = m.MultiplyVector( rect.size );
		
		return new Rect( newPos.x, newPos.y, newSize.x, newSize.y );
	}
	
	/// <summary>
	/// Transforms a single point.
	/// </summary>
	public static Vector2 TransformPoint( Matrix4x4 m, Vector2 point )
	{
		return m.MultiplyPoint( point );
	}
	
	public static Menu Instance;

    public List<MenuScreen> DisabledOnMenuScene;
}
