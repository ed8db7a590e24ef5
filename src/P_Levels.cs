using UnityEngine;

public class P_Levels : ALRORIOSingleton<P_Levels>
{
	public int CurrentLevelNum;
	[Tooltip ("Levels from 1 to this one can be played")]
	public int LevelUnlockedCnt = 1;

	public GameObject mainCamera;
	public GameObject vehicleSelectionCamera;
	public Transform startingPosition;

	/// <summary>
	/// The level being played; the same value as CurrentLevelNum.
	/// </summary>
	public int CurrentLevelCnt
	{
		get { return CurrentLevelNum; }
		set { CurrentLevelNum = value; }
	}

	void Start()
	{
		UpdateAllLevelGui();
	}

	public int GetUnlockedLevelCount()
	{
		return LevelUnlockedCnt;
	}

	public bool IsLevelUnlocked(int n)
	{
		return n >= 1 && n <= LevelUnlockedCnt;
	}

	/// <summary>
	/// Each level button takes its number from its name and styles itself again.
	/// </summary>
	public void UpdateAllLevelGui()
	{
		foreach (LevelGui levelGui in Menu.Instance.GetComponentsInChildren<LevelGui>())
		{
			levelGui.SetLevelNum();
			levelGui.Init();
		}
	}
}
