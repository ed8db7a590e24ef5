using UnityEngine;

/// <summary>
/// <c>LevelGui</c>
/// Sample a menu control providing a single level button in a level selection menu (SelectLevelMenu).
/// </summary>
public class LevelGui : MenuControl 
{
	[HideInInspector] public int LevelNum;
	
	public bool IsUnlocked { get { return ALRORIOSingleton<P_Levels>.I.IsLevelUnlocked(LevelNum); } }
	
	private string Text;
	
	private GUIStyle StyleLocked;	
	
	private void Awake()
	{
	}
	public void UpdateGui()
	{
	}
	
	//-----------------------------------------------------------------
	public void SetLevelNum()
	{
		LevelNum = int.Parse(name);
		Text = LevelNum.ToString();
		UpdateGui();	
	}
	
    //-----------------------------------------------------------------
    public override void Init()
    {
        base.Init();

        if (ALRORIOSingleton<P_Levels>.I == null) {
            return;
        }
        if (ALRORIOSingleton<P_Levels>.I.GetUnlockedLevelCount() == LevelNum) {
            Style.fontSize = Menu.MenuStyle.LevelButtonTextSize;
            Style.normal.textColor = Menu.MenuStyle.LevelButtonTextColor;
            Style.normal.background = Menu.MenuStyle.LevelButtonNext;
            Style.active.textColor = Menu.MenuStyle.LevelButtonTextColor;
            Style.active.background = Menu.MenuStyle.LevelButtonTap;
        } else {
        	Style.fontSize = Menu.MenuStyle.LevelButtonTextSize;
            Style.normal.textColor = Menu.MenuStyle.LevelButtonTextColor;
            Style.normal.background = Menu.MenuStyle.LevelButton;
            Style.active.textColor = Menu.MenuStyle.LevelButtonTextColor;
            Style.active.background = Menu.MenuStyle.LevelButtonTap;
        }

        StyleLocked = new GUIStyle(Style);
        StyleLocked.normal.background = Menu.MenuStyle.LevelButtonDisabled;
        StyleLocked.active.background = Menu.MenuStyle.LevelButtonDisabled;
    }
	
    //-----------------------------------------------------------------
    public override void Draw()
    {
        OnDraw();
    }

    //-----------------------------------------------------------------
    public virtual void OnDraw()
    {
        #if UNITY_EDITOR
        SetLevelNum();
        #endif

        if (ALRORIOSingleton<P_Levels>.I.GetUnlockedLevelCount() == LevelNum)
        {
            Style.fontSize = Menu.MenuStyle.LevelButtonTextSize;
            Style.normal.textColor = Menu.MenuStyle.LevelButtonTextColor;
            Style.normal.background = Menu.MenuStyle.LevelButtonNext;
            Style.active.textColor = Menu.MenuStyle.LevelButtonTextColor;
            Style.active.background = Menu.MenuStyle.LevelButtonTap;
        }
        else
        {
            Style.fontSize = Menu.MenuStyle.LevelButtonTextSize;
            Style.normal.textColor = Menu.MenuStyle.LevelButtonTextColor;
            Style.normal.background = Menu.MenuStyle.LevelButton;
            Style.active.textColor = Menu.MenuStyle.LevelButtonTextColor;
            Style.active.background = Menu.MenuStyle.LevelButtonTap;
        }

        if (GUI.Button(Position, Text, IsUnlocked? Style:StyleLocked) && !Menu.Loading) {
            SoundManager.Instance.PlayClick();
            OnClick();
        }
    }
	
    //-----------------------------------------------------------------
    public void OnClick()
    {
        if (IsUnlocked) {
            ALRORIOSingleton<P_Levels>.I.CurrentLevelCnt = LevelNum;
            ALRORIOSingleton<P_Levels>.I.UpdateAllLevelGui();
            ALRORIOSingleton<GameManager>.I.StartGame();
        }
    }
}
