using UnityEngine;

[System.Serializable]
public class player_ball : MonoBehaviour
{
    
    // Use this for initialization
    void Main()
    {
	
    }
}
