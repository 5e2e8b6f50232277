/*
 * Drives the object like a tank: the vertical axis moves it along its local z and the horizontal
 * axis turns it about y.
 */
using UnityEngine;

[System.Serializable]
public class NewBehaviourScript : MonoBehaviour
{
    public void Main()
    {
    }
    public int speed = 225;

    public void Update()
    {
        float motor = Input.GetAxis("Vertical") * speed;
        // Scaling by frame time makes speed per second. Axis 1, speed 225 and a 0.02 s frame give
        // 4.5 units.
        motor *= Time.deltaTime;
        transform.Translate(0,0, motor);
        float turn = Input.GetAxis("Horizontal") * speed;
        turn *= Time.deltaTime;
        transform.Rotate(0, turn, 0);
    }
}
