/*
 * Declares a serializable component whose only method, Main, has an empty body.
 */
using UnityEngine;

[System.Serializable]
public class camera_menu : MonoBehaviour {

    public void Main () {

	}
}
