/*
 * Declares a serializable component whose only method, Main, has an empty body.
 */
using UnityEngine;

[System.Serializable]
public class controller : MonoBehaviour {

    public void Main () {

	}
}
