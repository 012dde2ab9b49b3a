/*
 * Abstract base for movement components, giving them a shared speed value.
 */
using UnityEngine;

public abstract class ObjectMovement : OakMonoBehaviour
{
	public float speed;
}
