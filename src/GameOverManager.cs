/*
 * Runs the game-over screen. GameOver stops the spawner and starts a clock, which Update turns
 * into two alphas: one fades in the game-over texture, and the other fades to black near the end.
 * OnGUI draws both layers full-screen and then restores the previous GUI alpha and depth.
 */
using UnityEngine;

public class GameOverManager : SceneSingleton<GameOverManager>
{
	public float gameOverFadeInDuration;
	public float gameOverTextureDuration;
	public Texture gameOverTexture;
	public Texture blackTexture;
	public float fadeIntoBlackDuration;
	
	bool _started;
	float _timePassed;
	float _alpha;
	float _fadeIntoBlackAlpha;
	
	protected override void Awake()
	{
		base.Awake();
	}
	
	public void Start ()
	{
	}
	
	public void Update ()
	{
		if (_started)
		{
			_timePassed += Time.deltaTime;
			_alpha = _timePassed / gameOverFadeInDuration;
			
			if (_timePassed > gameOverTextureDuration - fadeIntoBlackDuration)
				_fadeIntoBlackAlpha = 1 - (gameOverTextureDuration - _timePassed) / fadeIntoBlackDuration;
		}
			
		// Once the fade-in is done, the menu load is scheduled while none is pending.
		if ( _timePassed > gameOverFadeInDuration && IsInvoking(LoadStartScene) == false)
			Invoke(LoadStartScene, gameOverTextureDuration);
	}
	
	public void OnGUI ()
    {
		float tempAlpha = GUI.color.a;
		int tempDepth = GUI.depth;
		
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, _alpha);
		GUI.depth = 1;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), gameOverTexture);
		
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, _fadeIntoBlackAlpha);
		GUI.depth = 0;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackTexture);

		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, tempAlpha);		
		GUI.depth = tempDepth;
	}
	
	public void GameOver()
    {
		_started = true;
		GameAreaObjectsGenerator.Instance.ShutDown();
	}
	
	void LoadStartScene()
    {
		Application.LoadLevel("Menu");
	}
}
