using UnityEngine;

public class Kiz10ApiManager : MonoBehaviour
{

    /// <summary>
    /// Stays null until Start assigns it.
    /// </summary>
    public static Kiz10ApiManager I { get; private set; }
    public string ApiKey = "YOUR_API_KEY";
    public string ScoreCode = "SCORE";
    void Start()
    {
        Application.ExternalCall("Kiz10API.init", 0, ApiKey);
        I = this;
    }

    /// <summary>
    /// The ScoreCode parameter hides the field of the same name, so this method sends the caller's
    /// value, not the field's.
    /// </summary>
    public void SubmitScore(string ScoreCode, int score)
    {
        Debug.Log("Kiz10API.submitStat: CODE " + ScoreCode + ", SCORE: " + score);
        Application.ExternalCall("Kiz10API.submitStat", ScoreCode, score);
    }

    public void UnlockAchievement(Achievement achievement, int points)
    {
        Debug.Log("Kiz10API.submitAchievProgress: ACHIEV: " + achievement.ToString() + ", POINTS: " + points);
        // The member's name is the code sent: Achievement.EARN5000 sends "EARN5000".
        Application.ExternalCall("Kiz10API.submitAchievProgress", achievement.ToString(), points);
    }
    /// <summary>
    /// Sends any name as given, including ones that are not in the enum.
    /// </summary>
    public void UnlockAchievement(string achievementName, int points)
    {
        Debug.Log("Kiz10API.submitAchievProgress: ACHIEV: " + achievementName + ", POINTS: " + points);
        Application.ExternalCall("Kiz10API.submitAchievProgress", achievementName, points);
    }

    public enum Achievement
    {
        LC01,
        LEVELCOMPLETE,
        LEVELCOMPLETE0,
        LEVELCOMPLETE1,
        LEVELCOMPLETE2,
        LEVELCOMPLETE3,
        LEVELCOMPLETE4,
        LEVELCOMPLETE5,
        LEVELCOMPLETE6,
        LEVELCOMPLETE7,
        LEVELCOMPLETE8,
        LEVELCOMPLETE9,
        LEVELCOMPLETE10,
        LEVELCOMPLETE11,
        LEVELCOMPLETE12,
        LEVELCOMPLETE13,
        LEVELCOMPLETE14,
        LEVELCOMPLETE15,
        LEVELCOMPLETE16,
        LEVELCOMPLETE17,
        LEVELCOMPLETE18,
        EARN,
        EARN5000,
        EARN10000,
        EARN25000,
        EARN50000,
        EARN75000,
        EARN100000,
        EARN125000,
        EARN150000,
        UNLOCK,
        UNLOCK1,
        UNLOCK2,
        UNLOCK3,
        UNLOCK4,
        UNLOCKALL,
        CRASH1,
        CRASH5,
        CRASH10,
        CRASH20,
        CRASH30,
        CRASH40,
        CRASH50,
        CRASH75,
        CRASH100,
        TIME,
        FINISHINTIME,
    }
}
