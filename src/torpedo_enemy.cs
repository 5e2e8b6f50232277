using UnityEngine;

[System.Serializable]
public class torpedo_enemy : MonoBehaviour
{
   

    // Use this for initialization
    void Main()
    {
	
    }
}
