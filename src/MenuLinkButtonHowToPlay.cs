/*
 * A click opens a fixed page in a new browser window through page script.
 */
using UnityEngine;

public class MenuLinkButtonHowToPlay : MenuButton 
{
    
    public override void OnClick()
	{
        Application.ExternalEval("window.open('http://games-portal.example/mine-cartoon-parking/#down-scroll','How To Play')");
	}


}
