using UnityEngine;

[System.Serializable]
public class post_intro_self_destruct : MonoBehaviour {

	// Update is called once per frame
	public void Update () {
	
		if (player_cont.state != "in_game_beginning" && player_cont.state != "title_screen") {
		
			Destroy(gameObject);
		}
	}
}
