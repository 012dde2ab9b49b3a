/*
 * Orbits the start position, advancing the angle by speed per second while the radius shrinks by
 * theta/10 each frame. For example, theta 0.01 takes 0.001 per frame, so a radius of 2.5 reaches 0
 * after 2500 frames.
 */
using UnityEngine;

public class SpiralMovement : ObjectMovement
{
    private Vector3 _initialPosition;
    public float theta = 0.01f;
    public float position = 10;
    public float radius = 2.5f;

    public void Start()
    {
        _initialPosition = transform.position;
    }

    public void Update()
    {
        position += Time.deltaTime * speed;

        var offsetPosition = new Vector3(
            Mathf.Cos(position),
            Mathf.Sin(position)
            );

        transform.position = _initialPosition + offsetPosition * radius;
        radius -= (theta / 10);
    }
}
