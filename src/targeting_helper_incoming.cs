using UnityEngine;

[System.Serializable]
public class targeting_helper_incoming : MonoBehaviour
{
	
	// Use this for initialization
	void Main ()
    {
	
	}
}
