using UnityEngine;

[System.Serializable]
public class player_coordinates : MonoBehaviour {

	public static Vector3 player_coord = new Vector3(0.0f,0.0f,0.0f);

	// Update is called once per frame
	public void Update () {
	
		player_coord = transform.position;
	
	}
}
