using UnityEngine;

public class GameTwitterManager : ALRORIOSingleton<GameTwitterManager>
{
	public string ShareURL = "https://twitter.com/intent/tweet?url=http://games-portal.example/mine-cartoon-parking/";

	/// <summary>
	/// Opens the share page; the stored flag hides the main-menu button from then on.
	/// </summary>
	public void Post()
	{
		Application.ExternalEval("window.open('" + ShareURL + "','Twitter')");
		PlayerPrefs.SetInt("twitter", 1);
	}
}
