using UnityEngine;

[System.Serializable]
public class level_changer_score_display_03 : MonoBehaviour
{


    // Use this for initialization
    void Main()
    {

    }
}
