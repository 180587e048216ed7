// Stand-in for the path-following plug-in's hoMove: each frame it walks its object towards the
// next of its waypoints at speed, looping, unless paused.
using UnityEngine;

public class hoMove : MonoBehaviour
{
    public Transform[] waypoints = new Transform[0];
    public float speed = 5;
    int next;
    bool paused;

    public void Pause() => paused = true;

    public void Resume() => paused = false;

    void Update()
    {
        if (paused || waypoints.Length == 0) return;
        var to = waypoints[next].position - transform.position;
        float step = speed * Time.deltaTime;
        if (to.magnitude <= step)
        {
            transform.position = waypoints[next].position;
            next = (next + 1) % waypoints.Length;
        }
        else transform.position = transform.position + to.normalized * step;
    }
}
