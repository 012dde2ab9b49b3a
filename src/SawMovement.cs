/*
 * Moves diagonally by speed every frame and flips the vertical direction each time the accumulated
 * horizontal distance exceeds toothLength, tracing a zigzag.
 */
using UnityEngine;

public class SawMovement : ObjectMovement
{
	public float toothLength;
	
	bool _movingDown;
	float _toothDist;
	
	public void Start()
	{
	}
	
	public void Update ()
	{
		_thisTransform.Translate(speed, _movingDown ? -speed : speed, 0);
		_toothDist += speed;
		if (_toothDist > toothLength)
        {
			_movingDown = !_movingDown;
			_toothDist = 0;
		}
	}
}
