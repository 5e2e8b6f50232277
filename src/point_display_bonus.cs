using UnityEngine;

[System.Serializable]
public class point_display_bonus : MonoBehaviour
{

    // Use this for initialization
    void Main()
    {

    }
}
