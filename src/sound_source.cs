/*
 * Plays this object's music once another component sets the static sound_active to 1, and lets the
 * M key switch the music on or off. The music state is kept in the static music_on, which pickup
 * also reads. Update applies that flag as volume 1 or 0 every frame, and start_audio makes sure
 * Play is called only once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class sound_source : MonoBehaviour {
	
	/// <summary>
	/// Polled every frame; player_cont.sound_on sets it to 1.
	/// </summary>
	public static int sound_active = 0;
	
	public static bool music_on = true;
	
	private bool recently_switched_sound_modes;
	
	private bool audio_started;
	// Use this for initialization
	public IEnumerator Start () {
		
		// Stops audio now and again after half a second, so a clip set to play on awake is silent
		// until start_audio runs.
		audio.Stop();
		
		yield return new WaitForSeconds(0.5f);
		
		audio.Stop();
	}
	
	public void Awake () {

	}
	
	public void Update() {
		
		if (sound_active == 1) 
			start_audio();
		
		// GetKey is true on every frame M is held, but the 0.35-second lock in switch_music_off
		// means a held key toggles about every 0.35 seconds instead of every frame.
		if (Input.GetKey(KeyCode.M))
			StartCoroutine(switch_music_off());
		
		// Volume is set again every frame, so music_on decides the output no matter what sets the
		// volume elsewhere.
		if (music_on) { 
			
			audio.volume = 1.0f;
		}
		
		else if (music_on == false) { 
		
			audio.volume = 0f;
		}
	}
	
	public virtual IEnumerator switch_music_off() {
		
		if (recently_switched_sound_modes) 
			yield break;
		
		else if (music_on) {
			
			recently_switched_sound_modes = true;
			
			music_on = false;
			
			yield return new WaitForSeconds(0.35f);
			recently_switched_sound_modes = false;
		}
		
		else if (music_on == false) {
			
			recently_switched_sound_modes = true;
			
			music_on = true;
			
			yield return new WaitForSeconds(0.35f);
			recently_switched_sound_modes = false;
		}
	}
	
	/// <summary>
	/// audio_started is never cleared, so Play runs once per instance even though Update keeps
	/// calling this.
	/// </summary>
	public virtual void start_audio() {
	
		if (audio_started)
			return;
		
		else if (audio_started == false) {
		
			audio_started = true;
			
			audio.Play();
		}
	}
}
