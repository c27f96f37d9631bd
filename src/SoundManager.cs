/*
 * Holds one persistent sound-on setting, shared through a lazily created singleton and stored in
 * PlayerPrefs under GameConstants.keyForSoundSetting as 1 or 0.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	
	
	static SoundManager _instance;
	
	AudioSource[] sources;

	AudioListener[] audioListner;

	bool IsSoundOn=true;
	
	/// <summary>
	/// Reports whether a singleton exists without creating one, unlike instance.
	/// </summary>
	public static bool isActive {
		get {
			return _instance != null;	
		}
	}
	
	/// <summary>
	/// Uses a scene instance if one exists. Otherwise it creates a GameObject that survives scene
	/// loads and loads the stored setting into it, defaulting to on when nothing was saved.
	/// </summary>
	public static SoundManager instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(SoundManager)) as SoundManager;
				
				if (_instance == null) {
					GameObject gameObject = new GameObject ("_soundmanager");
					DontDestroyOnLoad (gameObject);
					
					_instance = gameObject.AddComponent<SoundManager> ();
					_instance.InitSoundManager();
				} 
			}
			return _instance;
		}
	}
	
	
	/// <summary>
	/// The first instance to wake becomes the singleton and persists across scenes. Any later
	/// instance destroys its own GameObject, so reloading a scene doesn't leave duplicates.
	/// </summary>
	void Awake (){
		 
		if (_instance == null) {
			_instance = this;
			DontDestroyOnLoad (this);
		} else if (this != _instance) {
			 
			Destroy (gameObject);
		}
	}


	void InitSoundManager()
	{
		int isSound= PlayerPrefs.GetInt (GameConstants.keyForSoundSetting,1);
		if (isSound == 1) {
			IsSoundOn=true;
		}
		else
		{
			IsSoundOn=false;
		}
	}

	public bool SoundIsOn
	{
		get{return IsSoundOn;}
		// The setter writes 1 or 0 and saves at once, so the choice survives a restart.
		set{IsSoundOn=value;



			if(value)
			{
				PlayerPrefs.SetInt (GameConstants.keyForSoundSetting, 1);
			}
			else
			{
				PlayerPrefs.SetInt (GameConstants.keyForSoundSetting, 0);
			}
			PlayerPrefs.Save();
			TrunOffAllSources();
			
		}

	}
 

	void TrunOffAllSources()
	{
	}





	
}
