/*
 * A set of parameterised actions for UI buttons to call: showing or hiding a given GameObject with
 * a log line, opening store, social or arbitrary links, loading scenes by build index or name, and
 * quitting. It keeps no state.
 */
using UnityEngine;

public class UIHelper : MonoBehaviour {
	public void setObjectActive(GameObject objectToBeActivated)	{
		Debug.Log("Activating GameObject: " + objectToBeActivated.name);
		objectToBeActivated.SetActive(true);
	}

	public void setActiveObjectFalse(GameObject objectToBeDeActivated) {


		Debug.Log("DeActivating GameObject: " + objectToBeDeActivated.name);
		objectToBeDeActivated.SetActive(false);

	}

	/// <summary>
	/// The link comes from AdNetwork rather than being fixed here.
	/// </summary>
	public void RateUs(){
		Application.OpenURL (AdNetwork.rateUsLink());
	}

	public void GooglePlus(){
		Application.OpenURL ( "https://plus.google.com/000000000000000000000");
	}
	
	public void FaceBook(){
		Application.OpenURL ( "https://www.facebook.com/sample.studio.page");
	}
	
	public void Twitter(){
		Application.OpenURL ( "https://twitter.com/samplestudio");
	}
	
	public void MoreApps(){
		Application.OpenURL (AdNetwork.MORE_APPS_URL);
	}

	public void OpenUrl (string url){
		Application.OpenURL (url);
	}
	
	/// <summary>
	/// Two overloads let a button target a scene either by build index or by name.
	/// </summary>
	public void loadLevel(int levelNumber) {
		Application.LoadLevel(levelNumber);
	}
	public void loadLevel(string levelName) {
		Application.LoadLevel(levelName);
	}

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Application.Quit has no effect in the editor.
	/// </summary>
	public void ExitGame(){
		Application.Quit ();
	}
	// Update is called once per frame
	void Update () {
	
	}



}
