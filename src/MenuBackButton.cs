/*
 * Goes back in priority order: first through an exit button found on the parent or its children,
 * then through an options screen on the parent, and otherwise by opening Main.
 */
using UnityEngine;

public class MenuBackButton : MenuButton 
{
    public override void OnClick()
	{
        if(transform.parent.GetComponentInChildren<MenuExitButton>() != null)
        {
        
            transform.parent.GetComponentInChildren<MenuExitButton>().ReturnMenu();
        
        }
        else if (transform.parent.GetComponent<OptionsScreen>() != null) {
          
            transform.parent.GetComponent<OptionsScreen>().ReturnMenu();
        }
        else
        {
       
            this.Menu.Activate( "Main" );
        }
	}
 
}
