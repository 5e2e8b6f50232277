using UnityEngine;

[System.Serializable]
public class turret_normal : MonoBehaviour
{
	

	// Use this for initialization
	void Main ()
    {
	
	}
}
