/*
 * Detects that a vehicle is parked on a tagged surface by checking each frame whether every
 * wheel's ground hit lands on a collider tagged tagForHit. While they do, a bar shrinks with
 * timer, and coroutines start that enable ObjectToEnableOnSuccess after parkingTime seconds if the
 * wheels are still on target. Leaving the target cancels the coroutines, resets timer and hides
 * the bar.
 */
using UnityEngine;
using System.Collections;

public class WheelHitCheck : MonoBehaviour {
	public WheelCollider[] wheelsColliders;
	public bool hitTest;
	public string tagForHit=string.Empty;
	public float parkingTime = 5f;
	public float timer;
	public GameObject ObjectToEnableOnSuccess;
	public GameObject timeBar;
	// Use this for initialization
	void Start () {
		timer = parkingTime;
		GetWheelCOllidersInHerericy ();
	}
	
	// Update is called once per frame
	void Update () {
	
		int count=0;
		// The loop stops at the first wheel that is off target or airborne and sets hitTest false,
		// so hitTest is true only when all wheels qualify. count only reaches the wheels checked
		// before that stop. With no wheels, hitTest keeps its last value.
		foreach (WheelCollider wc in wheelsColliders) {
		 
				if ( getWheelHit(wc).collider    ){
				if(getWheelHit(wc).collider.tag==tagForHit)
				{
					count++;
					hitTest=true;
					continue;
					
				}
			}
			hitTest=false;
			break;
		}
		Debug.Log ("Wheels Count hitting: "+ count );
			if (hitTest) {

			if(timeBar!=null)
			{
				timeBar.SetActive(true);
				// Example: with parkingTime 5 and 2 s on target, timer is 3, so the bar is 0.6
				// wide.
				timeBar.transform.localScale = new Vector3(timer/parkingTime,1,1);
			}
			// timer only drives the bar; success comes from the coroutine.
			if(timer > 0)
			{
				timer-=Time.deltaTime;
			}
				// A new coroutine starts every frame while on target. Each one reads hitTest only
				// once, when its delay ends; leaving the target stops them all.
				StartCoroutine (checkAfterDelay (parkingTime));

				 

				
		}
		else{
			StopAllCoroutines ();
			timer =parkingTime;
			if(timeBar!=null)
			{
				timeBar.SetActive(false);
			}

		}



	}
	IEnumerator checkAfterDelay(float delay)
	{
		yield return  new WaitForSeconds(delay);
		if (hitTest) {
			Debug.Log("YAY SUCCESS");
			if(ObjectToEnableOnSuccess!=null)
			{
				ObjectToEnableOnSuccess.SetActive(true);
			}
		}
		else
		{
			timer = parkingTime;
			if(timeBar!=null)
			{
				timeBar.SetActive(false);
			}
		}
	}




	WheelHit getWheelHit (WheelCollider wc){
		WheelHit hit;
		// When the wheel touches nothing, hit stays at its default and its collider is null, which
		// Update reads as off target.
		if (wc.GetGroundHit (out hit)) {
			Debug.Log("WheelName:" + wc.name + "  WheelHitting:"+ hit.collider.name);
		}
		return hit;
	}

	void GetWheelCOllidersInHerericy()
	{
		// Collects wheel colliders from this object and its children, replacing any assigned in
		// the Inspector.
		wheelsColliders = transform.GetComponentsInChildren<WheelCollider> ();
	}
}
