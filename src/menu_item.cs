using UnityEngine;

[System.Serializable]
public class menu_item : MonoBehaviour
{
	

	// Use this for initialization
	void Main ()
    {
	
	}
}
