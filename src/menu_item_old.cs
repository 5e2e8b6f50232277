using UnityEngine;

[System.Serializable]
public class menu_item_old : MonoBehaviour
{
	
	// Use this for initialization
	void Main ()
    {
	
	}
}
