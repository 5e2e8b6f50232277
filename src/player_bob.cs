using UnityEngine;

[System.Serializable]
public class player_bob : MonoBehaviour {

    // Use this for initialization
    public void Main () {
	}
}
