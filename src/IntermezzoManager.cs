/*
 * Plays a three-screen interlude. The second screen appears when the first one's lifetime ends,
 * and the text screen appears once the second has faded in. Start schedules the next scene for
 * just before the summed lifetimes end.
 */
using UnityEngine;


public class IntermezzoManager : OakMonoBehaviour
{
	public FadeInFadeOutTriggeredSpriteObject YearsScreen;
	public FadeInFadeOutTriggeredSpriteObject TheatreScreen;
	public FadeInFadeOutTriggeredSpriteObject TheatreTextScreen;
	public string nextSceneName;
	public AudioClip musicClip;
	
	float _timePassed;
	
	public void Start ()
	{
		Invoke(LoadNextScene, YearsScreen.lifeTime + TheatreScreen.lifeTime + TheatreTextScreen.lifeTime - 0.1f);
		
		TheatreScreen.Initialize();
		TheatreTextScreen.Initialize();
		TheatreScreen.gameObject.SetActive(false);
		TheatreTextScreen.gameObject.SetActive(false);
		
		YearsScreen.Go();
		GameMusicManager.Instance.PlayMusic(musicClip);
	}
	
	public void Update ()
	{	
		_timePassed += Time.deltaTime;
		if (_timePassed > YearsScreen.lifeTime && TheatreScreen.gameObject.activeSelf == false)
        {
			TheatreScreen.gameObject.SetActive(true);
			TheatreScreen.Go();
		}
		if (_timePassed > YearsScreen.lifeTime + TheatreScreen.fadeInTime && TheatreTextScreen.gameObject.activeSelf == false)
        {
			TheatreTextScreen.gameObject.SetActive(true);
			// The text screen starts fadeInTime after the theatre screen, so it is given the
			// theatre screen's remaining time as well. For example, years 3, theatre 4, fade-in 1
			// and text 2 give a lifetime of 5, ending at 9, just after the load scheduled at 8.9.
			TheatreTextScreen.lifeTime += (TheatreScreen.lifeTime - TheatreScreen.fadeInTime);
			
			TheatreTextScreen.Go();
		}	
	}
	
	public void LoadNextScene ()
    {
		Application.LoadLevel(nextSceneName);
    }
}
