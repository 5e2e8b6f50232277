/*
 * Shows a highlight border and a linked text object while the mouse is over this object and hides
 * both when the mouse leaves.
 */
using UnityEngine;

[System.Serializable]
public class rack_display : MonoBehaviour {

	public string type = "ration";

	public GameObject border;
	public bool activated;

	public text_object text;

	// Use this for initialization
	public void Start () {
	
		border.renderer.enabled = false;
		text.activated = false;
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
	
	/// <summary>
	/// Unlike pickup, there is no activated check and no click handling; hovering only shows the
	/// border and text.
	/// </summary>
	public void OnMouseOver() {
		
		border.renderer.enabled = true;
		text.activated = true;
		
	}
	
	public void OnMouseExit() {
	
		border.renderer.enabled = false;
		text.activated = false;
	}
}
