/*
 * Base component that caches its transform in Awake, so subclasses that override Awake must call
 * base.Awake. It also adds delegate overloads of the Invoke family, which pass the method's name
 * on to Unity's string-based versions.
 */
using UnityEngine;

public class OakMonoBehaviour : MonoBehaviour
{
	protected Transform _thisTransform;
	
	protected virtual void Awake()
	{
		_thisTransform = transform;
	}
	
	public void Invoke(OakTask task, float time)
	{
		base.Invoke(task.Method.Name, time);
	}
	
	public void InvokeRepeating(OakTask task, float time, float repeatRate)
	{
		base.InvokeRepeating(task.Method.Name, time, repeatRate);
	}
	
	public void CancelInvoke(OakTask task)
	{
		base.CancelInvoke(task.Method.Name);
	}
	
	public bool IsInvoking(OakTask task)
	{
		return base.IsInvoking(task.Method.Name);
	}
}
