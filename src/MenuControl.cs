using UnityEngine;

/// <summary>
/// This is the base class all the Menu Object inherits.
/// </summary>
public abstract class MenuControl : MonoBehaviour 
{
	
	[Header("Positioning")]
	
	public MenuAlignment Alignment;
	public Rect Position;
	
	public abstract void Draw();

    public Color Accent = Color.white;

    [HideInInspector]
	public GUIStyle Style = new GUIStyle();
	
	public virtual void Init()
	{
		// Base setup every override must call, because it needs Menu.Instance and its MenuStyle to
		// be set.
		Style.alignment = TextAnchor.MiddleCenter;
		Style.font = this.Menu.MenuStyle.Font;

	}
	
	protected Menu Menu {
		get { return Menu.Instance; }
	}
	
	// This will never be used here.
	// But this callback is called when our Menu Screen is activated.
	public virtual void Show()
	{

	}

	// This will never be used here.
	// But this callback is called when our Menu Screen is deactivated.
	public virtual void Hide()
	{
		
	}
}
