using UnityEngine;
using System.Collections;

/// <summary>
/// This script acts as the controller for the vehicle selection screen and contains all basic functions to move the camera around and to select which vehicle is chosen
/// </summary>
public class VehicleSelection : ALRORIOSingleton<VehicleSelection> {
	[Tooltip ("If disabled the menu Item is also automatically hidden")]
	public bool Disabled;

    //This is the camera used for the vehicle selection
    [Tooltip("This is the camera used for the vehicle selection")]
    public GameObject vehicleSelectionCam;
    [Tooltip("this is the index of the current camera position within the Cam Positions array ALWAYS needs to be 0")]
	public int currentVehicleIndex;

    //This is the next vehicle index always need to be set to 1 more than current vehicle cam
    [Tooltip("This is the next vehicle index always need to be set to 1 more than current vehicle cam")]
    int nextVehicleIndex = 1;

    //This is the camera movement speed. set it to something smooth. I set it to about 0.45 for my game
    [Tooltip("The speed from 0-1 we want the camera to move")]
    public float camMoveSpeed;

    //this is an array of gameobjects that has the camera position. they just need to be empty gameobjects
    [Tooltip("The positions of each camera, just use empty game objects ")]
    public Transform[] camPositions;

    //This is the players vehicles.
    [Tooltip("This is the vehicles you will put in there, make sure that each vehicle is a duplicate of the main vehicle, Rename it and save it as a seperate prefab, but also make sure that the vehicles in here are the ACTUAL vehicles the player will use")]
    public GameObject[] PlayableVehicles;

    //This is the selected vehicle.
    [Tooltip("This is the currently selected vehicle")]
    public GameObject SelectedVehicle;

	[Tooltip ("The GUI elements to hide")]
	public GameObject[] GuiButtons;

    //This is just a check to see if the camera is moving currently that way it stops people from clicking more than once which can cause bugs sometimes
    bool moving = false;
	
	public void ShowVehicleSelection() {
		P_Levels.I.mainCamera.SetActive (false);
		P_Levels.I.vehicleSelectionCamera.SetActive (true);
        Menu.Instance.Activate("VehicleSelection");
        // SelectedVehicle must have a Player component.
        VehicleSelection.I.SelectedVehicle.transform.position = VehicleSelection.I.SelectedVehicle.GetComponent<Player> ().startingPos;			//Reset position of vehicle
		VehicleSelection.I.SelectedVehicle.transform.rotation = VehicleSelection.I.SelectedVehicle.GetComponent<Player> ().startingRot;			//Reset rotation of vehicle
		// Starting at the last position with next set to 0 makes the camera travel from the last
		// position to the first. The switch inside MoveObject then leaves current at 0 and next at
		// 1.
		currentVehicleIndex = camPositions.Length-1;															//set the current vehicle as the last index of the cam array to start with
		nextVehicleIndex =0;																					//The next vehicle is now the first one.
        SelectNextVehicle (); 																					//Select the next vehicle
	}
    // Use this for initialization
    public void Start()
    {
        SelectVehicle();														//Select the first vehicle in the Playable vehicles array
		// Disabled only hides GuiButtons; the first vehicle is still selected above.
		if (Disabled) {
			for(int i=0;i<GuiButtons.Length;i++){
				GuiButtons[i].SetActive(false);
			}
		}
    }

    /// <summary>
    /// This function is used to actually set which vehicle is active as well as call the ReferenceManager class to make sure references are correct
    /// </summary>
    public void SelectVehicle()
    {
        // currentVehicleIndex indexes both camPositions and PlayableVehicles. The two arrays must
        // be in the same order, and PlayableVehicles must be at least as long.
        SelectedVehicle = PlayableVehicles[currentVehicleIndex]; 				//set the selected vehicle to the current one which is based on the camera position
		ReferenceManager.I.RefreshRefrences (); 								//Refresh references
    }

	public void PlaceVehicleAtStartingPosition(){
		SelectedVehicle.transform.position = P_Levels.I.startingPosition.position;
		SelectedVehicle.transform.rotation = P_Levels.I.startingPosition.localRotation;	
	}

	/// <summary>
	///This function is used to move an object between two positions
	/// </summary>
	/// <returns>The object.</returns>
	/// <param name="thisTransform">This transform.</param>
	/// <param name="startPos">Start position.</param>
	/// <param name="endPos">End position.</param>
	/// <param name="time">Time.</param>
	IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
			// Indices advance before the camera moves, so during the move currentVehicleIndex
			// already names the destination. The start and end positions were captured as
			// arguments and do not change.
			moving = true;
			SwitchToNextVehicle(); //Switch to the next vehicle
			float i = 0.0f;
			// time is the move's duration in seconds. For example, 0.45 gives a rate of about 2.22
			// per second, so the move ends after about 0.45 s.
			float rate = 1.0f / time; //work out the rate at which the object should move based on the time provided
			while (i < 1.0f) //while the loop isnt complete
			{
				i += Time.deltaTime * rate; //increment based on rate and time
				// Lerp clamps i to 1, so the last step lands exactly on endPos even when i
				// overshoots.
				thisTransform.position = Vector3.Lerp(startPos, endPos, i); //move the camera
				// One step per frame.
				yield return new WaitForEndOfFrame();
			}
			moving = false;
	}

	/// <summary>
	/// This function is used to start the movement process to make the camera move to the next vehicle
	/// </summary>
	public void SelectNextVehicle() {
		// A call while the camera is still moving is ignored.
		if (moving) return;
		StartCoroutine(MoveObject(vehicleSelectionCam.transform, camPositions[currentVehicleIndex].position, camPositions[nextVehicleIndex].position, camMoveSpeed));  //Start coroutine to start moving the camera
	}

    /// <summary>
    /// This function is used to get the game ready for the next vehicle
    /// </summary>
	void SwitchToNextVehicle() {
		// Wraps around. With three positions, next goes 1, 2, 0 and current goes 0, 1, 2, 0. Using
		// >= also resets any out-of-range value to 0.
		if (nextVehicleIndex >= camPositions.Length - 1) { 			//if the next veicle is greater than or equal to the last index then
		    nextVehicleIndex = 0;									//This will let the game know that the next vehicle is the first one on the list
		} else {
		    nextVehicleIndex = nextVehicleIndex + 1;                //Increment by 1
		}

		if (currentVehicleIndex >= camPositions.Length - 1) {		//if the current veicle is greater than or equal to the last index then
		    currentVehicleIndex = 0;								//This will let the game know that the current vehicle is the first vehicle i index 0 position in the pc array.
		} else {
		    currentVehicleIndex = currentVehicleIndex + 1;          //Increment by 1
		}
	}
}
