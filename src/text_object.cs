/*
 * Shows a TextMesh only while activated is true; other components switch activated on hover.
 * Besides "normal" text, the "oxygen" and "rations" types rewrite their text every frame from
 * player_cont's static counts.
 */
using UnityEngine;

[System.Serializable]
public class text_object : MonoBehaviour {

	public bool activated;
	public TextMesh self;

	/// <summary>
	/// Only "normal", "oxygen" and "rations" are handled; any other value leaves the text
	/// unchanged.
	/// </summary>
	public string type = "normal";

	// Use this for initialization
	public void Start () {
	
		renderer.enabled = false;
	
		activated = false;
	
		// Normal text keeps whatever the TextMesh already holds.
		if (type == "normal")
			return;
	
		// Start always writes "days"; Update replaces it with "day" when the count is 1.
		if (type == "oxygen")
			self.text = "oxygen-supply: " + player_cont.oxygen + " days";
		else if (type == "rations")
			self.text = "rations: " + player_cont.rations + " days";
	}
	
	// Update is called once per frame
	public void Update () {
		
		if (type == "normal") {
		
		}
	
		else if (type == "oxygen") {
		
			// Example: oxygen == 1 gives "oxygen-supply: 1 day" and oxygen == 0 gives
			// "oxygen-supply: 0 days".
			if (player_cont.oxygen == 1)
				self.text = "oxygen-supply: " + player_cont.oxygen + " day";
			else
				self.text = "oxygen-supply: " + player_cont.oxygen + " days";
		}
	
		else if (type == "rations") {
		
			if (player_cont.rations == 1)
				self.text = "rations: " + player_cont.rations + " day";
			else
				self.text = "rations: " + player_cont.rations + " days";	
		}
		
		// Renderer visibility follows activated every frame, so setting the flag anywhere is
		// enough to show or hide the text.
		if (activated)
			renderer.enabled = true;
		else if (activated == false)
			renderer.enabled = false;
	}
}
