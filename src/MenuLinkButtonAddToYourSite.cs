/*
 * A click opens a fixed page in a new browser window through page script.
 */
using UnityEngine;

public class MenuLinkButtonAddToYourSite : MenuButton 
{

    public override void OnClick()
	{
        Application.ExternalEval("window.open('http://games-portal.example/games-for-your-site','Add To Your Site')");
	}

}
