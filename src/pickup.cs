/*
 * Makes a clickable item that, when clicked, adds one to the player's ration or oxygen count and
 * then removes itself. While hovered it shows a border and its linked text object. A mouse release
 * during hover calls action, which plays a sound if music is on, updates the static counter on
 * player_cont and destroys the object.
 */
using UnityEngine;

[System.Serializable]
public class pickup : MonoBehaviour {

	public GameObject border;
	public bool activated;

	/// <summary>
	/// Compared as exact strings: "ration" adds to rations and "oxygen" adds to oxygen; any other
	/// value only plays the sound and destroys the item.
	/// </summary>
	public string type = "ration";

	public AudioClip pickup_sound;

	public text_object text;

	// Use this for initialization
	public void Start () {
	
		border.renderer.enabled = false;
		text.activated = false;
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
	
	public void OnMouseOver() {
		
		if (activated)
			return;
		
		border.renderer.enabled = true;
		text.activated = true;
		
		// Counts only a left-button release while the cursor is over the item, so a press that
		// starts elsewhere and is released here still picks it up.
		if (Input.GetMouseButtonUp(0))
			action();
	}
	
	public void OnMouseExit() {
	
		border.renderer.enabled = false;
		text.activated = false;
	}
	
	public virtual void action() {
	
		if (sound_source.music_on)
			AudioSource.PlayClipAtPoint(pickup_sound, transform.position);
		
		// Hides the text before the object goes away, because OnMouseExit will not run to hide it.
		text.activated = false;
	
		if (type == "ration")
			player_cont.rations = player_cont.rations + 1;
		else if (type == "oxygen")
			player_cont.oxygen = player_cont.oxygen + 1;
		
		Destroy(gameObject);
	}
}
