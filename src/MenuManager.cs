/*
 * Runs the main menu. Start plays looping music, and each left click raycasts against the menu
 * layer. NewGame fades out both the music and a fade sprite over the sprite's lifetime and then
 * loads the introduction, and Quit exits. HowToPlay swaps the buttons for the instructions sprite,
 * and Escape swaps them back.
 */
using UnityEngine;


public class MenuManager : OakMonoBehaviour
{
	public GameObject newGame;
	public GameObject howToPlay;
	public GameObject quit;
	public FadeInFadeOutTriggeredSpriteObject fadeOutTexture;
	
	public AudioClip musicClip;
		
	public GameObject HowToPlaySprite;
	
	
	
	protected override void Awake()
	{
		base.Awake();
	}

	public void Start ()
	{
		GameMusicManager.Instance.PlayMusic(musicClip);
		GameMusicManager.Instance.audio.loop = true;
	}
	
	public void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			Debug.DrawRay(ray.origin, ray.direction * 30, Color.yellow);
	
			RaycastHit hit;
			
			// Buttons are told apart by their GameObject name, so renaming one in the scene
			// silently removes its action.
			if (Physics.Raycast(ray, out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer(GlobalConstants.MenuObjectsLayerName)))
			{
				string name = hit.collider.gameObject.name;
				
				if (name == "NewGame") {
					Invoke(LoadfirstLevel, fadeOutTexture.lifeTime);
					GameMusicManager.Instance.FadeOut(fadeOutTexture.lifeTime);
					fadeOutTexture.Go();
				}
				else if (name == "Quit") {
					Application.Quit();
				}
				else if(name == "HowToPlay")
				{
					HowToPlaySprite.SetActive(true);
					newGame.gameObject.SetActive(false);
					howToPlay.gameObject.SetActive(false);
					quit.gameObject.SetActive(false);
				}
			}
		}
        if (Input.GetKeyDown (KeyCode.Escape)) {
            HowToPlaySprite.SetActive(false);
            newGame.gameObject.SetActive(true);
            howToPlay.gameObject.SetActive(true);
            quit.gameObject.SetActive(true);
        }
	}
	
	void LoadfirstLevel() {
		Application.LoadLevel("Introduction");		
	}
}
