using UnityEngine;

[System.Serializable]
public class targeting_helper : MonoBehaviour
{
	
	// Use this for initialization
	void Main ()
    {
	
	}
}
