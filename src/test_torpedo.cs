/*
 * Torpedo that heads for a_target once Main sets home to 1 after a quarter second, and explodes on
 * touching any trigger.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class test_torpedo : MonoBehaviour
{
    public float speed = 10.0f;
    public Transform a_target;
    public Transform explosion;
    public int home = 0;

    void Update()
    {
        if (home == 1)
        {
            transform.LookAt(a_target);
            // With speed 10 at 50 fps, step is 0.2 units along local z.
            float step = speed * Time.deltaTime;
            transform.Translate(0, 0, step);
        }
    }

    IEnumerator Main()
    {
        yield return new WaitForSeconds(0.25f);
        home = 1;
    }

    void OnTriggerEnter(Collider other)
    {
        // Destroy takes effect at the end of the frame, so transform is still valid for the
        // explosion spawn.
        Destroy(gameObject);
        Instantiate(explosion, transform.position, transform.rotation);
    }

}
