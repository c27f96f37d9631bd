using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Events;

public class CarHit : MonoBehaviour
{
	private Health CarHealth;

	float floatCounter=0f;
	public Image healthBar; // Use this reference to get health bar image
	public LevelManager levelManager; // Use this reference to report a failed level
	public Text damgeText;
	void Awake(){
		if (!CarHealth) {
			CarHealth = GetComponent<Health> ();
		}
	}
	void Update ()
	{
		ScaleBar ();
	}

	void OnEnable ()
	{	
	}

	//Within the Car Script, when objects enter collision
	//Code to account for collisions
	void OnCollisionEnter (Collision C)
	{
		Debug.Log ("CarHit->" + C.relativeVelocity.magnitude);
		// Ground surfaces and objects tagged Player never cause damage.
		if (
			C.collider.gameObject.tag != "Road" &&
			C.collider.gameObject.tag != "Grass" &&
			C.collider.gameObject.tag != "Dirt" &&
			C.collider.gameObject.tag != "Player") {
			// Deduct the damage taken from health
			if (C.relativeVelocity.magnitude > 5F && GameConstants.SelectedMode==2) {
				Handheld.Vibrate ();
				// Damage is half the impact speed, so an impact of 12 removes 6 health; only
				// impacts above 5 in mode 2 count.
				CarHealth.DecreaseHealth (C.relativeVelocity.magnitude / 2);	
				// This runs on every qualifying hit while unhealthy, not only the first.
				if (!CarHealth.isHealthy) {
					levelManager.levelFailed (this.gameObject);	

				}	
				if (damgeText) {
					damgeText.gameObject.SetActive (true);
					damgeText.text = "Health -" + C.relativeVelocity.magnitude/2;
					// Each hit starts its own half-second hide timer.
					StartCoroutine(HideDamageText());
				}

				
			}
		

		}	
	}
	//Scale helth bar with damage taken

	void ScaleBar ()
	{// Handle null exceptions
		if (healthBar != null && CarHealth) {
			//Get current health of health script
			healthBar.fillAmount = CarHealth.HealthPercentageRemainig;

		}
	}
	IEnumerator HideDamageText(){
		yield return new WaitForSeconds(.5f);
		damgeText.gameObject.SetActive (false);
	}
}
