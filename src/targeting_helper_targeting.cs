using UnityEngine;

[System.Serializable]
public class targeting_helper_targeting : MonoBehaviour
{
	
	// Use this for initialization
	void Main ()
    {
	
	}
}
