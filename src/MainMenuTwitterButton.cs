/*
 * Draws nothing once its saved preference flag is above zero; a click calls the manager's Post.
 */
using UnityEngine;

public class MainMenuTwitterButton : MenuButton 
{
    public override void OnDraw()
    {
		if (PlayerPrefs.GetInt("twitter", 0) > 0)
			return;

        base.OnDraw();
    }
    
    public override void OnClick()
	{
        ALRORIOSingleton<GameTwitterManager>.I.Post();
	}

}
