// The host's scene builders: each makes the objects that a scene's scripts point at, with short
// times and blank placeholder art and sound, as a loaded scene has them.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Level names in play order: an age's index also picks its scene manager in _reactions and its
	/// mover, and the Age scene at index i names Ages[i + 1] next, the last one Final.
	/// </summary>
	public static readonly string[] Ages = { "5Years", "15Years", "25Years", "35Years", "45Years" };

	/// <summary>
	/// Indexed by age, so it must match Ages in order and length; a shorter array throws
	/// IndexOutOfRangeException in Age.
	/// </summary>
	static readonly Action[] _reactions = { Reactions<Scene5YearsManager>, Reactions<Scene15YearsManager>,
		Reactions<Scene25YearsManager>, Reactions<Scene35YearsManager>, Reactions<Scene45YearsManager> };

	/// Zigzag, wave and shrinking circle, taken in turn by the ages' prefabs.
	static readonly Action<GameObject>[] _movers = {
		go => { SawMovement m = go.AddComponent<SawMovement>(); m.speed = 0.01f; m.toothLength = 0.3f; },
		go => { SinMovement m = go.AddComponent<SinMovement>(); m.speed = 0.01f; m.angleSpeed = 0.1f; },
		go => { SpiralMovement m = go.AddComponent<SpiralMovement>(); m.speed = 1; m.radius = 0.5f; } };

	/// <summary>
	/// Load looks levels up in this table by name, so a level that is not registered throws
	/// KeyNotFoundException.
	/// </summary>
	public static void Register()
	{
		Player.Scenes["Menu"] = Menu;
		Player.Scenes["Introduction"] = Introduction;
		Player.Scenes["Final"] = Final;
		for (int i = 0; i < Ages.Length; i++)
		{
			// A copy per pass: the lambda would otherwise capture the one loop variable and, when
			// run, see i equal to Ages.Length and index past the end.
			int age = i;
			Player.Scenes[Ages[i]] = () => Age(age);
		}
	}

	/// <summary>
	/// Builders run while Player._building is set, so no Awake runs until Load has built the whole
	/// scene and every field set here is in place.
	/// </summary>
	static void Menu()
	{
		MenuManager menu = new GameObject("MenuManager").AddComponent<MenuManager>();
		// With 100 pixels a unit about the screen centre, the buttons at y 0.8, 0 and -0.8 sit at
		// pixel y 440, 360 and 280, where the menu test clicks.
		menu.newGame = Button("NewGame", 0.8f);
		menu.howToPlay = Button("HowToPlay", 0);
		menu.quit = Button("Quit", -0.8f);
		menu.fadeOutTexture = Fader<FadeInFadeOutTriggeredSpriteObject>("FadeOut", 1, 1, 0);
		menu.HowToPlaySprite = Sprite("HowToPlayScreen", 0, 0, 1, false);
		menu.musicClip = Clip("menu", 60);
	}

	static void Introduction()
	{
		IntermezzoManager intermezzo = new GameObject("IntermezzoManager").AddComponent<IntermezzoManager>();
		intermezzo.YearsScreen = Fader<FadeInFadeOutTriggeredSpriteObject>("YearsScreen", 2, 0.5f, 0.5f);
		intermezzo.TheatreScreen = Fader<FadeInFadeOutTriggeredSpriteObject>("TheatreScreen", 3, 1, 0.5f);
		intermezzo.TheatreTextScreen = Fader<FadeInFadeOutTriggeredSpriteObject>("TheatreTextScreen", 1, 0.5f, 0.5f);
		intermezzo.nextSceneName = Ages[0];
		intermezzo.musicClip = Clip("intermezzo", 60);
	}

	static void Age(int age)
	{
		new GameObject("InputManager").AddComponent<InputManager>();
		GameStateManager state = new GameObject("GameStateManager").AddComponent<GameStateManager>();
		state.scoreForWin = 3;
		state.scoreForLoss = 3;

		GameObject spawner = new GameObject("Spawner");
		GameAreaObjectsGenerator generator = spawner.AddComponent<GameAreaObjectsGenerator>();
		// A 6 by 4 box about the spawner's origin, so the area spans x -3 to 3 and y -2 to 2, the
		// range the spawner test checks.
		generator.SpawnBox = spawner.AddComponent<BoxCollider2D>();
		generator.SpawnBox.size = new Vector2(6, 4);
		generator.spawnIntervalRandomMin = 0.5f;
		generator.spawnIntervalRandomMax = 1;
		generator.lifeTimeRandomMin = 3;
		generator.lifeTimeRandomMax = 5;
		// The sound and effect templates are left inactive, so neither awakes (the stub's
		// ParticleSystem logs an effect on Awake) and neither is in Player.Active; Instantiate
		// makes active copies, which then awake.
		GameObject source = new GameObject("PickSound");
		source.AddComponent<AudioSource>();
		source.AddComponent<AdhocAudioSource>();
		source.SetActive(false);
		GameObject effect = new GameObject("PickEffect");
		effect.AddComponent<ParticleSystem>();
		effect.SetActive(false);
		generator.gameAreaPrefabs = new List<GameAreaObject>();
		foreach (eObjectPickedType type in new[] { eObjectPickedType.Right, eObjectPickedType.Wrong })
		{
			// The prefabs are inactive and start at alpha 0; the names Right and Wrong give the
			// Right(Clone) and Wrong(Clone) copies the tests look for.
			GameAreaObject prefab = Fader<GameAreaObject>(type.ToString(), 0, 0.5f, 0.5f, false);
			prefab.gameObject.layer = LayerMask.NameToLayer(GlobalConstants.GameAreaObjectsLayerName);
			prefab.gameObject.AddComponent<Collider>().size = new Vector3(0.6f, 0.6f, 1);
			prefab.objectType = type;
			prefab.pickSound = Clip(type + "Pick", 0.5f);
			prefab.AdhocAudioSourcePrefab = source.GetComponent<AdhocAudioSource>();
			prefab.objeckPickEffectPrefab = effect.GetComponent<ParticleSystem>();
			// Movers cycle by age: ages 0 and 3 zigzag, 1 and 4 wave, 2 circles.
			_movers[age % _movers.Length](prefab.gameObject);
			generator.gameAreaPrefabs.Add(prefab);
		}
		// Trigger walls just outside the spawn area: the left one spans x -4.5 to -3.5, so an
		// object 0.6 wide at x -3 reaches only -3.3 and does not overlap it at once.
		Wall(-4, 0, 1, 5);
		Wall(4, 0, 1, 5);
		Wall(0, 2.9f, 9, 1);
		Wall(0, -2.9f, 9, 1);

		TransitionManager transition = new GameObject("TransitionManager").AddComponent<TransitionManager>();
		transition.nextSceneName = age + 1 < Ages.Length ? Ages[age + 1] : "Final";
		transition.BlackBackgroundFadeIn = Fader<FadeInFadeOutTriggeredSpriteObject>("BlackFadeIn", 1, 1, 0, false);
		transition.SuccessScreen = Fader<FadeInFadeOutTriggeredSpriteObject>("SuccessScreen", 2, 0.5f, 0.5f, false);
		transition.BlackBackground = Sprite("BlackBackground", 0, 0, 1, false).GetComponent<SpriteRenderer>();

		GameOverManager gameOver = new GameObject("GameOverManager").AddComponent<GameOverManager>();
		gameOver.gameOverFadeInDuration = 1;
		gameOver.gameOverTextureDuration = 2;
		gameOver.fadeIntoBlackDuration = 1;
		gameOver.gameOverTexture = new Texture { name = "gameover" };
		gameOver.blackTexture = new Texture { name = "black" };

		new GameObject("GuiManager").AddComponent<GuiManager>().frame = new Texture { name = "frame" };
		_reactions[age]();
	}

	static void Final()
	{
		FinalSceneManager final = new GameObject("FinalSceneManager").AddComponent<FinalSceneManager>();
		final.final1 = Fader<FadeInFadeOutTriggeredSpriteObject>("Final1", 3, 0.5f, 0.5f);
		final.final2 = Fader<FadeInFadeOutTriggeredSpriteObject>("Final2", 3, 0.5f, 0.5f);
		final.rollingTexture = Sprite("Credits", 0, -6, 1, false).GetComponent<SpriteRenderer>();
		final.rollingSpeed = 0.05f;
		final.finalMusic = Clip("final", 20);
	}

	/// The scene manager with an Animator of its own for each Animator field, named after the field.
	static void Reactions<T>() where T : Component
	{
		T manager = new GameObject(typeof(T).Name).AddComponent<T>();
		// GetFields gives public fields only, so a private Animator field stays null; each
		// animator's object has the field's name, and SetTrigger logs name.trigger, such as
		// HappyAnimation.Run.
		foreach (FieldInfo field in typeof(T).GetFields())
			if (field.FieldType == typeof(Animator))
				field.SetValue(manager, new GameObject(field.Name).AddComponent<Animator>());
	}

	static GameObject Sprite(string name, float x, float y, float alpha, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		// Called only from builders, so the Wake that SetActive runs does nothing until Load wakes
		// the scene.
		go.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
		go.SetActive(active);
		return go;
	}

	static T Fader<T>(string name, float lifeTime, float fadeInTime, float fadeOutTime, bool active = true) where T : FadeInFadeOutSpriteObject
	{
		T fader = Sprite(name, 0, 0, 0, active).AddComponent<T>();
		fader.lifeTime = lifeTime;
		fader.fadeInTime = fadeInTime;
		fader.fadeOutTime = fadeOutTime;
		return fader;
	}

	static GameObject Button(string name, float y)
	{
		GameObject button = Sprite(name, 0, y, 1);
		button.layer = LayerMask.NameToLayer(GlobalConstants.MenuObjectsLayerName);
		// A 2 by 0.6 box, 200 by 60 pixels, so the NewGame button takes clicks from pixel y 410 to
		// 470.
		button.AddComponent<Collider>().size = new Vector3(2, 0.6f, 1);
		return button;
	}

	static void Wall(float x, float y, float width, float height)
	{
		GameObject wall = new GameObject("Wall");
		wall.transform.position = new Vector3(x, y, 0);
		wall.AddComponent<WallControl>();
		Collider collider = wall.AddComponent<Collider>();
		collider.size = new Vector3(width, height, 1);
		// As triggers, walls' behaviours get OnTriggerEnter each time another active collider
		// starts to overlap them.
		collider.isTrigger = true;
	}

	static AudioClip Clip(string name, float length)
	{
		return new AudioClip { name = name, length = length };
	}
}
