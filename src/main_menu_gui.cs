using UnityEngine;

[System.Serializable]
public class main_menu_gui : MonoBehaviour
{

	
	// Use this for initialization
	void Main ()
    {
	
	}
}
