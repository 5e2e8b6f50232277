/*
 * Lets the player drag the object under the mouse across the horizontal x-z plane. On a Fire1
 * press it casts a ray from this object's camera and grabs the first hit transform. While the
 * button is held the grabbed object follows the ray origin, and releasing the button drops it.
 */
using UnityEngine;

[System.Serializable]
public class drag_drop_controller : MonoBehaviour {

     Transform dragged;
     Vector3 offSet;

     public void Update () {
         Ray ray = camera.ScreenPointToRay ( Input.mousePosition );

         if (Input.GetButtonDown("Fire1"))
         {
             if (!dragged){
               RaycastHit hit;
               if (Physics.Raycast(ray, out hit, Mathf.Infinity))
               {
                   dragged = hit.transform;
                   // Stores the gap between the object and the ray origin so the object does not
                   // jump to the cursor position when it is grabbed.
                   offSet = dragged.position - ray.origin;
               }
             }
         }
         else if (Input.GetButtonUp("Fire1"))
             dragged = null; // Let go
         if (dragged)
         {
             // Only x and z follow the mouse; y is kept, so the object stays at its current
             // height.
             dragged.position = new Vector3(ray.origin.x + offSet.x, dragged.position.y, ray.origin.z + offSet.z);
     } }
}
