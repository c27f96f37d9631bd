using UnityEngine;

/// <summary>
/// One persistent instance for the level picker: the selected level and the unlocked one.
/// </summary>
public class GameManager : MonoBehaviour {

	static GameManager _instance;

	public static GameManager instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(GameManager)) as GameManager;

				if (_instance == null) {
					GameObject gameObject = new GameObject ("_gamemanager");
					DontDestroyOnLoad (gameObject);

					_instance = gameObject.AddComponent<GameManager> ();
				}
			}
			return _instance;
		}
	}

	/// <summary>
	/// Level 1 is unlocked from the first use, so the first win unlocks level 2.
	/// </summary>
	void Awake () {
		if (!PlayerPrefs.HasKey (GameConstants.keyForLevel)) {
			PlayerPrefs.SetInt (GameConstants.keyForLevel, 1);
			PlayerPrefs.Save ();
		}
	}

	/// <summary>
	/// The same value as GameConstants.LevelCount.
	/// </summary>
	public int Level {
		get { return GameConstants.LevelCount; }
		set { GameConstants.LevelCount = value; }
	}

	public int UnlockedLevel {
		get { return PlayerPrefs.GetInt (GameConstants.keyForLevel); }
	}

	public void NextLevel () {
		if (Level < 10) {
			Level++;
		}
	}

	public void PreviousLevel () {
		if (Level > 1) {
			Level--;
		}
	}

	public bool isCurrenLevelLocked () {
		return Level > UnlockedLevel;
	}
}
