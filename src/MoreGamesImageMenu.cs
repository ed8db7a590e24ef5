using UnityEngine;

/// <summary>
/// The more-games picture; ImageChanger swaps its images.
/// </summary>
public class MoreGamesImageMenu : MenuButton
{
	public override void OnClick()
	{
		ALRORIOSingleton<LinkManager>.I.MoreGames();
	}
}
