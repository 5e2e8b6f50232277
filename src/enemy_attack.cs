/*
 * Serializable component with an empty public Main method, so attaching it changes nothing.
 */
using UnityEngine;

[System.Serializable]
public class enemy_attack : MonoBehaviour {

    public void Main () {

	}
}
