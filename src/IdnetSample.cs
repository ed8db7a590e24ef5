/*
 * Demonstrates the Idnet client API from a single panel on the left of the screen. Awake
 * initializes Idnet.I, and OnGUI shows the current user's properties plus one button per API call.
 * Each button runs a static example method that makes one Idnet.I call and logs the outcome its
 * callback reports. Buttons are enabled according to login state unless the "Allow erroneous Api
 * calls" toggle is on, which enables the account, data and score buttons so the failure paths can
 * be tried. While an Idnet window is open, the panel shrinks and replaces the buttons with a
 * notice.
 */
using UnityEngine;

using System;
using System.Collections.Generic;
using System.Linq;

public class IdnetSample : MonoBehaviour
{
    // ReSharper disable InconsistentNaming
    private const int BORDER = 10;
    /// <summary>
    /// The border on both sides, subtracted from the screen height and from the inner area's size.
    /// </summary>
    private const int BORDER_X2 = BORDER * 2;
    private const int BOX_WIDTH = 300;
    /// <summary>
    /// Panel height used while an Idnet window is showing, which leaves room only for the header
    /// and the user properties.
    /// </summary>
    private const int BOX_HEIGHT_SMALL = 110;
    private const float BUTTON_HEIGHT = 30;
    // ReSharper restore InconsistentNaming

    private bool _allowErroneousApiCalls;


    /// <summary>
    /// Awake runs before the first OnGUI, so Idnet.I is initialized before any button can call it.
    /// </summary>
    private void Awake ( )
    {
        Idnet.I.Initialize( "YOUR_APP_ID" );
    }


    /// <summary>
    /// Basic auto-login code example.
    /// </summary>
    private static void AutoLoginExampleCode ( )
    {
        // Call AutoLogin with an optional 'callback'
        Idnet.I.AutoLogin( 
            ( user, autoLoginException ) =>
                {
                    // The callback has three outcomes: an exception, a logged-in user, or neither,
                    // which this sample logs as the user cancelling.
                    if ( autoLoginException != null )
                    {
                        Debug.LogError( "Auto login failed." );
                        Debug.LogException( autoLoginException );
                    }
                    else if ( Idnet.User.LoggedIn( ) )
                        Debug.Log( "Auto login success. " + DisplayUser( ) );
                    else
                        Debug.Log( "User cancelled AutoLogin." );
                } );
    }


    /// <summary>
    /// Basic login register code example.
    /// </summary>
    private static void LoginRegisterExampleCode ( )
    {
        // Call Login with an optional 'callback'
        Idnet.I.LoginRegister(
            ( loginRegisterException ) =>
                {
                    if ( loginRegisterException != null )
                    {
                        // Exception is not null, something went wrong. Chances are a connection issue!
                        Debug.LogError( "Login / Register failed." );
                        Debug.LogException( loginRegisterException );
                    }
                    else if ( Idnet.User.LoggedIn( ) )
                    {
                        // Exception is null and user is logged in, success!
                        Debug.Log( "User logged in: " + DisplayUser( ) );
                    }
                    else
                    {
                        // Exception is null and user is NOT logged in. The user decided not to log in.
                        Debug.Log( "User decided not to login." );
                    }
                } );
    }


    /// <summary>
    ///   Basic profile  code example.
    /// </summary>
    private static void ProfileExampleCode ( )
    {
        // The callback carries only an exception; a null one is logged as the user having viewed
        // and closed the window.
        Idnet.I.Profile(
            ( profileException ) =>
                {
                    if ( profileException != null )
                    {
                        Debug.LogError( "Unable to display IDNET Profile." );
                        Debug.LogException( profileException );
                    }
                    else
                    {
                        Debug.Log( "User closed the IDNET Profile window after viewing." );
                    }
                } );
    }


    /// <summary>
    ///   Basic logout code example.
    /// </summary>
    private static void LogoutExampleCode ( )
    {
        // Logout takes a one-argument callback; IdnetGui's profile window calls the same method
        // with null instead.
        Idnet.I.Logout( delegate ( Exception logoutException )
        {
            if ( logoutException != null )
            {
                Debug.LogError( "Something went wrong when logging out." );
                Debug.LogException( logoutException );
            }
            else
            {
                Debug.Log( "User logged out successfully." );
            }
        } );
    }


    /// <summary>
    /// Basic get user data code example.
    /// </summary>
    private static void GetUserDataExampleCode ( )
    {
        // Get Example
        Idnet.I.Get<string>( "MessageOfTheDay", ( keyValuePair, getException ) =>
            {
                // The type argument sets the type of keyValuePair.Value. The key is passed back so
                // the failure message can name it.
                if ( getException != null )
                {
                    Debug.LogError( "Get failed for '" + keyValuePair.Key + "'" );
                    Debug.LogException( getException );
                }
                else
                {
                    Debug.Log( "Retrieved '" + keyValuePair.Key + "' with value '" + keyValuePair.Value + "'." );
                }
            } );
    }


    /// <summary>
    /// Basic delete user data code example.
    /// </summary>
    private static void DeleteUserDataExampleCode ( )
    {
        // Deletes the same key that the save and get examples use, so Save, Get, Delete, Get walks
        // through a full round trip.
        Idnet.I.DeleteKey( "MessageOfTheDay", delegate ( string key, Exception deleteKeyException )
        {
            if ( deleteKeyException != null )
            {
                Debug.Log( "Delete operation on '" + key + "' failed." );
                Debug.LogException( deleteKeyException );
            }
            else
            {
                Debug.Log( "'" + key + "' key deleted from server." );
            }
        } );
    }


    /// <summary>
    /// Basic save user data code example.
    /// </summary>
    private static void SaveUserDataExampleCode ( )
    {
        // Stores a string value under the shared key; the callback receives the key, not the
        // value.
        Idnet.I.Post( "MessageOfTheDay", "Hello World", delegate ( string key, Exception postException )
        {
            if ( postException != null )
            {
                Debug.LogError( "Posting '" + key + "' failed." );
                Debug.LogException( postException );
            }
            else
            {
                Debug.Log( "Posting '" + key + "' succeeded." );
            }
        } );
    }


    /// <summary>
    /// Basic save high score code example.
    /// </summary>
    private static void PostScoreExampleCode ( )
    {
        const int score = 1001;
        // The callback passes back the score that was posted.
        Idnet.I.PostHighscore( score, delegate ( int postedScore, Exception postHighscoreException )
        {
            if ( postHighscoreException != null )
            {
                Debug.Log( "Posting highscore failed." );
                Debug.LogException( postHighscoreException );
            }
            else
            {
                Debug.Log( "Posted highscore successfully: " + postedScore );
            }
        } );
    }


    /// <summary>
    /// Basic GetLeaderboard code example.
    /// </summary>
    private static void LeaderboardExampleCode ( )
    {
        // Besides the exception, the callback receives a list of Highscore entries, the type
        // LeaderboardState pages through.
        Idnet.I.Leaderboard( delegate ( List<Highscore>  leaderboard, Exception leaderboardException)
            {
                if ( leaderboardException != null )
                {
                    Debug.LogError( "Leaderboard was unable to load." );
                    Debug.LogException( leaderboardException );
                }
                else
                {
                    Debug.Log( "User has seen and closed Leaderboard." );
                }
            } );
    }


    /// <summary>
    /// Idnet follows SOLID object oriented principles, using 'event' like callback functions you'll be able to override and code new functionality on certain Idnet events. 
    /// </summary>
    /// <remarks>
    ///   Need more example code? Checkout the source.
    /// </remarks>
    // ReSharper disable twice FunctionComplexityOverflow
    private void OnGUI ( )
    {
        // The panel runs down the left edge at full height minus the borders; IsShowingGui shrinks
        // it to BOX_HEIGHT_SMALL.
        Rect idnetArea = new Rect( BORDER, BORDER, BOX_WIDTH, Screen.height - BORDER_X2 );
        if ( Idnet.I.IsShowingGui( ) )
        {
            idnetArea.height = BOX_HEIGHT_SMALL;
        }

        GUI.Box( idnetArea, "IDNET" );
        // The layout area is inset by BORDER on every side. On a 600-high screen the box is
        // 300x580 at (10,10) and the area 280x560 at (20,20).
        GUILayout.BeginArea( new Rect( idnetArea.x + BORDER, idnetArea.y + BORDER, idnetArea.width - BORDER_X2,
                                       idnetArea.height - BORDER_X2 ) );

        // Leaves room for the box's IDNET caption.
        GUILayout.Space( 20 );

        // A fresh style each frame with a small wrapping font, so long values such as the session
        // token wrap within the panel.
        GUIStyle userPropStyle = new GUIStyle {
                wordWrap = true,
                fontSize = 10
            };

        // The header says whether the properties come from a logged-in session or from the user
        // cached in PlayerPrefs.
        GUILayout.Label( ( Idnet.User.LoggedIn( ) ? "LOGGED IN User" : "CACHED (PlayerPrefs) User" ) + " Properties",
                         userPropStyle );
        GUILayout.Label( "Nickname: " + Idnet.User.Current.Nickname, userPropStyle );
        GUILayout.Label( "Email: " + Idnet.User.Current.Email, userPropStyle );
        GUILayout.Label( "Session Token: " + Idnet.User.Current.SessionToken, userPropStyle );

        GUILayout.FlexibleSpace( );

        this._allowErroneousApiCalls = GUILayout.Toggle( this._allowErroneousApiCalls, "Allow erroneous Api calls" );

        GUILayout.FlexibleSpace( );

        if ( Idnet.I.IsShowingGui( ) )
        {
            GUILayout.Label( " Viewing IDNET content..." );
        }
        else
        {
            // GUI.color tints the heading and the buttons that follow until the next section sets
            // another colour.
            GUI.color = Color.cyan;
            GUILayout.Label( "Users (Authentication)" );

            // AutoLogin
            GUI.enabled = this._allowErroneousApiCalls;
            GUI.enabled = true;

        // AutoLogin button
            if ( GUILayout.Button( "AutoLogin", GUILayout.MaxHeight( BUTTON_HEIGHT ) ) )
                AutoLoginExampleCode( );

        // Login button
            GUI.enabled = this._allowErroneousApiCalls || Idnet.User.LoggedIn() == false;
            // With the toggle off, Login / Register is enabled only while logged out.
            if ( GUILayout.Button( "Login / Register", GUILayout.MaxHeight( BUTTON_HEIGHT ) ) )
                LoginRegisterExampleCode( );

        // Logout button
                GUI.enabled = this._allowErroneousApiCalls || GUI.enabled == false;
            // Logout reuses the value just set for Login: with the toggle off, it is the inverse,
            // so Logout is enabled only while logged in. User Profile below is drawn with the same
            // setting.
            if ( GUILayout.Button( "Logout", GUILayout.MaxHeight( BUTTON_HEIGHT ) ) )
                LogoutExampleCode( );

            // Profile button
            if ( GUILayout.Button( "User Profile", GUILayout.MaxHeight( BUTTON_HEIGHT ) ) )
                ProfileExampleCode( );

            GUILayout.FlexibleSpace( );

            // User data
            GUI.color = Color.yellow;
            // Section headings are drawn enabled so they never grey out.
            GUI.enabled = true;
            GUILayout.Label( "User (Data)" );

            // Save user data button
            GUI.enabled = this._allowErroneousApiCalls || Idnet.User.LoggedIn();
            // Data calls need a logged-in user unless the toggle is on; Get and Delete below share
            // this setting.
            if ( GUILayout.Button( "Save Data to IDNET'S Server", GUILayout.MaxHeight( BUTTON_HEIGHT ) ) )
                SaveUserDataExampleCode( );

            // Get user data button
            if ( GUILayout.Button( "Get Data from IDNET's Server", GUILayout.MaxHeight( BUTTON_HEIGHT ) ) )
                GetUserDataExampleCode();

            // Delete user data button
            if ( GUILayout.Button( "Delete data from IDNET's Server", GUILayout.MaxHeight( BUTTON_HEIGHT ) ) )
                DeleteUserDataExampleCode();

            // Leaderboards
            GUILayout.FlexibleSpace();

            GUI.color = Color.green;
            GUI.enabled = true;
            GUILayout.Label( "Leaderboards / Scores" );

            // Post score button
            GUI.enabled = this._allowErroneousApiCalls || Idnet.User.LoggedIn();
            // Posting a score needs a logged-in user unless the toggle is on.
            if ( GUILayout.Button( "Post Score to IDNET's Leaderboard", GUILayout.MaxHeight( BUTTON_HEIGHT ) ) )
                PostScoreExampleCode();

            // Get leaderboards button
            GUI.enabled = true;
            // The leaderboard button is enabled whether or not a user is logged in.
            if ( GUILayout.Button( "Show IDNET'S Leaderboard", GUILayout.MaxHeight( BUTTON_HEIGHT ) ) )
                LeaderboardExampleCode();
        }

        // Closes the area opened above; both branches pass through here, so BeginArea and EndArea
        // stay paired on every pass.
        GUILayout.EndArea( );
    }


    private static string DisplayUser ( )
    {
        // Builds the one-line user summary that the auto-login and login examples log on success.
        return "Nickname: " + Idnet.User.Current.Nickname + " Email: " + Idnet.User.Current.Email + " Logged In: " +
               Idnet.User.LoggedIn( );
    }
}
