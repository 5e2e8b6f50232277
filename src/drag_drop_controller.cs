using UnityEngine;

[System.Serializable]
public class drag_drop_controller : MonoBehaviour {

     Transform @object;
     Vector3 offSet;

     public void Update () {
         Ray ray = camera.ScreenPointToRay ( Input.mousePosition );

         if (Input.GetButtonDown("Fire1"))
         {
             if (!@object){
               RaycastHit hit;
               if (Physics.Raycast(ray, out hit, Mathf.Infinity))
               {
                   @object = hit.transform;
                   offSet = @object.position - ray.origin;
               }
             }
         }
         else if (Input.GetButtonUp("Fire1"))
             @object = null; // Let go
         if (@object)
         {
             @object.position = new Vector3(ray.origin.x + offSet.x, @object.position.y, ray.origin.z + offSet.z);
     } }
}
