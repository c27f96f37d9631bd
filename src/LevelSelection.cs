/*
 * Drives a level-picker screen whose level number lives in GameManager.instance.Level. Enabling
 * the screen resets the level to 1, and the next and previous buttons step it through GameManager.
 * Every change ends in updateScene, which swaps the preview sprites and shows either the locked
 * overlay or the start prompt and objective. It then refreshes the objective text, which also sets
 * GameConstants.LevelCount.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {



	public Image levelImage;
	public Image levelTextImage;
	public Image lockedTextImage;
	public Image lockedImage;

	public Sprite[] levelImages;
	public Sprite[] levelTextImages;
	public GameObject tapToStart;
	public Text objectiveText;

	/// <summary>
	/// Runs each time the component is enabled, so reopening the screen always starts back at level
	/// 1 rather than the last level viewed.
	/// </summary>
	void OnEnable ()
	{
		resetLevels ();
	}


	void resetLevels (){
		
		GameManager.instance.Level = 1;
		updateScene ();
	}

	/// <summary>
	/// GameManager decides how far the level moves and where it stops; this method and
	/// PreviousLevel only redraw afterwards.
	/// </summary>
	public void NextLevel ()
	{
		GameManager.instance.NextLevel ();
		updateScene ();
	}


	public void PreviousLevel ()
	{
		GameManager.instance.PreviousLevel ();
		updateScene ();
	}


	void updateScene ()
	{
		Debug.Log ("<color=red>" + GameManager.instance.Level + "</color>" + "--" + "<color=blue>" + GameManager.instance.UnlockedLevel + "</color>");

		// Levels are 1-based and the sprite arrays are 0-based, so level 3 shows levelImages[2].
		int levelIndex = GameManager.instance.Level - 1;

		// A level past the end of levelImages keeps whatever sprite was shown before.
		if (levelImages.Length > levelIndex) {
			levelImage.sprite = levelImages [levelIndex];
		}

		if (levelTextImage != null && levelTextImages [levelIndex]!=null) {
			levelTextImage.sprite = levelTextImages [levelIndex];
		}

		// The two states mirror each other: either the two lock images show and the start prompt
		// and objective hide, or the reverse. tapToStart and objectiveText are optional.
		if (GameManager.instance.isCurrenLevelLocked ()) {
			lockedImage.gameObject.SetActive (true);
			lockedTextImage.gameObject.SetActive (true);

			if (tapToStart != null) {
				tapToStart.SetActive (false);
			}
			if (objectiveText != null) {
				objectiveText.gameObject.SetActive (false);
			}
		} else {
			lockedImage.gameObject.SetActive (false);
			lockedTextImage.gameObject.SetActive (false);

			if (tapToStart != null) {
				tapToStart.SetActive (true);
			}
			if (objectiveText != null) {
				objectiveText.gameObject.SetActive (true);
			}
		}
		// Runs after the visibility switch in both states, so LevelCount follows the viewed level
		// even when that level is locked.
		UpdateObjectiveText ();
	}




	/// <summary>
	/// For levels 1 to 10, this makes LevelCount equal to Level. Any other level leaves both the
	/// text and LevelCount unchanged, as does an unassigned objective text.
	/// </summary>
	void UpdateObjectiveText(){
		if (objectiveText == null) {
			return;
		}
		switch (GameManager.instance.Level) {
		case 1:	
			objectiveText.text = "Reach to the destination";
			GameConstants.LevelCount = 1;
			break;
		case 2:
			objectiveText.text = "Reach to the destination";
			GameConstants.LevelCount = 2;
			break;

		case 3:
			objectiveText.text = "Reach to the destination";
			GameConstants.LevelCount = 3;
			break;
		case 4:
			objectiveText.text = "Reach to the destination";
			GameConstants.LevelCount = 4;
			break;

		case 5:
			objectiveText.text = "Reach to the destination";
			GameConstants.LevelCount = 5;
			break;
		case 6:
			objectiveText.text = "Reach to the destination";
			GameConstants.LevelCount = 6;
			break;

		case 7:
			objectiveText.text = "Reach to the destination";
			GameConstants.LevelCount = 7;

			break;
		case 8:
			objectiveText.text = "Reach to the destination";
			GameConstants.LevelCount = 8;
			break;

		case 9:
			objectiveText.text = "Reach to the destination";
			GameConstants.LevelCount = 9;
			break;

		case 10:
			objectiveText.text = "Reach to the destination";
			GameConstants.LevelCount = 10;
			break;


		default:
			break;

		}
	}



	/// <summary>
	/// Loads by build index, so the gameplay scene must sit at index 2 in the build settings.
	/// </summary>
	public void PlayGame (){
		Application.LoadLevel (2);
	}


}
