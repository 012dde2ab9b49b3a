/*
 * Scene singleton whose lifecycle methods add nothing beyond the base Awake setup.
 */
using UnityEngine;

public class AudioManager : SceneSingleton<AudioManager>
{
	protected override void Awake()
	{
		base.Awake();
	}

	public void Start ()
	{
	}
	
	public void Update ()
	{
	}
}
