/*
 * Serializable component whose public Main method is empty, so it adds no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class door_alarm : MonoBehaviour {

    public void Main () {

	}
}
