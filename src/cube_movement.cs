/*
 * Declares a serializable component whose only method, Main, has an empty body.
 */
using UnityEngine;

[System.Serializable]
public class cube_movement : MonoBehaviour {

    public void Main () {
	}
}
