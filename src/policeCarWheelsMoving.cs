/*
 * Spins the wheel about its local X axis at rotationSpeed degrees per second, 150 by default.
 */
using UnityEngine;

public class policeCarWheelsMoving : MonoBehaviour
{
    public float rotationSpeed = 150;

    void Update()
    {
        RotateWheel();
    }

    void RotateWheel()
    {
        transform.Rotate(rotationSpeed * Time.deltaTime, 0,0);
    }
}
