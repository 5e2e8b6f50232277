using UnityEngine;

[System.Serializable]
public class torpedo_normal : MonoBehaviour
{
	

	// Use this for initialization
	void Main ()
    {
	
	}
}
