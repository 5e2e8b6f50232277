/*
 * Each frame, switches its game object and all its children on whenever the shared player state is
 * neither the intro beginning nor the title screen.
 */
using UnityEngine;

[System.Serializable]
public class post_intro_activate : MonoBehaviour
{
    public void Update()
    {
        if (player_cont.state != "in_game_beginning" && player_cont.state != "title_screen")
            gameObject.SetActiveRecursively(true);
        if (player_cont.state == "in_game")
            gameObject.SetActiveRecursively(true);
    }
}
