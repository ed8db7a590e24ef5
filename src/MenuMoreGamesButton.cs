/*
 * A click hands off to the link manager singleton's MoreGames.
 */
using UnityEngine;

public class MenuMoreGamesButton : MenuButton 
{

    public override void OnClick()
	{
        ALRORIOSingleton<LinkManager>.I.MoreGames();
	}

}
