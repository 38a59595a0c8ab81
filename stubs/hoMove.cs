// Stands in for the waypoint mover on traffic cars: it drives its object forward at its speed
// while not paused, with no waypoints.
using UnityEngine;

public class hoMove : MonoBehaviour
{
    public float speed;
    public bool paused;

    public void Pause() => paused = true;
    public void Resume() => paused = false;
    public void ChangeSpeed(float value) => speed = value;

    void Update()
    {
        if (!paused)
            transform.position = transform.position + transform.TransformDirection(Vector3.forward) * (speed * Time.deltaTime);
    }
}
