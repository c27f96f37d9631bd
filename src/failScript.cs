using UnityEngine;

public class failScript : MonoBehaviour {
	
	public VehicalManager vmgr;
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Shown on failure, and stops the current vehicle.
	/// </summary>
	void OnEnable ()  {
		vmgr.PauseCurrentVehical ();
	}
	// Update is called once per frame
	void Update () {
	
	}
	
	void restartAction (GameObject sender)
	{
		// Scenes are loaded by build index, so these depend on build order.
		Application.LoadLevel (2);
	}
	
	void backAction (GameObject sender){
		Application.LoadLevel (1);
	}
}
