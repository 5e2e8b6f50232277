using UnityEngine;

[System.Serializable]
public class main_camera : MonoBehaviour
{
    public GameObject target;
    // Update is called once per frame
    void Update()
    {
        transform.LookAt(target.transform.position);

        float xpos = -2;
        var localpos = transform.localPosition;
        localpos.x = xpos;
        transform.localPosition = localpos;

        //fix camera postions so that rotation of hero doesn't effect postion of camera
        float ypos = 0.84f;
        var pos = transform.position;
        pos.y = ypos;
        transform.position = pos;
       

    }
    void Main()
    {
    
    }
}
