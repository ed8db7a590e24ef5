/*
 * Polls the streaming progress of SceneToLoad each GUI pass. Once Load has been called, it shows a
 * centred percentage until the download completes, then loads the scene once. Awake keeps the
 * first instance and destroys later duplicates.
 */
using UnityEngine;

public class MenuLoading : MonoBehaviour  
{
	public static MenuLoading Instance;
	public string SceneToLoad;

	public Rect Rect;
	public GUIStyle Style;
	
	bool downloaded;
	
	bool ShowLoad;


	
	void Awake()
	{
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
	}

	void OnGUI()
	{
		if(!downloaded )
		{
			// The 0–1 fraction is scaled to a percentage, so 0.4 shows "Downloading: 40%".
			float downloadProgress = Application.GetStreamProgressForLevel(SceneToLoad) * 100;
			
			if (downloadProgress < 100)
			{	
				if(ShowLoad)
				{
					Menu.SetMatrix( MenuAlignment.MiddleCenter );
					GUI.Label(Rect ,"Downloading: " + downloadProgress.ToString("#00")+"%",Style); 
				}
				return;
			}
			else
			{
				if(ShowLoad==true)
				{
					// Set before loading, so later GUI passes skip all work and the load is not
					// repeated.
					downloaded = true;
					Application.LoadLevel(SceneToLoad);
				}
				else
				{
					return;
				}
			}
			
		}
	}
	
	public void Load ()
	{
		ShowLoad = true;
		Menu.Instance.DeactivateAll();
	}	
}
