using UnityEngine;

public class LevelManager : MonoBehaviour {

	public GameObject failPopUp;
	public GamePlayManager gamePlayManager;

	/// <summary>
	/// Shows the fail popup and the banner and pauses the game; RewardAcclaimed undoes it.
	/// </summary>
	public void levelFailed (GameObject sender) {
		failPopUp.SetActive (true);
		gamePlayManager.gameIsPaued = true;
		AdNetwork.showAdMob ();
	}
}
