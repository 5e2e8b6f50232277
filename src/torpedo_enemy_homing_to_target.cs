/*
 * Torpedo that flies along its local z every frame, aims at current_target one second after Start,
 * and explodes after self_destruct_delay or on entering a defence_target trigger.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class torpedo_enemy_homing_to_target : MonoBehaviour
{
    public Transform current_target;
    public Vector3 test_vector = new Vector3(0, 0, 0);
    public Transform explosion;
    public float speed = 50;
    public float self_destruct_delay = 10.0f;
    

    IEnumerator Start()
    {
        
        yield return new WaitForSeconds(1.0f);
        // Aiming happens only this once, so the torpedo does not follow a target that moves
        // afterwards.
        transform.LookAt(current_target.transform.position);

        //start a timer so torped will exist
        yield return new WaitForSeconds(self_destruct_delay);
        StartCoroutine(self_destruct());

    }

    void Update()
    {
        // At the default speed of 50, it covers 50 units per second.
        transform.Translate(0, 0, speed * Time.deltaTime);
    }

    IEnumerator self_destruct()
    {
        // A disabled renderer marks an explosion already in progress, so the timer and a trigger
        // hit cannot both spawn one.
        if (!renderer.enabled)
            yield break;
        Instantiate(explosion, transform.position,transform.rotation);
        renderer.enabled=false;
        yield return new WaitForSeconds(1.0f);
        Destroy(gameObject);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("defence_target"))
        {
            StartCoroutine(self_destruct());
        }
    }
    void Main()
    {
    
    }
}
