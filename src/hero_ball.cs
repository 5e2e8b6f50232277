/*
 * Serializable component whose only member, the public Main method, has an empty body.
 */
using UnityEngine;

[System.Serializable]
public class hero_ball : MonoBehaviour {

    public void Main () {
	}
}
