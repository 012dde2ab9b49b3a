/*
 * Plays the closing sequence. Start shows the first image and plays the final music without
 * looping, and the second image starts one second before the first one's lifetime ends. Once both
 * lifetimes have passed, a texture appears and scrolls upward until it reaches y 6.4, and the menu
 * loads 11 seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class FinalSceneManager : OakMonoBehaviour
{
	public FadeInFadeOutTriggeredSpriteObject final1;
	public FadeInFadeOutTriggeredSpriteObject final2;
	public SpriteRenderer rollingTexture;
	public float rollingSpeed;
	public float rollingTime;
	
	public AudioClip finalMusic;
	
	float _rollingTimePassed;
	float _timePassed;
	
	protected override void Awake()
	{
		base.Awake();
	}
	
	public void Start ()
	{
		final1.Initialize();
		final2.Initialize();
	
		final1.Go();	
		GameMusicManager.Instance.PlayMusic(finalMusic);
		GameMusicManager.Instance.audio.loop = false;
	}
	
	public void Update ()
	{
		_timePassed += Time.deltaTime;
		if(_timePassed > final1.lifeTime - 1.0f)
			final2.Go();
		
		// Checking activeSelf makes this block run only once, because the texture stays active
		// after it is switched on.
		if(_timePassed > final1.lifeTime + final2.lifeTime && rollingTexture.gameObject.activeSelf == false)
        {
			rollingTexture.gameObject.SetActive(true);
			StartCoroutine(StartRolling());
			Invoke(LoadMenu, 11);
		}
	}
 	IEnumerator StartRolling()
    {
		while(rollingTexture.transform.position.y < 6.4f)
        {
			rollingTexture.transform.Translate(0, rollingSpeed, 0);
			yield return null;
		}
	}
	
	void LoadMenu()
	{
		Application.LoadLevel("Menu");
	}
}
