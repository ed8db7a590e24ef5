/*
 * Checks which screen opens first in the menu and game scenes, and how screen, level, link and
 * share buttons switch screens or log calls. It also covers the rotating more-games image, the
 * exit flow, rectangle scaling, streamed scene loading and the vehicle selection camera. Each test
 * clicks drawn text, then reads the active screen, the log and object state after a fixed number
 * of frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void OpensOnMainInTheMenuSceneAndOnLevelsElsewhere()
    {
        Load("menu");
        Assert.Equal("Main", ActiveScreen);
        // The Score object exists only once the game scene is loaded.
        Assert.Null(GameObject.Find("Score"));
        Load("game");
        Assert.Equal("Levels", ActiveScreen);
        Assert.NotNull(GameObject.Find("Score"));
    }

    [Fact]
    public void ScreenButtonsSwitchScreensAndAnUnknownNameChangesNothing()
    {
        Load("menu");
        Click("Options");
        Assert.Equal("Options", ActiveScreen);
        Click("Back");
        Assert.Equal("Main", ActiveScreen);
        // Click still finds this button by its drawn text, but the renamed target matches no
        // screen, so the screen stays on Main and a message is logged.
        Menu.Instance.GetComponentsInChildren<MenuActivationButton>().First(b => b.MenuName == "Options").MenuName = "Nowhere";
        Click("Options");
        Assert.Equal("Main", ActiveScreen);
        Assert.True(Logged("No menu screen found with name Nowhere."));
    }

    [Fact]
    public void LevelButtonStartsAnUnlockedLevelAndIgnoresALockedOne()
    {
        Load("menu");
        Click("Play");
        // Level 4 is locked: clicking it keeps the level list and does not start a game.
        Click("4");
        Assert.Equal("Levels", ActiveScreen);
        Assert.False(GameManager.I.inGame);
        Click("2");
        Assert.Equal("Game", ActiveScreen);
        Assert.Equal(2, P_Levels.I.CurrentLevelNum);
        // The selected vehicle is placed at z 50 when level 2 starts.
        Assert.Equal(50, VehicleSelection.I.SelectedVehicle.transform.position.z);
        Assert.True(Logged("Analytics event 'Level Start' value 2"));
        // With 1/60 s frames these 59 alone give 0.983; the expected 1.000 means one frame from
        // the click is also counted.
        Frames(59);
        Assert.Equal(1, MinuteCounter.I.GetScoreTime(), 3);
    }

    [Fact]
    public void LevelsButtonActsOnlyInAGame()
    {
        StartLevelOne();
        Click("Levels");
        Assert.Equal("Levels", ActiveScreen);
        Assert.False(GameManager.I.inGame);
        // Showing the Game screen directly leaves inGame false, so the Levels click below changes
        // nothing.
        Menu.Instance.Activate("Game");
        Frames(1);
        Click("Levels");
        Assert.Equal("Game", ActiveScreen);
    }

    [Fact]
    public void LinkButtonsOpenTheirPagesAndShareButtonsHideAfterwards()
    {
        Load("menu");
        foreach (string link in new[] { "Add To Your Site", "How To Play", "Lanmevia", "Play With Rewards" })
        {
            Click(link);
            // Each link's title is the last argument in the logged call, which is what this
            // fragment matches.
            Assert.True(Logged("','" + link + "')"));
        }
        Click("More Games");
        Assert.True(Logged("more-games/','More Games')"));
        Assert.True(Logged("Analytics event 'More game pressed'"));
        Click("Facebook");
        Click("Twitter");
        Frames(1);
        Assert.True(Logged("ExternalEval window.open('https://www.facebook.com/sharer"));
        Assert.True(Logged("ExternalEval window.open('https://twitter.com/intent"));
        // Both share buttons are hidden once they have been used.
        Assert.False(Shows("Facebook"));
        Assert.False(Shows("Twitter"));
    }

    [Fact]
    public void MoreGamesImageChangesEveryPeriod()
    {
        Load("menu");
        Assert.True(Shows("More Games 1"));
        // Counting the load frame, 241 frames (about 4.02 s) still show image 1 and 302 frames
        // (about 5.03 s) show image 2, so the switch falls in between.
        Frames(240);
        Assert.True(Shows("More Games 1"));
        Frames(61);
        Assert.True(Shows("More Games 2"));
        Click("More Games 2");
        Assert.True(Logged("','More Games')"));
        Frames(300);
        // 300 frames after the click the image is back to 1.
        Assert.True(Shows("More Games 1"));
    }

    [Fact]
    public void BackFromTheExitScreenReturnsToTheRunningRoundAndQuitEndsTheGame()
    {
        StartLevelOne();
        Click("Exit");
        Assert.Equal("Exit", ActiveScreen);
        Click("Back");
        Assert.Equal("Game", ActiveScreen);
        Assert.True(GameManager.I.inGame);
        Click("Exit");
        Click("Quit");
        Assert.True(Host.HasQuit);
        Assert.True(Logged("Analytics event 'Quit from Exit'"));
    }

    [Fact]
    public void TransformedRectIsScaledButNotOffsetInSize()
    {
        Screen.width = 1920;
        Screen.height = 1200;
        // At 1920 by 1200, width and height scale by 1.5 (100 to 150) and x by the same factor (10
        // to 15); y becomes 75, that is 15 plus 60 from the middle alignment, which only the
        // position receives.
        Assert.Equal(new Rect(15, 75, 150, 150), Menu.TransformRect(new Rect(10, 10, 100, 100), MenuAlignment.MiddleCenter));
    }

    [Fact]
    public void LoadingShowsProgressThenLoadsTheSceneOnceStreamed()
    {
        Load("menu");
        Host.StreamProgress["game"] = 0.5f;
        MenuLoading.Instance.Load();
        Frames(1);
        // While the scene streams at 50% the progress text replaces the menu buttons.
        Assert.True(Shows("Downloading: 50%"));
        Assert.False(Shows("Play"));
        Host.StreamProgress["game"] = 1;
        Frames(2);
        // Two frames after streaming completes the game scene is loaded, and its menu opens on
        // Levels.
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal("Levels", ActiveScreen);
    }

    [Fact]
    public void VehicleSelectionMovesTheCameraToEachVehicleInTurn()
    {
        Load("menu");
        VehicleSelection selection = VehicleSelection.I;
        selection.ShowVehicleSelection();
        Assert.Equal("VehicleSelection", ActiveScreen);
        Assert.False(P_Levels.I.mainCamera.activeSelf);
        Assert.Equal(0, selection.currentVehicleIndex);
        Frames(30);
        Assert.Equal(0, selection.vehicleSelectionCam.transform.position.x);
        selection.SelectNextVehicle();
        Assert.Equal(1, selection.currentVehicleIndex);
        Frames(14);
        // The camera glides from x 0 to x 10 over about 28 frames, so halfway it lies strictly
        // between.
        Assert.InRange(selection.vehicleSelectionCam.transform.position.x, 1, 9);
        Frames(14);
        Assert.Equal(10, selection.vehicleSelectionCam.transform.position.x);
        selection.SelectVehicle();
        Assert.Equal("Truck", selection.SelectedVehicle.name);
        // Selecting the truck also hands its score system to ReferenceManager.
        Assert.Same(selection.SelectedVehicle.GetComponent<ScoreSystem>(), ReferenceManager.I.scoreSystem);
    }
}
