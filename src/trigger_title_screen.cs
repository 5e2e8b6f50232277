/*
 * Sets the shared on-screen text to a warning when a collider tagged "Player" enters this trigger
 * and id is 1.
 */
using UnityEngine;

[System.Serializable]
public class trigger_title_screen : MonoBehaviour {

	public int id = 1;

	// Update is called once per frame
	public void Update () {
	
	}
	
	public void OnTriggerEnter(Collider other) {
	
		// Only an id of 1 shows the warning; other ids do nothing.
		if (other.CompareTag("Player") && id == 1) {
			player_cont.text_display = "Quickly! Close the valve before \n the gas kills us all!";
		}
	}
}
