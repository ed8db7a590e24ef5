/*
 * Only while a round is running: plays the door sound, stops the round and opens the Levels
 * screen.
 */
using UnityEngine;

public class LevelsButton : MenuButton 
{
	public override void OnClick()
	{
        if(!ALRORIOSingleton<GameManager>.I.inGame)return;

        SoundManager.Instance.PlayDoorOpen();
        ALRORIOSingleton<GameManager>.I.StopGame();
		this.Menu.Activate( "Levels" );
	}

}
