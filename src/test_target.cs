/*
 * Copies this object's world position into static integer fields every frame; with several
 * instances, the last one updated wins.
 */
using UnityEngine;

[System.Serializable]
public class test_target : MonoBehaviour
{
    public static int coordinates_x;
    public static int coordinates_y;
    public static int coordinates_z;

    // Update is called once per frame
    void Update()
    {
        // The int cast truncates toward zero, so 2.7 becomes 2 and -2.7 becomes -2.
        coordinates_x = (int)transform.position.x;
        coordinates_y = (int)transform.position.y;
        coordinates_z = (int)transform.position.z;
    }
    void Main()
    {
    
    }
}
