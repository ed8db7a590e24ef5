using UnityEngine;

public class MenuExitButton : MenuButton
{
	bool wasInGame = false;
	
	[HideInInspector]
	string backMenu = "Main";

    /// <summary>
    /// While another screen shows, keeps its name and whether a round runs, for ReturnMenu.
    /// </summary>
    void Update()
	{
        MenuScreen active = this.Menu.ActiveMenuScreen;
        if (active == null || active.transform == transform.parent)
            return;

        backMenu = active.name;
        if (ALRORIOSingleton<GameManager>.I != null)
            wasInGame = ALRORIOSingleton<GameManager>.I.inGame;
    }
    
	public override void OnClick()
	{
        // Analytics get the quit event before Application.Quit, which has no effect in the editor
        // and in web builds.
        ALRORIOSingleton<AnalyticsManager>.I.OnApplicationQuit();
        Application.Quit();
	}
	
	/// <summary>
	/// Returns to the screen shown before the exit screen and restores whether a round ran.
	/// </summary>
	public void ReturnMenu()
	{
		this.Menu.Activate( backMenu );

		if (ALRORIOSingleton<GameManager>.I!=null)
			ALRORIOSingleton<GameManager>.I.inGame = wasInGame;
	}


}
