using UnityEngine;

/// <summary>
/// Spins the police car wheel about its local x axis.
/// </summary>
public class policeCarWheelsMoving : MonoBehaviour
{
    public float rotationSpeed = 150;

    void Update()
    {
        RotateWheel();
    }

    void RotateWheel()
    {
        // rotation.x is a quaternion component, not an angle, so it adds a small varying amount to
        // each frame's turn.
        transform.Rotate(transform.rotation.x + rotationSpeed * Time.deltaTime, 0,0);
    }
}
