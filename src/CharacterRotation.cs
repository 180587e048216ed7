/*
 * Turns the object about its vertical axis: slowly and steadily when idle, or, while the first
 * touch drags, at a rate set by the finger's sideways movement.
 */
using UnityEngine;

public class CharacterRotation : MonoBehaviour
{
    public Transform target;
    public float speed = 2;

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved)
        {
            Vector2 touchDeltaPosition = Input.GetTouch(0).deltaPosition;
            // A rightward drag gives a positive delta.x and so a negative turn about y; the 0.8
            // factor applies to touch turning and 0.1 to the idle turn.
            transform.Rotate(new Vector3(0,-1 * touchDeltaPosition.x * speed * 0.8f *Time.deltaTime,0));
        }
        else
        {
            transform.Rotate(new Vector3(0, -1 * speed * 0.1f * Time.deltaTime, 0));
        }
	}
}
