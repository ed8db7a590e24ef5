/*
 * A click opens a fixed page in a new browser window through page script.
 */
using UnityEngine;

public class MenuLinkButtonPlayWithRewards : MenuButton 
{

    public override void OnClick()
	{
        Application.ExternalEval("window.open('http://games-portal.example/mine-cartoon-parking/','Play With Rewards')");
	}

}
