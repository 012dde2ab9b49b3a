/*
 * Subscribes to pick events in Start. A right pick fires Run on three animators and Sum on the
 * audience animator, while a wrong pick fires Sad on a single animator.
 */
using UnityEngine;

public class Scene35YearsManager : SceneSingleton<Scene35YearsManager>
{
	public Animator PublikumSumAnimator;
	public Animator Happy1Animator;
	public Animator Happy2Animator;
	public Animator Happy3Animator;
	
	public Animator SadAnimator;
	
	protected override void Awake()
	{
		base.Awake();
	}
	
	public void Start ()
	{
		GameStateManager.Instance.ObjectPickedEvent += ObjectPicked;	
	}
	
	public void Update ()
	{
	}
	
	public void ObjectPicked(eObjectPickedType objectPicked)
	{
		if (objectPicked ==  eObjectPickedType.Right) {
			Happy1Animator.SetTrigger("Run");
			Happy2Animator.SetTrigger("Run");
			Happy3Animator.SetTrigger("Run");
			PublikumSumAnimator.SetTrigger("Sum");
		} else if (objectPicked == eObjectPickedType.Wrong) {
			SadAnimator.SetTrigger("Sad");
		}
	}
}
