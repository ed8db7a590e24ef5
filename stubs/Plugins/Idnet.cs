// Stand-in for the id.net Unity SDK; id.net is a sign-in service and is not rebuilt. The service's accounts,
// sessions, user data and leaderboard are held in this process, so that the SDK's calls and the flows of
// IdnetGui run for real. A request answers on a later frame, while IdnetGui shows it pending.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class State
{
    readonly Action enter, update, exit;

    public State(Action enter, Action update, Action exit)
    {
        this.enter = enter;
        this.update = update;
        this.exit = exit;
    }

    protected virtual void Enter() { if (enter != null) enter(); }
    protected virtual void Update() { if (update != null) update(); }
    protected virtual void Exit() { if (exit != null) exit(); }

    internal void RunEnter() { Enter(); }
    internal void RunUpdate() { Update(); }
    internal void RunExit() { Exit(); }
}

public class ClassFiniteStateMachine<T> where T : State
{
    readonly List<T> states = new List<T>();

    public T ActiveState { get; private set; }

    public void AddState(T state) { states.Add(state); }

    public void SetState<TState>() where TState : T
    {
        if (ActiveState != null)
            ActiveState.RunExit();
        ActiveState = states.Find(s => s is TState);
        ActiveState.RunEnter();
    }

    public void UpdateActiveState()
    {
        if (ActiveState != null)
            ActiveState.RunUpdate();
    }
}

public class Highscore
{
    public string Nickname;
    public int Score;
    public DateTime UpdatedAtDt;
}

public class ServerException : Exception
{
}

public class Idnet
{
    public static readonly Idnet I = new Idnet();

    class Account
    {
        public string Password, Nickname;
        public readonly Dictionary<string, object> Data = new Dictionary<string, object>();
    }

    // The service's side.
    readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
    readonly Dictionary<string, string> sessions = new Dictionary<string, string>();
    readonly List<Highscore> scores = new List<Highscore>();

    // The game's side.
    string session;
    IdnetGui gui;
    Action<User, Exception> closedAutoLogin;
    Action<Exception> closedProfile;
    Action<List<Highscore>, Exception> closedLeaderboard;
    public Action<Exception> ClosedLoginRegister;
    public Exception LoginRegisterException;
    public List<Highscore> Highscores = new List<Highscore>();

    IdnetGui Gui
    {
        get
        {
            if (!gui)
                gui = UnityEngine.Object.FindObjectOfType<IdnetGui>();
            return gui;
        }
    }

    public class User
    {
        public static User Current = new User();

        public string Email = "", Nickname = "", SessionToken = "";

        public static bool LoggedIn() { return I.session != null; }

        public void SaveLocally()
        {
            PlayerPrefs.SetString("idnet.email", Email);
            PlayerPrefs.SetString("idnet.nickname", Nickname);
            PlayerPrefs.SetString("idnet.session", SessionToken);
        }
    }

    public void Initialize(string appId)
    {
        session = null;
        ClosedLoginRegister = null;
        closedAutoLogin = null;
        closedProfile = null;
        closedLeaderboard = null;
        User.Current = new User {
            Email = PlayerPrefs.GetString("idnet.email"),
            Nickname = PlayerPrefs.GetString("idnet.nickname"),
            SessionToken = PlayerPrefs.GetString("idnet.session")
        };
    }

    public bool IsShowingGui()
    {
        return !(Gui.Cfsm.ActiveState is IdnetGui.ClosedState);
    }

    void Request(Action answer)
    {
        Gui.Interactable = false;
        Gui.StartCoroutine(Answer(answer));
    }

    IEnumerator Answer(Action answer)
    {
        yield return null;
        Gui.Interactable = true;
        answer();
    }

    Exception LoggedOut()
    {
        return User.LoggedIn() ? null : new Exception("No user is logged in");
    }

    Dictionary<string, object> Data()
    {
        return accounts[sessions[session]].Data;
    }

    User SignIn(string email, string token)
    {
        session = token;
        sessions[token] = email;
        User.Current = new User { Email = email, Nickname = accounts[email].Nickname, SessionToken = token };
        User.Current.SaveLocally();
        return User.Current;
    }

    public void LoginRegister(Action<Exception> callback)
    {
        ClosedLoginRegister = callback;
        LoginRegisterException = null;
        Gui.Cfsm.SetState<IdnetGui.LoginState>();
    }

    // API errors are shown in the window, which stays open for another try.
    public void Login(string email, string password, Action<User, Exception> callback)
    {
        Request(() => {
            Account account;
            if (!accounts.TryGetValue(email, out account) || account.Password != password)
                Gui.ApiException(new Exception("Invalid email or password"));
            else
                callback(SignIn(email, Guid.NewGuid().ToString("N")), null);
        });
    }

    public void Register(string email, string password, string nickname, Action<User, Exception> callback)
    {
        Request(() => {
            if (accounts.ContainsKey(email))
                Gui.ApiException(new Exception("Email has already been taken"));
            else
            {
                accounts[email] = new Account { Password = password, Nickname = nickname };
                callback(SignIn(email, Guid.NewGuid().ToString("N")), null);
            }
        });
    }

    public void CloseLoginRegisterGui()
    {
        Action<Exception> callback = ClosedLoginRegister;
        if (callback == null)
            return;
        ClosedLoginRegister = null;
        if (IsShowingGui())
            Gui.Cfsm.SetState<IdnetGui.ClosingState>();
        callback(LoginRegisterException);
    }

    public void AutoLogin(Action<User, Exception> callback)
    {
        closedAutoLogin = callback;
        Gui.Cfsm.SetState<IdnetGui.AutoLoginState>();
        Request(() => {
            string token = User.Current.SessionToken, email;
            if (sessions.TryGetValue(token, out email))
                Gui.StatusText = "Logged in as " + SignIn(email, token).Nickname;
            else
                Gui.StatusText = "No user is logged in";
            Gui.Cfsm.SetState<IdnetGui.ClosingState>();
        });
    }

    public void CloseAutoLoginGui()
    {
        Action<User, Exception> callback = closedAutoLogin;
        closedAutoLogin = null;
        if (callback != null)
            callback(User.LoggedIn() ? User.Current : null, null);
    }

    public void Logout(Action<Exception> callback)
    {
        Request(() => {
            Exception error = LoggedOut();
            if (error == null)
            {
                sessions.Remove(session);
                session = null;
                User.Current.SessionToken = "";
                User.Current.SaveLocally();
            }
            if (callback != null)
                callback(error);
        });
    }

    public void Profile(Action<Exception> callback)
    {
        if (!User.LoggedIn())
        {
            callback(LoggedOut());
            return;
        }
        closedProfile = callback;
        Gui.Cfsm.SetState<IdnetGui.ProfileState>();
    }

    public void CloseProfileGui()
    {
        Action<Exception> callback = closedProfile;
        closedProfile = null;
        if (callback != null)
            callback(null);
    }

    public void Post(string key, object value, Action<string, Exception> callback)
    {
        Request(() => {
            Exception error = LoggedOut();
            if (error == null)
                Data()[key] = value;
            callback(key, error);
        });
    }

    public void Get<T>(string key, Action<KeyValuePair<string, T>, Exception> callback)
    {
        Request(() => {
            object value = null;
            Exception error = LoggedOut() ?? (Data().TryGetValue(key, out value) ? null : new Exception("No value saved for " + key));
            callback(new KeyValuePair<string, T>(key, error == null ? (T)value : default(T)), error);
        });
    }

    public void DeleteKey(string key, Action<string, Exception> callback)
    {
        Request(() => {
            Exception error = LoggedOut() ?? (Data().Remove(key) ? null : new Exception("No value saved for " + key));
            callback(key, error);
        });
    }

    public void PostHighscore(int score, Action<int, Exception> callback)
    {
        Request(() => {
            Exception error = LoggedOut();
            if (error == null)
                scores.Add(new Highscore { Nickname = User.Current.Nickname, Score = score, UpdatedAtDt = DateTime.Now });
            callback(score, error);
        });
    }

    public void Leaderboard(Action<List<Highscore>, Exception> callback)
    {
        closedLeaderboard = callback;
        Gui.Cfsm.SetState<IdnetGui.LeaderboardState>();
        Request(() => { Highscores = scores.OrderByDescending(h => h.Score).ToList(); });
    }

    public void CloseLeaderboardGui()
    {
        Action<List<Highscore>, Exception> callback = closedLeaderboard;
        closedLeaderboard = null;
        if (callback != null)
            callback(Highscores, null);
    }
}
