/*
 * Sound toggle button: it flips the shared SoundManager setting and makes this button's tint and
 * its own AudioSource match it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundScript : MonoBehaviour {

	public Image soundImage;

	public AudioSource audio;
	// Use this for initialization
	void Start () {
		 
	}

	public void soundOn() {

 
	 
	}

	public void ToggleSound () {

		// Turning sound off tints soundImage black and disables the source; turning it on restores
		// white and enables the source.
		if (SoundManager.instance.SoundIsOn) {
			SoundManager.instance.SoundIsOn=false;
			soundImage.color = Color.black;
			audio.enabled = false;

		}
		else
		{
			SoundManager.instance.SoundIsOn =true;
			soundImage.color = Color.white;
			audio.enabled = true;
		}
	}
}
