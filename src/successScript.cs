/*
 * Level-complete screen. Enabling it calls the vehicle manager's pause, shows a Unity Ads
 * advertisement when one is ready and asks AdNetwork for an AdMob ad. nextLevel advances the
 * stored level number without loading a scene.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class successScript : MonoBehaviour {
	
	public VehicalManager vmgr;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable () {
		vmgr.PauseCurrentVehical ();
		if(Advertisement.IsReady ())
			Advertisement.Show ();
		AdNetwork.showAdMob ();
	}
	// Update is called once per frame
	void Update () {
	
	}
	
	public void nextLevel (GameObject sender) {
		// Reads GameConstants.keyForLevel, which is 0 if unset, and adds one. A stored 10 gives
		// 11, which wraps to 1.
		int levelNumber = PlayerPrefs.GetInt (GameConstants.keyForLevel) + 1;
		if (levelNumber > 10)// atmost10 Levels Are  present
		{
			levelNumber = 1;
		}
		PlayerPrefs.SetInt (GameConstants.keyForLevel, levelNumber);
		PlayerPrefs.Save ();


		// LevelCount is set only for levels 2 to 10; after wrapping to 1 it keeps its previous
		// value.
		if (levelNumber == 2) { GameConstants.LevelCount = 2;}
		
		if (levelNumber == 3) { GameConstants.LevelCount = 3;}
		
		if (levelNumber == 4) { GameConstants.LevelCount = 4;}
		
		if (levelNumber == 5) { GameConstants.LevelCount = 5;}
		
		if (levelNumber == 6) { GameConstants.LevelCount = 6;}
		
		if (levelNumber == 7) { GameConstants.LevelCount = 7;}
		
		if (levelNumber == 8) { GameConstants.LevelCount = 8;}
		
		if (levelNumber == 9) { GameConstants.LevelCount = 9;}

		if (levelNumber == 10) { GameConstants.LevelCount = 10;}
		
	}
	
	/// <summary>
	/// Loads the scene at build index 0; sender is not used.
	/// </summary>
	void backAction (GameObject sender){
		Application.LoadLevel (0);
	}
}
