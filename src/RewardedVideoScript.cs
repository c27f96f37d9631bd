using UnityEngine;
using UnityEngine.Advertisements;

public class RewardedVideoScript : MonoBehaviour {

	public event System.Action RewardedVideoCompleted;

	/// <summary>
	/// The fail popup's button. Only a video watched to the end raises RewardedVideoCompleted.
	/// </summary>
	public void ShowRewardedVideo () {
		if (Advertisement.IsReady ("rewardedVideo")) {
			ShowOptions options = new ShowOptions ();
			options.resultCallback = HandleShowResult;
			Advertisement.Show ("rewardedVideo", options);
		}
	}

	void HandleShowResult (ShowResult result) {
		if (result == ShowResult.Finished && RewardedVideoCompleted != null) {
			RewardedVideoCompleted ();
		}
	}
}
