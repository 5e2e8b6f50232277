/*
 * Drives the object forward every frame while turning it gradually toward target, and a Fire1
 * press retargets it to whatever the mouse ray hits.
 */
using UnityEngine;

[System.Serializable]
public class homing_missile : MonoBehaviour
{
    public Transform target; //the enemy's target
    public float damping = 1.0f;
    public int drivespeed = 15;

    void Update()
    {
        transform.Translate(Vector3.forward* Time.deltaTime * drivespeed);
        // target must be assigned before the first frame, because its position is read
        // unconditionally.
        var rotation = Quaternion.LookRotation(target.position - transform.position);
        // Slerp by deltaTime times damping turns only part of the way each frame; at damping 1 and
        // 60 fps, about a sixtieth of the remaining angle.
        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);

        if (Input.GetButtonDown("Fire1"))
        {
            var ray = Camera.mainCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray,out hit))
            {
                print("HIT SOMETHING");
                target = hit.transform;
            }

        }
    }

    // Use this for initialization
    void Main()
    {
    
    }
}
