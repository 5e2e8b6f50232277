/*
 * Destroys this explosion object self_destruct_time seconds after Main starts, by default one
 * second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class torpedo_explosion : MonoBehaviour
{
    public float self_destruct_time = 1;

    void Update()
    {
       
    }

    IEnumerator Main()
    {
        yield return new WaitForSeconds(self_destruct_time);
        Destroy(gameObject);

    }

}
