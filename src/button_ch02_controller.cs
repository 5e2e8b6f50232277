/*
 * Declares a serializable component whose only method, Main, has an empty body.
 */
using UnityEngine;

[System.Serializable]
public class button_ch02_controller : MonoBehaviour {


    public void Main () {
	}
}
