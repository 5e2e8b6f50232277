using UnityEngine;

[System.Serializable]
public class sub_a : MonoBehaviour
{


    // Use this for initialization
    void Main()
    {

    }
}
