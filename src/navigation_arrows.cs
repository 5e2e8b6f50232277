using UnityEngine;

[System.Serializable]
public class navigation_arrows : MonoBehaviour
{


    // Use this for initialization
    void Main()
    {

    }
}
