/*
 * When clicked, activates the menu screen whose name is in MenuName.
 */
using UnityEngine;

public class MenuActivationButton : MenuButton 
{
	[Header("Not saved")]
	public string MenuName;
	
	public override void OnClick()
	{
		this.Menu.Activate( MenuName );
	}
	
}
