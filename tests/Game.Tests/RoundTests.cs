/*
 * Plays level 1 of the game scene for a set time and checks the round score and the saved level
 * and total scores. It also checks the achievement and stat calls the round logs, and the score
 * screen's count-up.
 */
using UnityEngine;
using Xunit;

public class RoundTests : SceneTest
{
    // Starts level 1 and lets the round run for the given seconds.
    static ScoreSystem PlayRound(float seconds)
    {
        Click("1");
        // A single frame whose delta is the whole round length.
        Frames(1, seconds);
        return ReferenceManager.I.scoreSystem;
    }

    [Fact]
    public void RoundScoreCountsTheTimeAndAddsOnlyImprovementsToTheTotals()
    {
        Load("game");
        ScoreSystem score = PlayRound(95.7f);
        score.ScoreWorkOutNew();
        Assert.Equal(8100, score.roundScore);
        Assert.Equal(8100, PlayerPrefs.GetInt("LevelGui-1"));
        // 8100 reaches the 5000 achievement but not the 10000 one.
        Assert.True(Logged("ExternalCall Kiz10API.submitAchievProgress(EARN5000, 1)"));
        Assert.False(Logged("EARN10000"));
        // 7000 is below the saved 8100, so neither the total nor the level best changes.
        score.CalculateEndOfRoundScore(7000);
        Assert.Equal(8100, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal(8100, PlayerPrefs.GetInt("LevelGui-1"));
        score.CalculateEndOfRoundScore(10100);
        // 10100 beats 8100 by 2000, and TotalScore rises by only that difference, to 10100 rather
        // than 18200.
        Assert.Equal(10100, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal(10100, PlayerPrefs.GetInt("TotalScoreAllTime"));
        Assert.True(Logged("ExternalCall Kiz10API.submitAchievProgress(EARN10000, 1)"));
    }

    [Fact]
    public void ScoreScreenSubmitsTheScoreAndCountsUpToIt()
    {
        Load("game");
        PlayRound(95.7f).ScoreWorkOutNew();
        ScoreScreen.I.UpdateGUI();
        // The 95.7-second round is submitted as 96.
        Assert.True(Logged("ExternalCall Kiz10API.submitStat(LC01, 96)"));
        Frames(20);
        MenuText label = ScoreScreen.I.GetComponent<MenuText>();
        // After 20 frames the label is partway through its count, between 1 and 8099.
        Assert.InRange(int.Parse(label.Text), 1, 8099);
        Frames(500);
        Assert.Equal("8100", label.Text);
    }

    [Fact]
    public void TwoRoundsInARowEndWithTheSecondRoundsScore()
    {
        Load("game");
        PlayRound(95.7f).ScoreWorkOutNew();
        ScoreScreen.I.UpdateGUI();
        Frames(10);
        Click("Levels");
        PlayRound(500).ScoreWorkOutNew();
        ScoreScreen.I.UpdateGUI();
        Frames(600);
        // The label ends on the second round's result, not on the first round's 8100.
        Assert.Equal("000", ScoreScreen.I.GetComponent<MenuText>().Text);
    }
}
