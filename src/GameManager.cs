/*
 * Starts a round by switching cameras, placing the chosen vehicle, resetting score, clock and
 * wheel, and showing the Game screen; inGame, which MinuteCounter's clock follows, marks a running
 * round.
 */
using UnityEngine;

public class GameManager : ALRORIOSingleton<GameManager>
{
	public bool inGame;

	public void StartGame()
	{
		inGame = true;
		P_Levels.I.mainCamera.SetActive(true);
		P_Levels.I.vehicleSelectionCamera.SetActive(false);
		VehicleSelection.I.PlaceVehicleAtStartingPosition();
		ReferenceManager.I.scoreSystem.ResetScore();
		MinuteCounter.I.seconds = 0;
		SteeringWheel.I.ResetWheel();
		Menu.Instance.Activate("Game");
		AnalyticsManager.I.OnStart();
	}

	public void StopGame()
	{
		inGame = false;
	}
}
