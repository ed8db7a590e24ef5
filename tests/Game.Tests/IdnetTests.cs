/*
 * Plays the ID window scene as a user, filling its text fields, registering, logging in and out,
 * and auto-logging in from a saved session. It also opens the profile and leaderboard and saves,
 * reads and deletes a server value, checking results through log lines and drawn text. Most tests
 * register a fresh email first, because later steps rely on the account and the logged-in state
 * that registering leaves.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class IdnetTests : SceneTest
{
    /// <summary>
    /// Every test begins in the idnet scene; the base constructor has already reset the world and
    /// hooked the log.
    /// </summary>
    public IdnetTests()
    {
        Load("idnet");
    }

    // Clicks the window's nth text field and types into it.
    static void Fill(int field, string text)
    {
        // Fields are counted in drawn order among items whose kind ends in "Field", so index 0 is
        // the first such item drawn in that frame.
        Rect r = Host.Drawn.Where(d => d.Kind.EndsWith("Field")).ElementAt(field).Rect;
        Host.Click(r.center.x, r.center.y);
        Frames(1);
        Host.Type(text);
        Frames(1);
    }

    // Registers through the window and waits for it to close.
    static void Register(string email)
    {
        Click("Login / Register");
        Click("Create an Account");
        Fill(0, email);
        Fill(1, "Ann");
        Fill(2, "secret");
        Click("REGISTER");
        // 80 frames give the window time to finish registering and close before the caller checks
        // the log or clicks on.
        Frames(80);
    }

    [Fact]
    public void RegisterThenLogin()
    {
        Register("register@example.com");
        Assert.True(Logged("User logged in: Nickname: Ann Email: register@example.com Logged In: True"));
        Assert.False(Idnet.I.IsShowingGui());
        Click("Logout");
        Assert.True(Logged("User logged out successfully."));
        Assert.False(Idnet.User.LoggedIn());
        Click("Login / Register");
        // LOGIN is clicked without typing anything, so the test expects the form to still hold the
        // email and password entered while registering.
        Click("LOGIN");
        Assert.True(Idnet.User.LoggedIn());
        Assert.Equal("Ann", Idnet.User.Current.Nickname);
    }

    [Fact]
    public void AutoLoginFromASavedSession()
    {
        Register("auto@example.com");
        // The reload does not reset the world, so the session saved by registering is still there
        // and its cached panel shows.
        Load("idnet");
        Assert.True(Shows("CACHED (PlayerPrefs) User Properties"));
        Click("AutoLogin");
        Assert.True(Logged("Auto login success. Nickname: Ann Email: auto@example.com"));
        Frames(80);
        Click("Logout");
        Load("idnet");
        Click("AutoLogin");
        // After logout the saved session no longer logs in automatically, and the attempt is
        // reported as cancelled.
        Assert.True(Logged("User cancelled AutoLogin."));
        Assert.False(Idnet.User.LoggedIn());
    }

    [Fact]
    public void ProfileThenLogout()
    {
        Register("profile@example.com");
        Click("User Profile");
        Assert.True(Shows("PROFILE"));
        Assert.True(Shows("profile@example.com"));
        Click("LOGOUT");
        Assert.True(Logged("User closed the IDNET Profile window after viewing."));
        Assert.False(Idnet.User.LoggedIn());
    }

    [Fact]
    public void SaveGetAndDeleteAValue()
    {
        Register("data@example.com");
        Click("Save Data to IDNET'S Server");
        Assert.True(Logged("Posting 'MessageOfTheDay' succeeded."));
        Click("Get Data from IDNET's Server");
        Assert.True(Logged("Retrieved 'MessageOfTheDay' with value 'Hello World'."));
        Click("Delete data from IDNET's Server");
        Assert.True(Logged("'MessageOfTheDay' key deleted from server."));
        Click("Get Data from IDNET's Server");
        Assert.True(Logged("Get failed for 'MessageOfTheDay'"));
    }

    [Fact]
    public void PostScoresAndPageTheLeaderboard()
    {
        Register("scores@example.com");
        // Eleven posts give more entries than the first page holds; the last post is logged as
        // 1001.
        for (int i = 0; i < 11; i++)
            Click("Post Score to IDNET's Leaderboard");
        Assert.True(Logged("Posted highscore successfully: 1001"));
        Click("Show IDNET'S Leaderboard");
        // Shows compares the whole text, so "1: Ann" does not match "11: Ann" on the next page,
        // which is why the false check below holds.
        Assert.True(Shows("1: Ann"));
        Assert.True(Shows("1 / 10"));
        Click("Next");
        Assert.True(Shows("11: Ann"));
        Assert.False(Shows("1: Ann"));
        Click("Previous");
        Assert.True(Shows("1 / 10"));
        Click("Close");
        Assert.True(Logged("User has seen and closed Leaderboard."));
        Assert.False(Idnet.I.IsShowingGui());
    }

    [Fact]
    public void WrongPasswordKeepsTheFormOpenWithTheMessage()
    {
        Register("wrong@example.com");
        Click("Logout");
        Click("Login / Register");
        // Overwrites only the second field with "x", leaving the rest as left from registering;
        // the test expects the attempt to be rejected with the form kept open.
        Fill(1, "x");
        Click("LOGIN");
        Assert.True(Shows("Invalid email or password.. Please try again."));
        Assert.True(Shows("Login"));
        Assert.False(Idnet.User.LoggedIn());
    }

    [Fact]
    public void RegisterWithATakenEmailFails()
    {
        Register("taken@example.com");
        Click("Logout");
        Click("Login / Register");
        Click("Create an Account");
        // REGISTER is clicked with the form as left from the first registration, so the email
        // repeats and is refused.
        Click("REGISTER");
        Assert.True(Shows("Email has already been taken.. Please try again."));
        Assert.False(Idnet.User.LoggedIn());
    }

    [Fact]
    public void GetBeforeLoginHandsTheCallbackAnError()
    {
        // Ticking this option lets the Get call go out with no logged-in user, so its callback
        // receives the error.
        Click("[ ] Allow erroneous Api calls");
        Click("Get Data from IDNET's Server");
        Assert.True(Logged("Get failed for 'MessageOfTheDay'"));
        Assert.True(Logged("No user is logged in"));
    }

    [Fact]
    public void ClosingWithTheXWhileLoggedOutHandsNoException()
    {
        Click("Login / Register");
        Click("Close");
        // Closing while logged out reports a plain choice not to log in, and no failure.
        Assert.True(Logged("User decided not to login."));
        Assert.False(Logged("Login / Register failed."));
        Assert.False(Idnet.I.IsShowingGui());
    }
}
