/*
 * Drives the menu and a running level through clicks, pointer drags and simulated frames. After
 * each step it checks the analytics and ad messages in the shared log, or reads the steering wheel
 * and gas pedal state.
 */
using UnityEngine;
using Xunit;

public class ControlsTests : SceneTest
{
    [Fact]
    public void MenuChangesAndLevelWinsReachAnalyticsUnlessDisabled()
    {
        Load("menu");
        Click("Play");
        Assert.True(Logged("Analytics event 'Menu Levels' value 0"));
        Click("2");
        // One frame with a 30-second delta, so the level time comes from a single step before the
        // win is reported; the timing event below then carries 300.
        Frames(1, 30);
        AnalyticsManager.I.OnLevelWin();
        Assert.True(Logged("Analytics event 'Level Win' value 2"));
        Assert.True(Logged("Analytics timing 'Level Time 2' 300"));
        AnalyticsManager.I.disable = true;
        Log.Clear();
        Click("Levels");
        Assert.Equal("Levels", ActiveScreen);
        // With analytics disabled the screen still changes, but no log line containing the word
        // appears.
        Assert.False(Logged("Analytics"));
    }

    [Fact]
    public void AdsFollowTheirSettings()
    {
        Load("menu");
        Assert.True(Logged("More Gamers square banner"));
        Assert.True(Logged("Analytics event 'MoreGamers Banner and Square'"));
        AdManager ads = AdManager.I;
        ads.iosBannerUnitId = "ios-banner";
        ads.androidBannerUnitId = "android-banner";
        ads.iosInterstitialUnitId = "ios-interstitial";
        Log.Clear();
        ads.ShowBanner();
        ads.DisplayInterstitial();
        // The banner logs nothing until bannerEnabled is set, while the interstitial already logs,
        // using the iOS unit before the platform is switched.
        Assert.False(Logged("Ad banner"));
        Assert.True(Logged("Ad interstitial unit ios-interstitial"));
        ads.bannerEnabled = true;
        ads.bannerLocation = AdManager.AdMobLocation.BottomCenter;
        // Switching the platform makes the next banner use the Android unit id.
        Application.platform = RuntimePlatform.Android;
        ads.ShowBanner();
        Assert.True(Logged("Ad banner Phone_320x50 at BottomCenter unit android-banner"));
        ads.HideBanner();
        Assert.True(Logged("Ad banner hidden"));
        ads.interstitialEnabled = false;
        Log.Clear();
        ads.DisplayInterstitial();
        // A disabled interstitial adds no log line at all.
        Assert.Empty(Log);
    }

    [Fact]
    public void DraggingTheWheelTurnsItWithinTheMaximumAndLettingGoTurnsItBack()
    {
        StartLevelOne();
        Host.Press(148, 460);
        Frames(1);
        Assert.True(SteeringWheel.I.IsPressed());
        Host.Move(260, 572);
        Frames(1);
        // The drag starts at (148, 460) and moves to (260, 572), a quarter turn around (148, 572);
        // the expected -90/500 is -0.18.
        Assert.Equal(-90f / 500, SteeringWheel.I.GetAngle(), 3);
        for (int turn = 0; turn < 2; turn++)
            foreach (Vector2 p in new[] { new Vector2(148, 684), new Vector2(36, 572), new Vector2(148, 460), new Vector2(260, 572) })
            {
                Host.Move(p.x, p.y);
                Frames(1);
            }
        Assert.Equal(-1, SteeringWheel.I.GetAngle());
        Host.Release();
        Frames(1);
        Assert.False(SteeringWheel.I.IsPressed());
        Frames(60);
        // After release the wheel returns gradually: -0.6 after 60 frames of 1/60 s, and 0 after
        // 100 more.
        Assert.Equal(-0.6f, SteeringWheel.I.GetAngle(), 2);
        Frames(100);
        Assert.Equal(0, SteeringWheel.I.GetAngle());
    }

    [Fact]
    public void HoldingThePedalPressesIt()
    {
        StartLevelOne();
        Host.Press(1160, 600);
        Frames(1);
        Assert.True(PedalaGas.I.IsPressed());
        Host.Release();
        Frames(1);
        Assert.False(PedalaGas.I.IsPressed());
    }
}
