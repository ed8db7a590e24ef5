using UnityEngine;

/// <summary>
/// The clock of the running round.
/// </summary>
public class MinuteCounter : ALRORIOSingleton<MinuteCounter>
{
	public float seconds;

	void Update()
	{
		if (GameManager.I.inGame)
			seconds += Time.deltaTime;
	}

	public float GetScoreTime()
	{
		return seconds;
	}
}
