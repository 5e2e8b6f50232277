using UnityEngine;

[System.Serializable]
public class player_old : MonoBehaviour
{
   

    // Use this for initialization
    void Main()
    {
	
    }
}
