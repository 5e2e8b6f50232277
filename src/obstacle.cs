/*
 * Removes this obstacle when a collider tagged hero enters its trigger, and ignores any other
 * collider.
 */
using UnityEngine;

[System.Serializable]
public class obstacle : MonoBehaviour
{

    // Update is called once per frame
    void Update()
    {
    
    }
    void OnTriggerEnter(Collider other)
    {
        

        if (other.CompareTag("hero"))
        {
            Destroy(gameObject);

        }

        
    }
    void Main()
    {
    
    }
}
