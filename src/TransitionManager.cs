/*
 * Runs the win transition once GoToNextScene sets the started flag. A black fade sprite is shown
 * first, and after its lifetime the background and success screen appear while the music fades out
 * over the success screen's lifetime plus its fade-out. Once both lifetimes have passed, the next
 * scene loads.
 */
using UnityEngine;

public class TransitionManager : SceneSingleton<TransitionManager>
{
	public string nextSceneName;
	public float fadeOutTime;
	public float transitionScreenDuration;
	public Texture fadeTexture;
	
	public FadeInFadeOutTriggeredSpriteObject BlackBackgroundFadeIn;
	public FadeInFadeOutTriggeredSpriteObject SuccessScreen;
	
	public SpriteRenderer BlackBackground;
	
	bool _started;
	float _timePassed;
	float _alpha;
	
	public void Update ()
	{
		if(_started) {
			_timePassed += Time.deltaTime;
		}
		
		if (_started && BlackBackgroundFadeIn.gameObject.activeSelf == false) {
			BlackBackgroundFadeIn.gameObject.SetActive(true);
			BlackBackgroundFadeIn.Initialize();
			BlackBackgroundFadeIn.Go();
		}
		
		if(_timePassed > BlackBackgroundFadeIn.lifeTime && SuccessScreen.gameObject.activeSelf == false) {
			BlackBackground.gameObject.SetActive(true);
			SuccessScreen.gameObject.SetActive(true);
			
			SuccessScreen.Initialize();
			SuccessScreen.Go();
			GameMusicManager.Instance.FadeOut(SuccessScreen.lifeTime + SuccessScreen.fadeOutTime);
		}
		
		if(_timePassed > BlackBackgroundFadeIn.lifeTime + SuccessScreen.lifeTime) {
			LoadNextScene();
		}
	}
	
	public void OnGUI()
	{
	}
	
	public void GoToNextScene()
	{
		_started=true;
	}
	
	void LoadNextScene ()
	{
		Application.LoadLevel(nextSceneName);
	}
}
