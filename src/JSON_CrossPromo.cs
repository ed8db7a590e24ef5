/*
 * Shows a cross-promotion banner fetched from a web API. Start requests "getbanner" with apiKey
 * and appID, reads item_image and item_link from the JSON, and downloads the image. On success,
 * that image and link replace BackgroundTemp and Link. Draw draws BackgroundTemp as a label-styled
 * button, and a click sends a "postback" request and opens Link. Until then the inspector texture
 * and Link are used. Without a texture, Draw logs an error and draws nothing.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class JSON_CrossPromo : MenuTexture {
	//Change this to whatever you need to test it..
	public string apiURL;
	private string promo_image;
	private string promo_url;
	public string Link;
	public Texture2D BackgroundTemp;
	public string apiKey;
	public int appID;

	public void OnClick() {
		WWW www1_clicked = new WWW (apiURL + "?action=postback&api_key=" + apiKey + "&app_id=" + appID);
		StartCoroutine (WaitForRequest (www1_clicked));
		// The URL opens at once, without waiting for the postback to finish.
		Application.OpenURL (Link);
	}
	IEnumerator Start() {
		WWW www = new WWW(apiURL + "?action=getbanner&api_key=" + apiKey + "&app_id=" +appID);
		yield return www;
		// A null error means the request succeeded.
		if(www.error == null) {//No errors so process the feed
			Debug.Log("Loaded following JSON string: " + www.text); 
			JsonData jsonPromos = JsonMapper.ToObject(www.text);
			promo_image = jsonPromos["item_image"].ToString(); 
			promo_url = jsonPromos["item_link"].ToString();
			//Now downlod the image.
			WWW wwwImage = new WWW(promo_image);
			yield return wwwImage;
			if(wwwImage.error == null) {
				BackgroundTemp= wwwImage.texture;
				// The feed link replaces the inspector Link only after the image download succeeds.
				ProcessPromos(www.text, BackgroundTemp);
			} else {
				Debug.Log("ERROR: " + wwwImage.error);
			}
		} else {
			Debug.Log("ERROR: " + www.error);
		}     
	}
	/// <summary>
	/// The postback result is only logged; nothing else depends on it.
	/// </summary>
	IEnumerator WaitForRequest(WWW wwwApi) {
		yield return wwwApi;
		if (wwwApi.error == null) {
			Debug.Log("WWW Ok!: " + apiURL);
		} else {
			Debug.Log("WWW Error: " + apiURL);
		}    
	}

	public override void Draw ()
	{
		if (!BackgroundTemp) {
			Debug.LogError("Assign a texture in inspector for JSON_CrossPromo");
			return;
		}
		// The "label" style draws the texture without a button frame while still reporting clicks.
		if (GUI.Button (Position,BackgroundTemp, "label")) {
			OnClick ();
		}
	}
	
	void ProcessPromos(string jsonString, Texture2D Background) {
		Debug.Log("Decoded following JSON string: " + promo_image);
		Debug.Log("Decoded following JSON string: " + promo_url);
		BackgroundTemp = Background;
		Link = promo_url;
	}
    }
