/*
 * Draws nothing once its saved preference flag is above zero; a click calls the manager's Post.
 */
using UnityEngine;

public class MainMenuFacebookButton : MenuButton 
{
    public override void OnDraw()
    {
		if (PlayerPrefs.GetInt("facebook", 0) > 0)
			return;

        base.OnDraw();
    }
    
    public override void OnClick()
	{
        ALRORIOSingleton<GameFacebookManager>.I.Post();
	}

}
