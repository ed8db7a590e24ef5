/*
 * A menu screen whose ReturnMenu switches back to the screen named BackMenu, "Main" by default.
 */
using UnityEngine;

public class OptionsScreen : MenuScreen
{
	public string BackMenu = "Main";

	public void ReturnMenu()
	{
		Menu.Instance.Activate( BackMenu );
	}
}
