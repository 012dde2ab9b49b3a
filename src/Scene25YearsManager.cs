/*
 * Subscribes to pick events in Start and reacts with animator triggers. A right pick fires Excited
 * on one animator, while a wrong pick fires Booo and Fail on two others.
 */
using UnityEngine;


public class Scene25YearsManager : SceneSingleton<Scene25YearsManager>
{
	public Animator BoooAnimator;
	public Animator ActressAnimator;
	public Animator WinstonAnimator;
		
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
			ActressAnimator.SetTrigger("Excited");
		}
		else if (objectPicked == eObjectPickedType.Wrong) {
			BoooAnimator.SetTrigger("Booo");
			WinstonAnimator.SetTrigger("Fail");
		}
	}
}
