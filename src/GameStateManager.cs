/*
 * Tracks the scene's win and loss counts. Each pick raises one count, and the checks use equality,
 * so game over or the scene transition fires only on the pick that reaches its target. After the
 * checks, subscribers are told which type was picked. Start clears the object cache, so no pooled
 * objects from an earlier scene are handed out.
 */
using UnityEngine;

public class GameStateManager : SceneSingleton<GameStateManager>
{
	public int scoreForWin;
	public int scoreForLoss;
	
	int _currentWinScore;
	int _currentLossScore;

	public event ObjectPicked ObjectPickedEvent;

	protected override void Awake()
	{
		base.Awake();
	}
	
	public void Start ()
	{
		GameObjectCache.Instance.Clear();
	}
	
	public void Update ()
	{
	}
	
	public void ObjectPicked(eObjectPickedType objectPicked)
    {
		if (objectPicked == eObjectPickedType.Right)
			_currentWinScore++;
		else if (objectPicked == eObjectPickedType.Wrong)
			_currentLossScore++;
		
		if ( _currentLossScore == scoreForLoss)
			GameOverManager.Instance.GameOver();
		if ( _currentWinScore == scoreForWin)
			TransitionManager.Instance.GoToNextScene();	
		
		if ( ObjectPickedEvent != null)
			ObjectPickedEvent(objectPicked);
	}
}
