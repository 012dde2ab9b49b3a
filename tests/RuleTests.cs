/*
 * Tests fader sprites, the object cache, the game state manager, the spawn generator, pick effects
 * and scene singletons by driving them through Player and Game and checking values after simulated
 * waits. Parallel runs are off because the tests share singletons and the loaded scene, and most
 * tests begin by resetting the player or playing a scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// The rules that the jobs rest on.
public class RuleTests
{
	static T Fader<T>(float lifeTime, float fadeInTime, float fadeOutTime, bool reverse = false) where T : FadeInFadeOutSpriteObject
	{
		GameObject go = new GameObject("fader");
		// The object stays inactive while the component is added, so its Awake and OnEnable wait
		// until the lifetime and fade times are assigned.
		go.SetActive(false);
		go.AddComponent<SpriteRenderer>();
		T fader = go.AddComponent<T>();
		fader.lifeTime = lifeTime;
		fader.fadeInTime = fadeInTime;
		fader.fadeOutTime = fadeOutTime;
		fader.reverse = reverse;
		go.SetActive(true);
		fader.Initialize();
		return fader;
	}

	static float Alpha(FadeInFadeOutSpriteObject fader)
	{
		return fader.GetComponent<SpriteRenderer>().color.a;
	}

	[Fact]
	public void FaderFadesInHoldsFadesOutAndSwitchesOff()
	{
		Player.Reset();
		// Each fader has a lifetime of 4 s, a 2 s fade in and a 1 s fade out.
		FadeInFadeOutSpriteObject plain = Fader<FadeInFadeOutSpriteObject>(4, 2, 1);
		FadeInFadeOutSpriteObject reversed = Fader<FadeInFadeOutSpriteObject>(4, 2, 1, true);
		FadeInFadeOutTriggeredSpriteObject triggered = Fader<FadeInFadeOutTriggeredSpriteObject>(4, 2, 1);
		Game.Wait(0.5f);
		// At 0.5 s the alpha is 0.5 / 2 = 0.25, and the reversed fader shows 1 - 0.25 = 0.75.
		Assert.Equal(0.25f, Alpha(plain), 2);
		Assert.Equal(0.75f, Alpha(reversed), 2);
		// The triggered fader stays invisible until Go is called.
		Assert.Equal(0, Alpha(triggered));
		triggered.Go();
		Game.Wait(0.5f);
		// Its clock starts at Go, so 0.5 s later it also reads 0.25.
		Assert.Equal(0.25f, Alpha(triggered), 2);
		Game.Wait(1.5f);
		// At 2.5 s the fade in is finished.
		Assert.InRange(Alpha(plain), 0.98f, 1);
		Game.Wait(0.9f);
		// At 3.4 s the fade out, running from 3 s to 4 s, gives 1 - 0.4 = 0.6, mirrored as 0.4.
		Assert.Equal(0.6f, Alpha(plain), 2);
		Assert.Equal(0.4f, Alpha(reversed), 2);
		Assert.True(plain.gameObject.activeSelf);
		Game.Wait(0.62f);
		// At 4.02 s the lifetime has passed, and the fader has deactivated itself.
		Assert.False(plain.gameObject.activeSelf);
	}

	[Fact]
	public void CacheHandsBackInactiveObjectsUnderTheirKey()
	{
		Player.Reset();
		GameObjectCache cache = GameObjectCache.Instance;
		cache.Clear();
		GameObject first = cache.Get("a");
		GameObject second = cache.Get("a");
		Assert.NotSame(first, second);
		cache.Return(first);
		// An object returned under key "a" is not handed out for "b".
		Assert.NotSame(first, cache.Get("b"));
		GameObject initialized = null;
		// A reused object is reactivated and passed to the callback.
		Assert.Same(first, cache.Get("a", go => initialized = go));
		Assert.Same(first, initialized);
		Assert.True(first.activeSelf);
		cache.Return(second);
		cache.Clear();
		Assert.NotSame(second, cache.Get("a"));
	}

	[Fact]
	public void GameStateFiresAtTheThresholdsAndTellsListenersAfter()
	{
		JobTests.Play("5Years");
		Game.Wait(Game.FrameTime);
		GameStateManager state = GameStateManager.Instance;
		List<bool> spawning = new List<bool>();
		// Records whether a Spawner still exists when each pick event is raised.
		state.ObjectPickedEvent += picked => spawning.Add(JobTests.Find("Spawner") != null);
		foreach (eObjectPickedType picked in new[] { eObjectPickedType.Wrong, eObjectPickedType.Wrong, eObjectPickedType.Right, eObjectPickedType.Right, eObjectPickedType.Wrong })
			state.ObjectPicked(picked);
		// The third wrong pick stops spawning before listeners are told.
		Assert.Equal(new[] { true, true, true, true, false }, spawning);
		Game.Wait(Game.FrameTime);
		Assert.Null(JobTests.Find("BlackFadeIn"));
		// The third right pick brings in BlackFadeIn after a frame.
		state.ObjectPicked(eObjectPickedType.Right);
		Game.Wait(Game.FrameTime);
		Assert.NotNull(JobTests.Find("BlackFadeIn"));
	}

	[Fact]
	public void SpawnedLifetimeIsRaisedToFitBothFades()
	{
		JobTests.Play("5Years");
		Assert.InRange(JobTests.Spawned("Right(Clone)").GetComponent<GameAreaObject>().lifeTime, 3, 5);
		// These lifetimes are shorter than the fades, so new spawns are raised to 1.
		GameAreaObjectsGenerator.Instance.lifeTimeRandomMin = 0.2f;
		GameAreaObjectsGenerator.Instance.lifeTimeRandomMax = 0.5f;
		Game.Wait(1.2f);
		GameAreaObject[] later = Player.Active().Select(go => go.GetComponent<GameAreaObject>()).Where(o => o != null && o.lifeTime < 3).ToArray();
		Assert.NotEmpty(later);
		Assert.All(later, o => Assert.Equal(1, o.lifeTime));
	}

	[Fact]
	public void PickEffectIsMadeOnceThenMovedToTheNextPick()
	{
		JobTests.Play("5Years");
		GameAreaObject picked = JobTests.Spawned("Right(Clone)").GetComponent<GameAreaObject>();
		picked.GetPicked();
		picked.gameObject.SetActive(true);
		picked.transform.position = new Vector3(1, 1, 0);
		// The second pick must move the one existing effect, which Single checks.
		picked.GetPicked();
		GameObject effect = Player.Active().Single(go => go.name == "PickEffect(Clone)");
		Assert.True(effect.transform.position.x == 1 && effect.transform.position.y == 1);
	}

	[Fact]
	public void SceneSingletonFindsTheNextScenesInstanceWhileTheMusicPlayerStays()
	{
		Game.Start();
		GameMusicManager music = GameMusicManager.Instance;
		Player.Load("5Years");
		GameStateManager first = GameStateManager.Instance;
		Player.Load("15Years");
		// The scene singleton resolves to the new scene's manager, while the music manager stays
		// the same.
		Assert.NotSame(first, GameStateManager.Instance);
		Assert.True(GameStateManager.Instance.gameObject.activeInHierarchy);
		Assert.Same(music, GameMusicManager.Instance);
	}
}
