/*
 * Plays the door sound, then activates the screen named in MenuScreenName.
 */
using UnityEngine;

public class MainMenuChangeMenuScreenButton : MenuButton 
{
	public string MenuScreenName;
	
	public override void OnClick()
	{
        SoundManager.Instance.PlayDoorOpen();
		this.Menu.Activate( MenuScreenName ); 
	}

}
