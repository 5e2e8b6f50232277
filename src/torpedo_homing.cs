using UnityEngine;

[System.Serializable]
public class torpedo_homing : MonoBehaviour
{


    // Use this for initialization
    void Main()
    {

    }
}
