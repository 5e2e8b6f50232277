/*
 * Spawns the api_object prefab once, after a 0.1 second wait, but only if no live KongregateAPI
 * has already set the shared api_active flag.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class kongregateAPI_controller : MonoBehaviour
{

    public static bool api_active = false;
    public GameObject api_object;

    public void Update()
    {
    }

    public IEnumerator Main()
    {
        yield return new WaitForSeconds(0.1f);
        // The wait gives any existing KongregateAPI an Update call in which to set the flag first.
        if (!api_active)
		{
            Instantiate(api_object, transform.position, Quaternion.identity);
        }
        

    }
}
