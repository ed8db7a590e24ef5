using UnityEngine;

/// <summary>
/// A screen of the menu; its controls are the MenuControls below it.
/// </summary>
public class MenuScreen : MonoBehaviour
{
	public bool Active;
	public bool ShowBackground = true;

	public void Init()
	{
		foreach (MenuControl control in GetComponentsInChildren<MenuControl>())
		{
			control.Init();
		}
	}

	// Each control draws under the matrix of its alignment; the old matrix is put back after.
	public void Draw()
	{
		foreach (MenuControl control in GetComponentsInChildren<MenuControl>())
		{
			Matrix4x4 oldMatrix = Menu.SetMatrix( control.Alignment );
			control.Draw();
			GUI.matrix = oldMatrix;
		}
	}

	public void Show()
	{
		Active = true;
		foreach (MenuControl control in GetComponentsInChildren<MenuControl>())
		{
			control.Show();
		}
	}

	public void Hide()
	{
		Active = false;
		foreach (MenuControl control in GetComponentsInChildren<MenuControl>())
		{
			control.Hide();
		}
	}
}
