/*
 * Counts down a per-level time limit and shows it as text and as a shrinking bar. Start picks the
 * limit from secondsPerLevel by GameManager's level and stores it in PlayerPrefs under "Time".
 * Each Update subtracts the frame time while enabled, reports failure to levelManager once the
 * time reaches zero, and rebuilds the text. Disabling the component stops the count.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Globalization;

public class LevelTime : MonoBehaviour {

	public float levelTime;
	public float levelTimeRemaining;

	private float minutes;
	private float seconds;
	private float hours;


	public Text timeText;
	public Image timeBar;
	public LevelManager levelManager;
	/// <summary>
	/// Entry i is the limit in seconds for level i+1.
	/// </summary>
	public float[] secondsPerLevel = {120, 130, 140, 150, 160, 170, 180, 190, 200, 210, 220};
	public bool timeEnabled = true;
	
	
	void Start () {
		if (timeText == null) {
			timeText = gameObject.GetComponent<Text> ();
		}
		setLevelTime ();
	}



	void OnEnable(){
		timeEnabled = true;
	}
	void OnDisable(){
		timeEnabled = false;
	}


	void Update () {
		if (timeEnabled) {
				levelTimeRemaining -= Time.deltaTime;
		}


		// timeEnabled is cleared before levelFailed is called, so the failure fires once and not
		// on every later frame.
		if (timeEnabled && levelTimeRemaining <= 0) {
			timeEnabled=false;
			levelManager.levelFailed (gameObject);
		}
		calculateTimeValeus ();
		string TimeString = string.Empty;
		// Example with 150 s left: hours of 0.04 is skipped, minutes of 2.5 gives "2:", seconds of
		// 30 gives "30:", and 150 has no fraction, so the text is "2:30:0".
		if (hours > 1) {
			TimeString = TimeString +(int)hours + ":" ;
		}
		if (minutes > 1) {
			TimeString = TimeString+(int)minutes + ":";
		}
		TimeString = TimeString + (int)seconds + ":";
		TimeString += FractionalPart (levelTimeRemaining);

		timeText.text = TimeString;

		ScaleBar ();

	}


	/// <summary>
	/// Returns the digits after the point, rounded to two places, as an integer: 12.57 gives 57,
	/// 12.5 gives 5, and 12 or 0.001 gives 0.
	/// </summary>
	int FractionalPart(double n)
	{
		 
		
		string FractionalString=n.ToString("#.##", CultureInfo.InvariantCulture);

		if (FractionalString.IndexOf(".") < 0) {
			return 0;
		}
		return int.Parse( FractionalString.Substring(FractionalString.IndexOf(".") + 1));
	}

	/// <summary>
	/// Each value is derived from the full remaining time on its own, not from what is left over
	/// after the larger units.
	/// </summary>
	void calculateTimeValeus(){
	
		minutes = levelTimeRemaining/60;
		hours = minutes / 60;
		seconds = levelTimeRemaining % 60;


	}





	void ScaleBar (){
		if (timeBar != null) {
			   Vector3 scale =  timeBar.rectTransform.localScale;
		
			// The bar width is the remaining fraction, so 60 of 120 s gives 0.5.
			scale.x =( levelTimeRemaining / levelTime);
		 
			timeBar.rectTransform.localScale = scale;
		}
	}




	void setLevelTime (){

		int levelCnt = GameManager.instance.Level;
		// Levels past the end of the array keep levelTime's Inspector value.
		if (levelCnt <= secondsPerLevel.Length) {
		 	levelTime = secondsPerLevel [levelCnt-1];	    
		}
		levelTimeRemaining=levelTime;


		PlayerPrefs.SetInt ("Time",(int) levelTime);
	}

}
