using UnityEngine;

[System.Serializable]
public class point_display : MonoBehaviour
{
	
	// Use this for initialization
	void Main ()
    {
	
	}
}
