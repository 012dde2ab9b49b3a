/*
 * Steps right by speed each frame, with a vertical step of the cosine of an angle times speed. The
 * angle advances by angleSpeed per frame, so the path traces a wave.
 */
using UnityEngine;

public class SinMovement : ObjectMovement
{
	public float angleSpeed;
	
	float _time;
	Vector3 _lastPos;
	float _distTraveled;
	float _angle;
	
	
	public void Start()
	{
	}
	
	public void Update ()
	{
		_time += Time.deltaTime;
		_distTraveled += speed;
		_angle += angleSpeed;
		
		float y = Mathf.Cos(_angle) * (speed);
		_thisTransform.Translate(speed, y, 0);   
	
	}
}
