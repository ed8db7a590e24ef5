using UnityEngine;

public class MenuExitButton : MenuButton
{
	bool wasInGame = false;
	
	[HideInInspector]
	string backMenu = "Main";

    void Update()
	{
        
    }
    
	public override void OnClick()
	{
        // Analytics get the quit event before Application.Quit, which has no effect in the editor
        // and in web builds.
        ALRORIOSingleton<AnalyticsManager>.I.OnApplicationQuit();
        Application.Quit();
	}
	
	/// <summary>
	/// Returns to backMenu and restores the inGame flag; wasInGame is only ever false here, so this
	/// leaves the game out of play.
	/// </summary>
	public void ReturnMenu()
	{
		this.Menu.Activate( backMenu );

		if (ALRORIOSingleton<GameManager>.I!=null)
			ALRORIOSingleton<GameManager>.I.inGame = wasInGame;
	}


}
