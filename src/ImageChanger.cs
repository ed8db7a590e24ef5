/*
 * Every changePeriod seconds, advances to the next texture in the array and applies it as normal
 * and tapped background to each MoreGamesImageMenu under the menu, then re-initialises them.
 */
using UnityEngine;


//logo image changer

public class ImageChanger : MonoBehaviour
{
    private float nextActionTime;
    public Texture2D[] textures;
    public string folder = "Graphics/MoreGames";
    public float changePeriod = 5;
    
    private int current = -1;
    
    void Update()
    {
        if (Time.time > nextActionTime ) {
            nextActionTime += changePeriod;
            // Starting from -1, the first change shows index 0; after the last index it wraps back
            // to 0.
            if(++current >= textures.Length)
                current = 0;
            MoreGamesImageMenu[] m = Menu.Instance.gameObject.GetComponentsInChildren<MoreGamesImageMenu>();
            foreach(MoreGamesImageMenu menu in m){
                menu.Background = textures[current];
                menu.BackgroundTap = menu.Background;
                menu.Init();
            }
        }
    }
}
