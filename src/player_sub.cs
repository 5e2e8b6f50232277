using UnityEngine;

[System.Serializable]
public class player_sub : MonoBehaviour
{


    // Use this for initialization
    void Main()
    {

    }
}
