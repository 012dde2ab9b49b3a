using UnityEngine;

/// <summary>
/// Singleton that is not destroyed when the scene changes.
/// Should be used with OakMonoBehaviour-derived types.
/// </summary>
public class GameSingleton<T>
	: SceneSingleton<T>
	where T : OakMonoBehaviour
{
	protected override void Awake()
	{
		base.Awake();
		// Keeps this object alive across scene loads, after base setup runs.
		DontDestroyOnLoad(this);
	}
}
