using UnityEngine;
using System.Collections;

public class ScoreScreen : ALRORIOSingleton<ScoreScreen> 
{
    MenuText scoreLabel;

    /// <summary>
    /// The label is looked up lazily on first call and then reused; each call starts a new count-up
    /// coroutine.
    /// </summary>
    public void UpdateGUI()
    {
       if(scoreLabel == null) scoreLabel = gameObject.GetComponent<MenuText>();
       StartCoroutine(CR_ShowFinalScore());
    }

    IEnumerator CR_ShowFinalScore()
    {
        // The count-up runs on a working copy, so roundScore itself is never changed.
        float amount = ReferenceManager.I.scoreSystem.roundScore;
        float current = 0f;

        int ScoreAfterRound = GameObject.Find("Car").GetComponent<ScoreSystem>().totalScoreAllTime;
        // The submitted value is 5 per unlocked level plus the all-time score divided by 100 with
        // integer rounding down, e.g. 4 levels and 2350 points give 20 + 23 = 43.
        Kiz10ApiManager.I.SubmitScore("LC01", (P_Levels.I.LevelUnlockedCnt*5)+(ScoreAfterRound/100));

        // Each frame adds 2% of what remains, so the shown value eases toward the target; a zero
        // or negative round score skips the loop. The count-up ends once what remains can no
        // longer change the shown number, e.g. 1000 after roughly 375 frames.
        while (amount > 0 && (current + amount).ToString("000") != current.ToString("000"))
		{
			yield return new WaitForEndOfFrame();
			// The remainder shrinks geometrically, so it alone would never reach zero.
			float add = amount * 0.02f;
			
			current += add;
			amount -= add;
			
			string postGameLabelNewText = current.ToString("000");
			
			// The label is assigned only when the three-digit text changes, avoiding redundant
			// text updates.
			if (postGameLabelNewText != scoreLabel.Text)
			{
				scoreLabel.Text = postGameLabelNewText; 
			}
		}
		
		// Show the exact final score.
		scoreLabel.Text = ReferenceManager.I.scoreSystem.roundScore.ToString("000");
		
		yield break;
    }
}
