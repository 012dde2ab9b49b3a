/*
 * Subscribes to pick events in Start and answers them with animator triggers. A right pick fires
 * Happy on one animator, while a wrong pick fires Fail and Anger on two others.
 */
using UnityEngine;

public class Scene15YearsManager : SceneSingleton<Scene15YearsManager>
{
	public Animator ProjevAnimator;
	public Animator  PorotaAnimator;
	public Animator AngerAnimator;
		
	protected override void Awake()
	{
		base.Awake();
	}
	
	public void Start()
	{
		GameStateManager.Instance.ObjectPickedEvent += ObjectPicked;
	}

	public void Update()
	{
	}
	
	public void ObjectPicked(eObjectPickedType objectPicked) {
		if (objectPicked ==  eObjectPickedType.Right) {
			PorotaAnimator.SetTrigger("Happy");
		}
		else if (objectPicked == eObjectPickedType.Wrong) {
			ProjevAnimator.SetTrigger("Fail");
			AngerAnimator.SetTrigger("Anger");
		}
	}
}
