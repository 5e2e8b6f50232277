/*
 * Creates the music object after sound_delay seconds if the sound_active counter on this type is
 * still 0.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class sound_source_manager : MonoBehaviour {
	
	/// <summary>
	/// This static is separate from sound_source.sound_active; nothing shown here sets it.
	/// </summary>
	public static int sound_active = 0;
	
	public GameObject sound_source;
	public float sound_delay = 1.0f;
	
	// Use this for initialization
	public IEnumerator Main () {
	
		yield return new WaitForSeconds(sound_delay);
		
		if (sound_active == 0) {
		
			// Places the new sound object at this object's position with no rotation.
			Instantiate(sound_source, transform.position, Quaternion.identity);
		
		}
	
	
	}
}
