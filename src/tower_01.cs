using UnityEngine;

[System.Serializable]
public class tower_01 : MonoBehaviour
{
    

    // Use this for initialization
    void Main()
    {

    }
}
