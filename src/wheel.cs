/*
 * Drops this rigidbody when the static activated flag becomes true by making it non-kinematic and
 * pushing it downward.
 */
using UnityEngine;

[System.Serializable]
public class wheel : MonoBehaviour {

	public static bool activated = false;
	
	// Update is called once per frame
	public void Update () {
	
		if (activated) {
		
			// Clearing the flag first makes the force apply only once per time the flag is set.
			activated = false;
		
			rigidbody.isKinematic = false;
			
			// Pushes with a force of 10 along -y on top of gravity.
			rigidbody.AddForce(Vector3.up * -10);
		}
	}
	
	public void Main() {
	
		rigidbody.isKinematic = true;
	
	}
}
