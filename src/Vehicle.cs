/*
 * Switches one drivable vehicle between driven and parked. Setting VehicleActive runs the matching
 * routine every time, even when the value doesn't change. The routine turns the controls, cameras
 * and driver objects on or off and sets the control flags on whichever of RCCCarControllerV2,
 * VehicleControl and CarHit are on VehicleObject. It then applies the two Inspector lists for that
 * state.
 */
using UnityEngine;

public class Vehicle : MonoBehaviour {


	/// <summary>
	/// Serialized, so the current state shows and can be set in the Inspector; changing it there
	/// does not run either routine.
	/// </summary>
	[SerializeField]
	private bool isActive;

	public GameObject VehicleObject;
	public GameObject VehicleControls;
	public GameObject VehicleCameras;
	public Transform PlayerLandingPoint;
	public GameObject DriverCharacter;

	public GameObject[] 	enableOnActive;
	public GameObject[] 	disableOnActive;
	public GameObject[] 	enableOnDeactive;
	public GameObject[] 	disableOnDeactive;

	
	// Use this for initialization
	void Start () {
	
	}
	public bool VehicleActive{ get {return isActive;} 
		set	{
				isActive=value;
				if(isActive){
					activateVehicle();
				}
				else{
					deactivateVehicle();
				}
		}
	}


	void activateVehicle (){
			if (VehicleControls != null) {
				VehicleControls.SetActive (true);
			}

			if (VehicleCameras != null) {
				VehicleCameras.SetActive (true);
			}

			if (DriverCharacter != null) {
				DriverCharacter.SetActive (true);
			}
 

 
			// VehicleObject must be assigned, because unlike the three objects above it is used
			// without a null check. Each of the three components is optional and is only touched
			// if present.
			if(VehicleObject.GetComponent<RCCCarControllerV2>())
			{
			VehicleObject.GetComponent<RCCCarControllerV2>().canControl=true;	
			}

			if(VehicleObject.GetComponent<VehicleControl>()){
			 VehicleObject.GetComponent<VehicleControl>().activeControl=true;
			}

			if(VehicleObject.GetComponent<CarHit>()){
			 VehicleObject.GetComponent<CarHit>().enabled=true;
			}
		
		foreach (GameObject go in enableOnActive)
				{
					go.SetActive(true);
				}
		
		// Runs after the enable list, so an object placed in both lists ends up inactive;
		// deactivation follows the same order with its own pair.
		foreach (GameObject go in disableOnActive)
		{
			go.SetActive(false);
		}

		isActive=true;
	}






	void deactivateVehicle ()
	{
		if (VehicleControls != null) {
			VehicleControls.SetActive (false);
		}
		
		if (VehicleCameras != null) {
			VehicleCameras.SetActive (false);
		}
		
		if (DriverCharacter != null) {
			DriverCharacter.SetActive (false);
		}

		if(VehicleObject.GetComponent<RCCCarControllerV2>())
		{
			VehicleObject.GetComponent<RCCCarControllerV2>().canControl=false;	
		}

		if (VehicleObject.GetComponent<VehicleControl> ()) {
						VehicleObject.GetComponent<VehicleControl> ().activeControl = false;
		}
						if (VehicleObject.GetComponent<CarHit> ()) {
					VehicleObject.GetComponent<CarHit> ().enabled = false;
				}
	 

		foreach (GameObject go in enableOnDeactive)
		{
			go.SetActive(true);
		}
		foreach (GameObject go in disableOnDeactive)
		{
			go.SetActive(false);
		}


		isActive=false;
	}
}
