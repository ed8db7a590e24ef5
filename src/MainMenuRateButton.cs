/*
 * Menu button that overrides the click handler with an empty body.
 */
using UnityEngine;

public class MainMenuRateButton : MenuButton 
{
    
    public override void OnClick()
	{
        
	}

}
