using UnityEngine;

[System.Serializable]
public class menu_item_extended : MonoBehaviour
{
    public TextMesh text_object_01;
    public TextMesh text_object_02;
    public TextMesh text_object_03;

    // Update is called once per frame
    void Update()
    {
    }

    // Use this for initialization
    void Main ()
    {
	    
	}
}
