using UnityEngine;

public class LinkManager : ALRORIOSingleton<LinkManager>
{
	public string MoreGamesURL = "http://games-portal.example/more-games/";

	public void MoreGames()
	{
		// Opened through the hosting browser page, as the link buttons open theirs.
		Application.ExternalEval("window.open('" + MoreGamesURL + "','More Games')");
		ALRORIOSingleton<AnalyticsManager>.I.OnMoreGamesPressed();
	}
}
