/*
 * Draws the account windows (browser auto-login wait, login, registration, profile and a paged
 * leaderboard) with Unity's immediate-mode GUI, and a finite-state machine decides which window is
 * active. Each window is a nested state. Awake registers every state and starts in ClosedState,
 * and Update forwards each frame to the machine. OnGUI asks the active state to draw, and every
 * window is laid out relative to ScreenMiddle. The states share three things on this component:
 * the Interactable flag, the status text and colour, and the typed password. The login and
 * register buttons call Idnet.I, and their results come back through LoginRegisterGuiCallback.
 */
using UnityEngine;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using LitJson;


public class IdnetGui : MonoBehaviour
{
    /// <summary>
    /// Holds the window states registered in Awake; only the active one is drawn by OnGUI.
    /// </summary>
    public ClassFiniteStateMachine<GuiState> Cfsm = new ClassFiniteStateMachine<GuiState>();

    /// <summary>
    /// When false, ShowGui disables the window's controls and draws LoadingImage. AutoLoginState
    /// sets it false on entry, and its Exit, ClosingState, ServerException and ApiException set it
    /// back to true.
    /// </summary>
    public bool Interactable = true;

    // ReSharper disable InconsistentNaming
    public Vector2 ScreenMiddle;

    public Texture2D CloseButtonTexture;

    public Texture LoadingImage;

    public Texture2D ResponseImage;

    public GUISkin Skin;

    public Texture CompanyLogo;

    public Font Font;

    public GUIStyle statusStyle;

    public GUIStyle loginButStyle;

    public GUIStyle linkStyle;

    public GUIStyle responseStyle;

    public GUIStyle leaderboardeStyle;


    // ReSharper restore InconsistentNaming
    public string StatusText = string.Empty;

    /// <summary>
    /// Buffer for the typed password, shared by the login and register windows and sent with their
    /// requests.
    /// </summary>
    [HideInInspector]
    public string PasswordField = string.Empty;


    /// <summary>
    /// Wraps the text colour of responseStyle, the style ShowGui uses for StatusText, so setting it
    /// recolours the status line of whichever window is showing.
    /// </summary>
    public Color StatusTextColor
    {
        get { return this.responseStyle.normal.textColor; }

        set { this.responseStyle.normal.textColor = value; }
    }


    /// <summary>
    /// Registers each window state once and starts closed. ClosedState.Enter clears useGUILayout,
    /// so OnGUI draws nothing until another state is set.
    /// </summary>
    private void Awake ( )
    {
        this.Cfsm.AddState( new ClosedState( this ) );
        this.Cfsm.AddState( new ClosingState( this ) );
        this.Cfsm.AddState( new AutoLoginState( this ) );
        this.Cfsm.AddState( new LoginState( this ) );
        this.Cfsm.AddState( new RegisterState( this ) );
        this.Cfsm.AddState( new ProfileState( this ) );
        this.Cfsm.AddState( new LeaderboardState( this ) );

        this.Cfsm.SetState<ClosedState>( );
    }


    private void Update ( )
    {
        this.Cfsm.UpdateActiveState( );
    }


    /// <summary>
    /// Passed to Idnet.I.Login and Register. If Idnet.I has no ClosedLoginRegister handler, it
    /// returns without storing the exception or closing anything. Otherwise it records the
    /// exception and asks Idnet.I to close the login/register window.
    /// </summary>
    public void LoginRegisterGuiCallback ( Idnet.User user, Exception exception )
    {
        if ( Idnet.I.ClosedLoginRegister == null )
            return;

        Idnet.I.LoginRegisterException = exception;
        Idnet.I.CloseLoginRegisterGui( );
    }


    public void UpdateScreenCenter ( )
    {
        // The offsets centre the 310-wide box that ShowGui draws from x-60. On an 800x600 screen
        // ScreenMiddle is (305, 297), so the box spans x 245 to 555, centred on 400.
        ScreenMiddle = new Vector2( Screen.width * 0.5f - 95f, Screen.height * 0.5f - 3f );
    }


    private void OnGUI ( )
    {
        // useGUILayout serves as the open/closed switch: ClosedState clears it, so nothing is
        // drawn while closed.
        if ( useGUILayout == false )
            return;

        GuiState activeState = this.Cfsm.ActiveState;

        if ( activeState == null )
            return;

        activeState.ShowGui( );
    }


    /// <summary>
    /// Display an exception.
    /// </summary>
    /// <param name="serverException">The exception.</param>
    public void ServerException ( ServerException serverException )
    {
        // Re-enables the controls after a failed request so the user can retry. The message is
        // fixed, whatever the exception says.
        this.Interactable = true;

        this.StatusTextColor = Color.red;
        this.StatusText = "Please check your connection. The server may be down for maintenance.";
    }


    /// <summary>
    /// Display an exception.
    /// </summary>
    /// <param name="exception">The exception.</param>
    public void ApiException ( Exception exception )
    {
        // Unlike ServerException, this shows the exception's own message with a retry hint
        // appended.
        this.Interactable = true;

        this.StatusTextColor = Color.red;
        this.StatusText = exception.Message + ".. Please try again.";
    }


    /// <summary>
    ///   Email and nickname fields.
    /// </summary>
    /// <param name="yOffset"> The y offset. </param>
    /// <param name="includeNicknameField"> The include nickname field. </param>
    /// <param name="readOnly"> Make the fields display only. </param>
    private void EmailNicknamePasswordFields ( int yOffset = 65, bool includeNicknameField = false,
                                               bool readOnly = false )
    {
        // Set Enabled/Disabled guis
        GUI.enabled = Interactable;

        // Rows are placed upward from ScreenMiddle.y by yOffset, which drops 30 per row. With the
        // default 65, email sits at y-65, the nickname (if shown) at y-35, and the password at
        // y-35 without a nickname or y-5 with one.
        GUI.Label( new Rect( ScreenMiddle.x - 40, ScreenMiddle.y - yOffset, 95, 22 ), "Email" );
        string email = GUI.TextField( new Rect( ScreenMiddle.x + 40, ScreenMiddle.y - yOffset, 170, 22 ),
                                      Idnet.User.Current.Email );
        // In read-only mode the typed text is discarded, so the field keeps showing the current
        // user's email.
        if ( readOnly == false )
            Idnet.User.Current.Email = email;

        yOffset -= 30;

        if ( includeNicknameField )
        {
            GUI.Label( new Rect( ScreenMiddle.x - 50, ScreenMiddle.y - yOffset, 95, 22 ), "Nickname" );
            string nickname = GUI.TextField( new Rect( ScreenMiddle.x + 40, ScreenMiddle.y - yOffset, 170, 22 ),
                                             Idnet.User.Current.Nickname );
            if ( readOnly == false )
                Idnet.User.Current.Nickname = nickname;

            yOffset -= 30;
        }

        // Read-only mode is the profile view, which has no password row.
        if ( readOnly == false )
        {
            GUI.Label( new Rect( ScreenMiddle.x - 40, ScreenMiddle.y - yOffset, 95, 22 ), "Password" );
            PasswordField = GUI.PasswordField( new Rect( ScreenMiddle.x + 40, ScreenMiddle.y - yOffset, 170, 22 ),
                                               PasswordField, '*' );
        }
    }


    /// <summary>
    ///   A gui state is a concept of idnet.
    ///   It has a specific purpose and some logic on when to change to another state.
    ///   By far the simplest part of idnet.
    /// </summary>
    public abstract class GuiState : State
    {
        // ReSharper restore ClassNeverInstantiated.Global
        protected readonly IdnetGui Gui;

        /// <summary>
        /// Caption drawn on the window box by ShowGui.
        /// </summary>
        public abstract string Title { get; }


        /// <summary>
        /// Window-specific controls, drawn inside the box after GUI.enabled has been set from
        /// Interactable.
        /// </summary>
        protected abstract void CustomGui ( );


        /// <summary>
        /// Keeps a reference to the owning component, whose fields every state reads and writes.
        /// </summary>
        protected GuiState ( IdnetGui gui ) : base( null, null, null )
        {
            this.Gui = gui;
        }


        /// <summary>
        /// Draw order is box, state controls, loading image, status label, close button, logo link.
        /// GUI.enabled is forced back to true after CustomGui, so the close button and logo still
        /// respond while a request is pending.
        /// </summary>
        public void ShowGui ( )
        {
            GUI.skin = Gui.Skin;
            // GUI.skin now refers to the shared Skin object, so this font and the settings below
            // change that skin for every window.
            GUI.skin.font = Gui.Font;
            GUI.skin.settings.cursorColor = Color.black;

            GUI.Box( new Rect( this.Gui.ScreenMiddle.x - 60, this.Gui.ScreenMiddle.y - 135, 310, 280 ), this.Title );

            GUI.enabled = this.Gui.Interactable;
            CustomGui( );

            // if were waiting on a response show a loading image.
            GUI.enabled = true;
            if ( this.Gui.Interactable == false )
                GUI.DrawTexture( new Rect( this.Gui.ScreenMiddle.x + 70, this.Gui.ScreenMiddle.y, 60, 60 ),
                                 this.Gui.LoadingImage );

            // Finally show the status text
            GUI.Label( new Rect( this.Gui.ScreenMiddle.x - 42, this.Gui.ScreenMiddle.y - 104, 270, 50 ),
                       this.Gui.StatusText, this.Gui.responseStyle );

            // Renders the close window button
            if ( GUI.Button( new Rect( this.Gui.ScreenMiddle.x + 220, this.Gui.ScreenMiddle.y - 132, 25, 25 ),
                             this.Gui.CloseButtonTexture,
                             GUIStyle.none ) )
            {
                // The close button goes straight to ClosedState, skipping ClosingState's
                // countdown. It calls both the login/register and the leaderboard close hooks on
                // Idnet.I, whichever window was open.
                this.Gui.Cfsm.SetState<ClosedState>( );
                Idnet.I.CloseLoginRegisterGui( );
                Idnet.I.CloseLeaderboardGui( );
            }

            if ( GUI.Button( new Rect( this.Gui.ScreenMiddle.x + 200, this.Gui.ScreenMiddle.y + 120, 140, 30 ),
                             this.Gui.CompanyLogo, this.Gui.linkStyle ) )
            {
                // The logo doubles as a link to the service's website in the browser.
                Application.OpenURL( "https://www.id.net" );
            }
        }


        /// <summary>
        /// The anchor is only recomputed while the GUI is open, which picks up screen resizes for
        /// the next drawn frame.
        /// </summary>
        protected override void Update ( )
        {
            if ( Gui.useGUILayout )
                Gui.UpdateScreenCenter( );
        }
    }


    public class AutoLoginState : GuiState
    {
        public AutoLoginState ( IdnetGui gui ) : base( gui )
        {
        }


        public override string Title
        {
            get { return "Browser Auto-Login"; }
        }


        /// <summary>
        /// This window has no controls of its own. With Interactable false, only the loading image,
        /// the status text, the close button and the logo respond.
        /// </summary>
        protected override void Enter ( )
        {
            this.Gui.StatusTextColor = Color.grey;
            this.Gui.StatusText = "Attempting to login using the browser. Please wait.";
            this.Gui.Interactable = false;
        }


        protected override void CustomGui ( )
        {
        }


        protected override void Exit ( )
        {
            // Restores interactivity when this window is left and tells Idnet.I that the
            // auto-login window closed.
            this.Gui.Interactable = true;
            Idnet.I.CloseAutoLoginGui( );
        }
    }


    public class LoginState : GuiState
    {
        public LoginState ( IdnetGui gui ) : base( gui )
        {
        }


        public override string Title
        {
            get { return "Login"; }
        }


        protected override void Enter ( )
        {
            this.Gui.StatusTextColor = Color.grey;
            this.Gui.StatusText = "id.net login. Please enter your details below.";
        }


        protected override void CustomGui ( )
        {
            // These change the shared skin's settings, so they stay in effect for the other
            // windows too.
            GUI.skin.settings.selectionColor = Color.grey;
            GUI.skin.settings.doubleClickSelectsWord = true;
            GUI.skin.settings.cursorFlashSpeed = 1f;

            Gui.EmailNicknamePasswordFields( );

            // Set status colour - grey to show disabled.
            GUI.enabled = Gui.Interactable && Idnet.User.Current.Email.Length > 4 && Gui.PasswordField.Length > 4;

            // login button
            if ( GUI.Button( new Rect( this.Gui.ScreenMiddle.x + 40, this.Gui.ScreenMiddle.y - 5, 170, 30 ), "LOGIN",
                             this.Gui.loginButStyle ) )
            {
                // The button is enabled only when the email and the password are each at least 5
                // characters long. The result returns through LoginRegisterGuiCallback.
                Idnet.I.Login( Idnet.User.Current.Email, Gui.PasswordField, this.Gui.LoginRegisterGuiCallback );
            }
            // Returns to the interactable-only rule so the links below work even while the input
            // is too short.
            GUI.enabled = Gui.Interactable;

            // Forgot password
            if (
                GUI.Button(
                    new Rect( this.Gui.ScreenMiddle.x + 40, this.Gui.ScreenMiddle.y + 30, 80, 15 ),
                    "Forgot Password?", this.Gui.linkStyle ) )
            {
                // Password recovery happens in the browser, not in this window.
                Application.OpenURL( "https://www.id.net/accounts/password/new" );
            }

            // Create Account
            GUI.Label( new Rect( this.Gui.ScreenMiddle.x - 45, this.Gui.ScreenMiddle.y + 45, 160, 20 ),
                       "Don't have an account?" );
            if ( GUI.Button( new Rect( this.Gui.ScreenMiddle.x + 110, this.Gui.ScreenMiddle.y + 49, 125, 18 ),
                             "Create an Account", this.Gui.linkStyle ) )
            {
                // The email typed here stays in Idnet.User.Current, so the registration form
                // starts with it filled in.
                Gui.Cfsm.SetState<RegisterState>( );
            }
        }


        protected override void Exit ( )
        {
            // Persists the current user's details through SaveLocally when this window is left.
            Idnet.User.Current.SaveLocally( );
        }
    }


    public class RegisterState : GuiState
    {
        public RegisterState ( IdnetGui gui ) : base( gui )
        {
        }


        public override string Title
        {
            get { return "Register"; }
        }


        protected override void Enter ( )
        {
            this.Gui.StatusTextColor = Color.grey;
            this.Gui.StatusText = "id.net account registration. Please enter your details below.";
        }


        protected override void CustomGui ( )
        {
            // Same rows as login, plus a nickname row between email and password.
            Gui.EmailNicknamePasswordFields( includeNicknameField: true );

            // Set button ready to go or not
            GUI.enabled = Gui.Interactable && Idnet.User.Current.Email.Length > 4 && Idnet.User.Current.Nickname.Length > 1 &&
                          Gui.PasswordField.Length > 4;

            // Register button
            if ( GUI.Button( new Rect( this.Gui.ScreenMiddle.x + 40, this.Gui.ScreenMiddle.y + 25, 170, 30 ),
                             "REGISTER", this.Gui.loginButStyle ) )
            {
                // Enabled only with an email and a password of at least 5 characters and a
                // nickname of at least 2.
                Idnet.I.Register( Idnet.User.Current.Email, Gui.PasswordField, Idnet.User.Current.Nickname,
                                  this.Gui.LoginRegisterGuiCallback );
            }
            GUI.enabled = Gui.Interactable;

            // Go back to login
            GUI.Label( new Rect( this.Gui.ScreenMiddle.x - 45, this.Gui.ScreenMiddle.y + 75, 160, 20 ),
                       "Already have an account?" );
            if ( GUI.Button( new Rect( this.Gui.ScreenMiddle.x + 120, this.Gui.ScreenMiddle.y + 78, 120, 18 ),
                             "Go Back", this.Gui.linkStyle ) )
            {
                // Returns to the login form; the email and password buffers carry over.
                Gui.Cfsm.SetState<LoginState>( );
            }
        }


        protected override void Exit ( )
        {
            Idnet.User.Current.SaveLocally( );
        }
    }


    public class ProfileState : GuiState
    {
        public ProfileState ( IdnetGui gui ) : base( gui )
        {
        }


        protected override void Enter ( )
        {
            this.Gui.StatusTextColor = Color.grey;
            this.Gui.StatusText = "You are logged into to id.net.";
        }


        public override string Title
        {
            get { return "PROFILE"; }
        }


        protected override void CustomGui ( )
        {
            // Read-only fields: email and nickname are shown from the current user, with no
            // password row.
            Gui.EmailNicknamePasswordFields( 65, true, true );

            // Log out button
            GUI.enabled = Gui.Interactable;
            if ( GUI.Button( new Rect( this.Gui.ScreenMiddle.x + 40, this.Gui.ScreenMiddle.y + 25, 170, 30 ), "LOGOUT",
                             this.Gui.loginButStyle ) )
            {
                // Logout is called without a callback, and the window moves at once to
                // ClosingState, which appends a countdown to the status line and then closes.
                Idnet.I.Logout( null );
                Gui.Cfsm.SetState<ClosingState>( );
            }
        }


        protected override void Exit ( )
        {
            // Tells Idnet.I that the profile window has closed.
            Idnet.I.CloseProfileGui( );
        }
    }


    public class LeaderboardState : GuiState
    {
        /// <summary>
        /// Rows per page; both the end-index clamp and the Previous/Next steps use it.
        /// </summary>
        private const int HIGHSCORES_PER_PAGE = 10;

        /// <summary>
        /// Zero-based index of the first row shown. It is reset to 0 in Enter and moves by whole
        /// pages.
        /// </summary>
        private int _highscoresIndex;


        public LeaderboardState ( IdnetGui gui ) : base( gui )
        {
        }


        public override string Title
        {
            get { return "Leaderboard"; }
        }


        protected override void Enter ( )
        {
            Gui.StatusTextColor = Color.grey;
            Gui.StatusText = string.Empty;
            _highscoresIndex = 0;
        }


        protected override void CustomGui ( )
        {
            // Reads Idnet.I.Highscores on every GUI pass, so changes to that list show on the next
            // repaint.
            DisplayHighscores( Idnet.I.Highscores, _highscoresIndex );
        }


        /// <summary>
        /// Draws up to ten rows from startIndex, then the Previous/Next controls. A startIndex
        /// equal to Count is accepted and draws no rows. With 23 scores, the pages start at 0, 10
        /// and 20 and read 1 / 10, 11 / 20 and 21 / 23. On the last page endIndex equals Count,
        /// which disables Next.
        /// </summary>
        private void DisplayHighscores ( List<Highscore> highscores, int startIndex )
        {
            // Perform these sanity checks on external code calls (not needed if called via UI).
            if ( startIndex > highscores.Count )
                throw new ArgumentOutOfRangeException( "startIndex" );

            // Calculate the end index.
            int endIndex = startIndex + HIGHSCORES_PER_PAGE;
            endIndex = Mathf.Min( endIndex, highscores.Count );

            // Rows start 88 above the anchor and move down 18 each, so the tenth row sits at y+74,
            // above the paging controls at y+100.
            int spaceToNextLabel = 88;
            for ( int i = startIndex; i < endIndex; i++ )
            {
                string nickname = highscores[ i ].Nickname;
                if ( string.IsNullOrEmpty( nickname ) )
                    nickname = "Anonymous";

                // Highscore number and nickname
                GUI.Label( new Rect( this.Gui.ScreenMiddle.x - 45, this.Gui.ScreenMiddle.y - spaceToNextLabel, 135, 18 ),
                           ( i + 1 ) + ": " + nickname, this.Gui.leaderboardeStyle );

                // Highscore score
                GUI.Label( new Rect( this.Gui.ScreenMiddle.x + 90, this.Gui.ScreenMiddle.y - spaceToNextLabel, 70, 18 ),
                           highscores[ i ].Score.ToString( ), this.Gui.leaderboardeStyle );

                // Highscore Date Modified
                GUI.Label(
                    new Rect( this.Gui.ScreenMiddle.x + 170, this.Gui.ScreenMiddle.y - spaceToNextLabel, 70, 18 ),
                    highscores[ i ].UpdatedAtDt.ToShortDateString( ), this.Gui.leaderboardeStyle );

                spaceToNextLabel -= 18;
            }

            // Calculate which rows of highscores to show
            GUI.enabled = Gui.Interactable && startIndex > 0;
            if ( GUI.Button( new Rect( this.Gui.ScreenMiddle.x - 30, this.Gui.ScreenMiddle.y + 100, 135, 18 ),
                             "Previous", Gui.linkStyle ) )
            {
                // Paging only changes _highscoresIndex; the next GUI pass draws the new page,
                // because this pass has already used startIndex.
                _highscoresIndex -= HIGHSCORES_PER_PAGE;
            }

            // show the current range of highscores showing
            GUI.enabled = Gui.Interactable;
            // Shows the one-based first row and the last row of the current page.
            GUI.Label( new Rect( this.Gui.ScreenMiddle.x + 70, this.Gui.ScreenMiddle.y + 99, 135, 18 ),
                       ( startIndex + 1 ) + " / " + endIndex );

            GUI.enabled = Gui.Interactable && endIndex < highscores.Count;
            if ( GUI.Button( new Rect( this.Gui.ScreenMiddle.x + 150, this.Gui.ScreenMiddle.y + 100, 95, 18 ), "Next",
                             Gui.linkStyle ) )
            {
                _highscoresIndex += HIGHSCORES_PER_PAGE;
            }
            GUI.enabled = Gui.Interactable;
        }
    }


    public class ClosedState : GuiState
    {
        public ClosedState ( IdnetGui gui ) : base( gui )
        {
        }


        public override string Title
        {
            get { return string.Empty; }
        }


        protected override void Enter ( )
        {
            // Clearing useGUILayout stops OnGUI from drawing and stops GuiState.Update from
            // recomputing the anchor. Exit sets it back.
            this.Gui.useGUILayout = false;
        }


        protected override void Exit ( )
        {
            this.Gui.useGUILayout = true;
        }


        protected override void CustomGui ( )
        {
        }
    }


    public class ClosingState : GuiState
    {
        /// <summary>
        /// Handle of the running countdown, kept so Exit can stop it.
        /// </summary>
        private Coroutine closing;


        public ClosingState ( IdnetGui gui ) : base( gui )
        {
        }


        public override string Title
        {
            get { return "Idnet"; }
        }


        protected override void Enter ( )
        {
            // Appends to whatever status was showing, re-enables the controls, and starts the
            // countdown on the component, because states cannot run coroutines themselves.
            this.Gui.StatusText += ". Closing";
            this.Gui.Interactable = true;
            this.closing = this.Gui.StartCoroutine( CR_MoveToClosedState( ) );
        }


        /// <summary>
        /// Stops the count-down, so a window opened while closing is not closed by it.
        /// </summary>
        protected override void Exit ( )
        {
            this.Gui.StopCoroutine( this.closing );
        }


        /// <summary>
        /// Adds a dot every 0.4 seconds, three times, then switches to ClosedState about 1.2
        /// seconds after entry.
        /// </summary>
        private IEnumerator CR_MoveToClosedState ( )
        {
            for ( int i = 0; i < 3; i++ )
            {
                yield return new WaitForSeconds( 0.4f );
                this.Gui.StatusText += ".";
            }

            this.Gui.Cfsm.SetState<ClosedState>( );
        }


        protected override void CustomGui ( )
        {
        }
    }
}
