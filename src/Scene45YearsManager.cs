/*
 * Subscribes to pick events in Start. A right pick fires Nod and Pop on two animators, and a wrong
 * pick fires Sad on another.
 */
using UnityEngine;

public class Scene45YearsManager : SceneSingleton<Scene45YearsManager>
{
	public Animator JamesAnimator;
	public Animator WinstonStarAnimator;
	public Animator WinstonAnimator;
	
	public Animator SadAnimator;
	
	public void Start()
	{
		GameStateManager.Instance.ObjectPickedEvent += ObjectPicked;	
	}

	public void Update()
	{
	}
	
	public void ObjectPicked(eObjectPickedType objectPicked)
	{
		if (objectPicked ==  eObjectPickedType.Right)
        {
			WinstonAnimator.SetTrigger("Nod");
			WinstonStarAnimator.SetTrigger("Pop");
		}
        else if (objectPicked == eObjectPickedType.Wrong)
        {
			SadAnimator.SetTrigger("Sad");
		}
	}
    
}
