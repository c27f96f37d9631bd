/*
 * Manages a set of Vehicle components, of which one is meant to be driven. Activating a vehicle
 * first deactivates every vehicle, then switches the chosen one on and points the minimap and
 * compass at it. Start switches them all off.
 */
using UnityEngine;

public class VehicalManager : MonoBehaviour {
	public bl_MiniMap _bl_minimap;
	public bl_MMCompass _bl_mmcompass;
	public Vehicle[] vehicals;
	public Vehicle currentVehical;
	private bool m_activate;
	/// <summary>
	/// Setting either value reactivates currentVehical if it is assigned; the flag itself isn't
	/// read anywhere in this class.
	/// </summary>
	public bool Activate
	{
		get {return m_activate;}
		set {
			m_activate=value;
			if(currentVehical){
			ActivateVehicle(currentVehical);
			}
		}
	}

	// Use this for initialization
	void Start () {
			DeativateAllVehicles ();
			 
		}
		
		 
		// Update is called once per frame
		void Update () {
	
	}
	public void PauseCurrentVehical (){
	 
	}
	public void resumeCurrentVehical (){
	}
	public void DeativateAllVehicles (){
		foreach (Vehicle vhcl in vehicals) {
			vhcl.VehicleActive =false;
		}
	}

	/// <summary>
	/// vehicleIndex must lie within vehicals. This overload doesn't retarget the minimap or the
	/// compass.
	/// </summary>
	public void ActivateVehicle (int vehicleIndex ){
	    DeativateAllVehicles ();
		vehicals [vehicleIndex].VehicleActive = true;
	}

	/// <summary>
	/// Acts only when vhcl is an element of vehicals; any other vehicle is ignored and the current
	/// state is left alone.
	/// </summary>
	public void ActivateVehicle (Vehicle vhcl){
		Debug.Log ("Activating Vehicle Named:" + vhcl.name);
		foreach (Vehicle vh in vehicals) {
			if (vh.Equals(vhcl)) {
				
				DeativateAllVehicles();
				vhcl.VehicleActive=true;
				_bl_minimap.m_Target = vhcl.VehicleObject;
				_bl_mmcompass.Target = vhcl.VehicleObject.transform;
				break;
			}
		}

	}








}
