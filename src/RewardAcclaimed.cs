/*
 * When a rewarded video completes, hides the fail popup, unpauses play, resets each listed Health
 * and hides AdMob.
 */
using UnityEngine;

public class RewardAcclaimed : MonoBehaviour
{

	public RewardedVideoScript _RewardedVideoScript;
	public GameObject _FailPopUp;
	public GamePlayManager _gpManager;
	public Health[] _healthScipts;

	void OnEnable()
	{

		// Subscribed only while enabled; OnDisable removes it, so a disabled object gets no
		// reward.
		_RewardedVideoScript.RewardedVideoCompleted += GiveReward;
	}

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	private void GiveReward()
	{

		_FailPopUp.SetActive (false);
		_gpManager.gameIsPaued = false;
		foreach (Health H in _healthScipts) {
			H.ResetHealth ();
		}
		AdNetwork.hideAdmob ();
	}


	void OnDisable()
	{

		_RewardedVideoScript.RewardedVideoCompleted -= GiveReward;
	}
}
