using UnityEngine;

public class ReferenceManager : ALRORIOSingleton<ReferenceManager>
{
	public ScoreSystem scoreSystem;

	/// <summary>
	/// Points the references at the selected vehicle.
	/// </summary>
	public void RefreshRefrences()
	{
		scoreSystem = VehicleSelection.I.SelectedVehicle.GetComponent<ScoreSystem>();
	}
}
