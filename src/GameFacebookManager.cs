using UnityEngine;

public class GameFacebookManager : ALRORIOSingleton<GameFacebookManager>
{
	public string ShareURL = "https://www.facebook.com/sharer/sharer.php?u=http://games-portal.example/mine-cartoon-parking/";

	/// <summary>
	/// Opens the share page; the stored flag hides the main-menu button from then on.
	/// </summary>
	public void Post()
	{
		Application.ExternalEval("window.open('" + ShareURL + "','Facebook')");
		PlayerPrefs.SetInt("facebook", 1);
	}
}
