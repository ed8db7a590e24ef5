/*
 * Sends game events and timings to Google Analytics through three private helpers, which drop
 * everything while disable is set. Level events take P_Levels.I.CurrentLevelNum either as the
 * event value or inside the event name. Timings read MinuteCounter.I.GetScoreTime in seconds.
 */
using UnityEngine;

public class AnalyticsManager : ALRORIOSingleton<AnalyticsManager>
{

    public bool disable;
	public GoogleAnalyticsV3 googleAnalytics;

	
	/// <summary>
	/// With no value given, the event is logged with value 0.
	/// </summary>
	void NewEvent(string s)
	{
		if (!disable)
			googleAnalytics.LogEvent(s, 0);
	}
	void NewEvent(string s, int n)
	{
		if (!disable)
			googleAnalytics.LogEvent(s, n);
	}
	void LogTime(string s, float n)
	{
		// n is in seconds; the timing is sent in milliseconds.
		if (!disable)
			googleAnalytics.LogTiming(s, (long)(n * 1000));
	}
	
	public void Init()
	{
		NewEvent("Init");
	}
	
	public void OnLevelWin()
	{
		NewEvent("Level Win", P_Levels.I.CurrentLevelNum);
		// OnLevelFailed logs a timing under this same "Level Time N" name, so wins and fails share
		// one timing name per level.
		LogTime("Level Time " + P_Levels.I.CurrentLevelNum, MinuteCounter.I.GetScoreTime());
	}
	
	public void OnPickup()
	{
		NewEvent("Level Pickup", P_Levels.I.CurrentLevelNum);
		LogTime("Pickup Time " + P_Levels.I.CurrentLevelNum, MinuteCounter.I.GetScoreTime());
	}

	public void OnLap(int lap)
	{
		// The level is in the name and the lap is the value. For level 3, lap 2, this sends "Level
		// Lap 3" with value 2 and the timing "Lap Time 3 2".
		NewEvent("Level Lap " + P_Levels.I.CurrentLevelNum, lap);
		LogTime("Lap Time " + P_Levels.I.CurrentLevelNum + " " + lap, MinuteCounter.I.GetScoreTime());
	}
	
	public void OnLevelFailed()
	{
		NewEvent("Level Fail", P_Levels.I.CurrentLevelNum);
		LogTime("Level Time " + P_Levels.I.CurrentLevelNum, MinuteCounter.I.GetScoreTime());
	}
	
	public void OnStart()
	{
		NewEvent("Level Start", P_Levels.I.CurrentLevelNum);
	}
	
	public void OnRestart()
	{
		NewEvent("Level Restart", P_Levels.I.CurrentLevelNum);
	}
	
	public void OnMoreGamesPressed()
	{
		NewEvent("More game pressed");
	}

	public void OnApplicationQuit()
	{
		// The event name includes the name of the menu screen that is active when the app quits.
		NewEvent("Quit from " + Menu.Instance.ActiveMenuScreen.name);
	}

	public void OnMenu()
	{
		NewEvent("Menu " + Menu.Instance.ActiveMenuScreen.name);
	}

	public void MoreGamersEvent(string e)
	{
		NewEvent("MoreGamers " + e);
	}
}
