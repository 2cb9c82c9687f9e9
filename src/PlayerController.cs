/*
 * Counts pickups that enter the player's trigger, shows the score, passes each collected object to
 * the spawn-point controller and spawns an effect at the player.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
	
	private PickupController pickupController;
	
	public GameObject PickupEffect;
	public int Counter = 0;

	public GUIText ScoreText;
	void  Awake (){ 
		// Awake needs an object named PickupSpawnPoints in the scene to find the controller.
		GameObject master = GameObject.Find("PickupSpawnPoints");
		
		pickupController = master.GetComponent("PickupController") as PickupController;
	
	}
	
	void  OnTriggerEnter ( Collider  other   ){
		if(other.gameObject.tag == "Pickup")
		{
			Counter += 1;
			// Each pickup is worth 120 points, so three pickups show SCORE: 360.
			ScoreText.text = "SCORE: "+(Counter*120);

			
			pickupController.Collected(other.gameObject);
			
			Instantiate(PickupEffect, transform.position, transform.rotation);
			
		}
		
	}
	
}
