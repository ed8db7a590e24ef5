/*
 * Holds only empty Start and Update methods, so it does nothing each frame.
 */
using UnityEngine;


public class PushNotificationManager : MonoBehaviour {
	

	void Start () {
		
	}
	
	void Update () {
		
	}
}
