/*
 * Game-wide music player that uses the object's audio source. PlayMusic cancels any running fade,
 * then plays the new clip at full volume. FadeOut lowers the volume linearly to zero over the
 * given number of seconds.
 */
using UnityEngine;
using System.Collections;

public class GameMusicManager : GameSingleton<GameMusicManager>
{
	float _fadeOutDuration;
	float _fadeoutTimePassed;
	
	protected override void Awake()
    {
		base.Awake();
	}
	
	public void PlayMusic(AudioClip audioClip)
    {
		StopCoroutine("FadeOutMusic");
		
		audio.clip = audioClip;
		audio.volume = 1;
		audio.Play();
	}
	
	public void FadeOut(float seconds)
    {
		_fadeOutDuration = seconds;
		_fadeoutTimePassed = 0;
		
		StartCoroutine("FadeOutMusic");
	}

	IEnumerator FadeOutMusic()
    {
		while(_fadeoutTimePassed < _fadeOutDuration)
		{
			_fadeoutTimePassed += Time.deltaTime;
			audio.volume = 1 - (_fadeoutTimePassed / _fadeOutDuration);

			yield return null;
		}
	}
}
