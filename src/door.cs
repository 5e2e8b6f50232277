/*
 * Slides this object along x and back when either linked button reports itself activated, playing
 * a sound at each move. Update polls both buttons every frame, and open_door uses the
 * door_activated flag so that only one open-and-close cycle can run at a time.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class door : MonoBehaviour {

	public button button_01;
	public button button_02;
	public AudioClip door_sound;
	public float move_distance = 3.0f;
	public float move_time = 0.75f;
	/// <summary>
	/// True from the moment an opening starts until close_door runs; it blocks overlapping cycles.
	/// </summary>
	private bool door_activated;
	
	// Update is called once per frame
	public void Update () {
		
		if (button_01.activated) {
		
			// Called again on every frame the button stays activated, but those extra coroutines
			// exit at once because of the door_activated check.
			StartCoroutine(open_door());
		}
	
		if (button_02.activated) {
		
			StartCoroutine(open_door());
		}
	}
	
	public virtual IEnumerator open_door() {
	
		if (door_activated)
		
			yield break;
	
		door_activated = true;
		
		audio.PlayOneShot(door_sound);
		
		// Adds move_distance to the current x over move_time seconds, so the movement is relative
		// to wherever the door is now.
		iTween.MoveAdd(gameObject, iTween.Hash("x", move_distance, "time", move_time));
		
		// The 3 seconds are counted from the start of the opening, so they include move_time (0.75
		// s by default), not just the time spent standing open.
		yield return new WaitForSeconds(3.0f);
		
		close_door();
	}
	
	public virtual void close_door() {
		
		audio.PlayOneShot(door_sound);
		
		// Moves back by the same relative amount, returning the door to where it started this
		// cycle.
		iTween.MoveAdd(gameObject, iTween.Hash("x", -move_distance, "time", move_time));
		
		door_activated = false;
	}
}
