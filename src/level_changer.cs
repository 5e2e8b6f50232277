using UnityEngine;

[System.Serializable]
public class level_changer : MonoBehaviour
{
   
	

    // Use this for initialization
    void Main()
    {
	
    }
}
