/*
 * Counts rings passed. Leaving a trigger tagged "Ring" hides that ring, adds a point, updates both
 * score labels and brings the ring back after Timer seconds. The high score is kept in PlayerPrefs
 * under "HighScore" and is raised whenever the running score beats it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Score : MonoBehaviour {

	GameObject ring;

	public Text scoreText;
	public Text highScoreText;
	public Text scoreTextGO;
	public Text highScoreTextGO;

	float Timer=15f;

	string scoreString = string.Empty;
	string highScoreString=string.Empty;

	/// <summary>
	/// Static, so the score carries across scene loads; nothing in this class resets it.
	/// </summary>
	public static int yourScore;
	public static int highScore;

	void Start () {

		// Seeds the key with 0 on first run, so later reads and comparisons have a value.
		if (!PlayerPrefs.HasKey ("HighScore")) {
			PlayerPrefs.SetInt ("HighScore", 0);
		}
		highScore = PlayerPrefs.GetInt ("HighScore");
		highScoreString = highScore.ToString ();
		highScoreText.text = highScoreString;
		 
		highScoreTextGO.text = highScoreString;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerExit(Collider C)
	{
		if (C.gameObject.tag == "Ring")
		{
			 
			ring = C.gameObject;

			ring.SetActive(false);
			yourScore ++;
			scoreString = yourScore.ToString ();
			scoreText.text = scoreString;
			scoreTextGO.text = scoreString;
            // WaitForSeconds runs on scaled time, so while timeScale is 0 the ring stays hidden.
            StartCoroutine(ActiveTrueAfterDelay(Timer, ring));


			// Compares against the stored value. When it is not beaten, highScore keeps its loaded
			// value and the labels are rewritten unchanged.
			if (yourScore > PlayerPrefs.GetInt ("HighScore")) {
				highScore = yourScore;
				PlayerPrefs.SetInt ("HighScore", highScore);
				PlayerPrefs.Save ();
			}
			highScoreString = highScore.ToString ();
			highScoreText.text = highScoreString;
			highScoreTextGO.text = highScoreString;
 
		}
	}

	IEnumerator ActiveTrueAfterDelay(float delay, GameObject ringToRestore)
	{
		yield return  new WaitForSeconds(delay);
		Debug.Log("ActiveFalse");
		ringToRestore.SetActive(true);
	}
}
