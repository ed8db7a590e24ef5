/*
 * Turns a round's elapsed time into a score and folds it into totals saved in PlayerPrefs.
 * ScoreWorkOutNew reads the time from MinuteCounter, scores it and passes it to
 * CalculateEndOfRoundScore. That method keeps each level's best score, adds only the gain to
 * TotalScore and the all-time tally, and unlocks every EARN achievement that tally has reached.
 */
using UnityEngine;

public class ScoreSystem : MonoBehaviour {
	[Tooltip ("This is the score you hve gotten for the round")]
	public int roundScore;
	[Tooltip ("This is the total score you have")]
	public int totalScore;

	[Tooltip ("This is the time left for the score work out")]
	private float timeLeft;
    public float timeTaken;

    private float newScore;

    public int previousScore;
    private int scoreDiff;
    private int totalScoreNew;
    /// <summary>
    /// Copy of the TotalScoreAllTime pref, refreshed by each end-of-round calculation.
    /// </summary>
    public int totalScoreAllTime;

    /// <summary>
    /// Score for a zero-second round; twenty points come off for each whole second.
    /// </summary>
    public float startingScore = 10000f;

    public void ResetScore()
    {
        // Reloads totalScore from PlayerPrefs; roundScore is not cleared here.
        totalScore = PlayerPrefs.GetInt("TotalScore");
        startingScore = 10000f;
    }

    /// <summary>
    /// AddScore and LoseScore adjust roundScore, but ScoreWorkOutNew overwrites it from the time
    /// alone.
    /// </summary>
    public void AddScore(int amount)
    {
        roundScore += amount;
    }

    public void LoseScore(int amount)
    {
        roundScore -= amount;
    }

    public void ScoreWorkOutNew()
    {
        timeTaken = MinuteCounter.I.GetScoreTime();
        // The casts drop fractions: 125.7 seconds becomes 125, 125 * 20 = 2500, and 10000 - 2500 =
        // 7500. Past 500 seconds the result is negative.
        roundScore = (int)startingScore - ((int)timeTaken * 20);
        CalculateEndOfRoundScore(roundScore);
    }

    public void CalculateEndOfRoundScore(int amount)
    {
        // The key joins the prefix with the current level number, so each level keeps its own
        // stored score.
        previousScore = PlayerPrefs.GetInt("LevelGui-" + P_Levels.I.CurrentLevelNum);
        totalScore = PlayerPrefs.GetInt("TotalScore");

        Debug.Log("Amount: " + amount + ", prev score:" + previousScore);

        int scoreDiff = 0;

        // A missing key reads as 0, so a level's first round counts in full. With 6000 stored,
        // 7500 gives a gain of 1500 and 5000 gives 0.
        if (previousScore == 0)
        {
            scoreDiff = amount;
        } else if (amount > previousScore)
        {
            scoreDiff = amount - previousScore;
        } else
        {
            scoreDiff = 0;
        }

        totalScoreNew = totalScore + scoreDiff;

        // The level keeps its best score, so a worse round leaves it as it was.
        PlayerPrefs.SetInt("LevelGui-" + P_Levels.I.CurrentLevelNum, previousScore + scoreDiff);     
        // TotalScore grows only by the gain, so replaying a level can't add its score twice.
        PlayerPrefs.SetInt("TotalScore", totalScoreNew);

        Debug.Log("Score new: " + totalScoreNew + ", score: " + totalScore + ", amount: " + amount + ", prev score:" + previousScore);
        //adds score to every score added so that achievements track total score added every time, rather than the total score
        totalScoreAllTime = PlayerPrefs.GetInt("TotalScoreAllTime");
        totalScoreAllTime += scoreDiff;
        PlayerPrefs.SetInt("TotalScoreAllTime", totalScoreAllTime);

        //when total score goes above a threshhold, dispatch achievement for getting that much score across the game
        if (totalScoreAllTime >= 5000)
        {
            // Each check stands alone, so every threshold reached is sent on every call, not only
            // the one just crossed; the id is the EARN name followed by the number.
            string temp = Kiz10ApiManager.Achievement.EARN.ToString() + 5000;
            Kiz10ApiManager.I.UnlockAchievement(temp, 1);
            Debug.Log("Kiz10API - earned 5000 points - achievement EARN5000");
        }

        if (totalScoreAllTime >= 10000)
        {
            string temp = Kiz10ApiManager.Achievement.EARN.ToString() + 10000;
            Kiz10ApiManager.I.UnlockAchievement(temp, 1);
            Debug.Log("Kiz10API - earned 10000 points - achievement EARN10000");
        }

        if (totalScoreAllTime >= 25000)
        {
            string temp = Kiz10ApiManager.Achievement.EARN.ToString() + 25000;
            Kiz10ApiManager.I.UnlockAchievement(temp, 1);
            Debug.Log("Kiz10API - earned 25000 points - achievement EARN25000");
        }

        if (totalScoreAllTime >= 50000)
        {
            string temp = Kiz10ApiManager.Achievement.EARN.ToString() + 50000;
            Kiz10ApiManager.I.UnlockAchievement(temp, 1);
            Debug.Log("Kiz10API - earned 50000 points - achievement EARN50000");
        }

        if (totalScoreAllTime >= 75000)
        {
            string temp = Kiz10ApiManager.Achievement.EARN.ToString() + 75000;
            Kiz10ApiManager.I.UnlockAchievement(temp, 1);
            Debug.Log("Kiz10API - earned 75000 points - achievement EARN75000");
        }

        if (totalScoreAllTime >= 100000)
        {
            string temp = Kiz10ApiManager.Achievement.EARN.ToString() + 100000;
            Kiz10ApiManager.I.UnlockAchievement(temp, 1);
            Debug.Log("Kiz10API - earned 100000 points - achievement EARN100000");
        }

        if (totalScoreAllTime >= 125000)
        {
            string temp = Kiz10ApiManager.Achievement.EARN.ToString() + 125000;
            Kiz10ApiManager.I.UnlockAchievement(temp, 1);
            Debug.Log("Kiz10API - earned 125000 points - achievement EARN125000");
        }

        if (totalScoreAllTime >= 150000)
        {
            string temp = Kiz10ApiManager.Achievement.EARN.ToString() + 150000;
            Kiz10ApiManager.I.UnlockAchievement(temp, 1);
            Debug.Log("Kiz10API - earned 150000 points - achievement EARN150000");
        }
    }
}
