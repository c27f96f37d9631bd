/*
 * Pauses and resumes play by freezing Time.timeScale, showing or hiding the pause dialogue,
 * mirroring the state into gamePlayManager.gameIsPaued and notifying the vehicle manager.
 * gamePaused guards against pausing or resuming twice.
 */
using UnityEngine;

public class PauseScipt : MonoBehaviour {
	public GameObject pauseDialouge;
	public GamePlayManager gamePlayManager;
	public VehicalManager vmgr;
    private bool gamePaused;
	 
	void Start () {
	 
	}
	 
	void Update () {
	 
	}

	public void PauseGame (){
		if (!gamePaused) {
			pauseGame();
		}
	}
	public void ResumeGame (){
		if (gamePaused) {
			resumeGame();
		}
	}

	/// <summary>
	/// Toggles on the current state; obj is not used.
	/// </summary>
	public void PauseButtonAction (GameObject obj){
		if (!gamePaused) {
			pauseGame();
		} else {
			resumeGame();
		}
	}

	void pauseGame (){
		gamePlayManager.gameIsPaued = true;
		showPauseDialouge ();
		// A timeScale of 0 makes Time.deltaTime zero, so deltaTime-driven timers such as
		// LevelTime's countdown halt too.
		Time.timeScale = 0;
		gamePaused = true;
		vmgr.PauseCurrentVehical ();
	}
	void resumeGame (){
	    pauseDialouge.SetActive (false);
		Time.timeScale = 1f;
		gamePaused = false;
		gamePlayManager.gameIsPaued = false;
		vmgr.resumeCurrentVehical ();
	}
	void showPauseDialouge (){
		pauseDialouge.SetActive (true);
	}
	void OnDisable (){
	 
	}
}
