using UnityEngine;

[System.Serializable]
public class level_changer_score_display : MonoBehaviour
{
    

    // Use this for initialization
    void Main()
    {
	
    }
}
