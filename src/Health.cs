/*
 * Keeps a vehicle's health, never below zero after damage. ResetHealth refills it to maxHealth.
 */
using UnityEngine;

public class Health : MonoBehaviour {

	public float maxHealth = 100f;
	public float health = 100f;

	public bool isHealthy {
		get { return health > 0; }
	}

	/// <summary>
	/// From 0 to 1.
	/// </summary>
	public float HealthPercentageRemainig {
		get { return health / maxHealth; }
	}

	public void DecreaseHealth (float amount) {
		health -= amount;
		if (health < 0) {
			health = 0;
		}
	}

	public void ResetHealth () {
		health = maxHealth;
	}
}
