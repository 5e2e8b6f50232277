/*
 * Moves this object right at a constant speed every frame, raises it while the Jump button is
 * held, and lowers it while it is not grounded. Trigger callbacks with colliders tagged "ground"
 * set the grounded flag that Update reads.
 */
using UnityEngine;

[System.Serializable]
public class hero : MonoBehaviour {
	
		public float move_speed = 5.0f;
		public float jump_time = 1.0f;
		public float jump_speed = 5.0f;
		public float fall_speed = 5.0f;
		
		public bool grounded;
		
		/// <summary>
		/// Static, so every hero shares it. It goes up by one per run call, that is, once per
		/// frame, not by units travelled.
		/// </summary>
		public static int distance;
	
		public bool recently_jumped;
	
        public void Update () {
		
			run();
			
			// Jump and fall are separate translations, so holding Jump while airborne moves the
			// hero by (jump_speed - fall_speed) per second; with both at 5 the hero hovers.
			if (Input.GetButton("Jump"))
				jump();
			
			if (grounded == false)
				grav_fall();
		}	
	
	public virtual void run() {

		transform.Translate(move_speed * Time.deltaTime, 0, 0);	
		
		distance++;
	}
	
	public virtual void grav_fall() {

		transform.Translate(0, -fall_speed * Time.deltaTime, 0);
	}
	
	public virtual void jump() {

		transform.Translate(0, jump_speed * Time.deltaTime, 0);



	}
	
	public void OnTriggerEnter (Collider other) {

		if (other.CompareTag("ground")) 
			grounded = true;
	}
	
	/// <summary>
	/// Any non-ground collider staying in the trigger sets grounded to false, even while a ground
	/// collider also overlaps.
	/// </summary>
	public void OnTriggerStay (Collider other) {
	
		if (other.CompareTag("ground")) 
			grounded = true;
		else
			grounded = false;
	}
	
	public void OnTriggerExit (Collider other) {

		if (other.CompareTag("ground")) 
			grounded = false;
	}
}
