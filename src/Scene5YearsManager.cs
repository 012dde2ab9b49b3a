/*
 * Subscribes to pick events and hides both reactions at Start: the misbehave animator is disabled
 * and the happy object is deactivated. Each reaction is switched back on only when its matching
 * pick type arrives, just before its Run trigger fires.
 */
using UnityEngine;

public class Scene5YearsManager : SceneSingleton<Scene5YearsManager>
{
	public Animator MisbehaveAnimation;
	public Animator HappyAnimation;
	
	
	protected override void Awake()
	{
		base.Awake();
	}
	
	public void Start()
	{
		GameStateManager.Instance.ObjectPickedEvent += ObjectPicked;
		
		MisbehaveAnimation.enabled = false;
		HappyAnimation.gameObject.SetActive(false);
	}
	
	public void Update ()
	{
	}
	
	public void ObjectPicked(eObjectPickedType objectPicked)
    {
		if (objectPicked == eObjectPickedType.Right)
        {
			HappyAnimation.gameObject.SetActive(true);
			HappyAnimation.SetTrigger("Run");
		}
		else if (objectPicked == eObjectPickedType.Wrong)
        {
			MisbehaveAnimation.enabled = true;
			MisbehaveAnimation.SetTrigger("Run");
		}
	}
}
