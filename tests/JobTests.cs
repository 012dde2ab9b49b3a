/*
 * Drives the game through the host, as a player would: Game.Start or Play sets up a scene,
 * Game.Command and Game.Wait play frames, and each test then checks the objects, alpha values,
 * music, GUI draws and log lines the scripts leave. Each test begins with Game.Start, whose
 * Player.Reset destroys every object and reseeds the random numbers, so spawns repeat from run to
 * run and one test's state does not reach the next. The helpers find only active objects by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// One test a job of the game, played through the scenes that example/ builds.
public class JobTests
{
	/// <summary>
	/// Active objects only, so a destroyed or inactive object gives null; among equal names the
	/// earliest created wins.
	/// </summary>
	internal static GameObject Find(string name)
	{
		return Player.Active().FirstOrDefault(go => go.name == name);
	}

	internal static float Alpha(GameObject go)
	{
		return go.GetComponent<SpriteRenderer>().color.a;
	}

	internal static void Click(GameObject go)
	{
		// The camera sits at x, y 0 with 100 pixels a unit about the screen centre, so an object
		// at (1.5, -0.8) is clicked at 790, 280.
		Game.Command(string.Format("click {0} {1}", 640 + go.transform.position.x * 100, 360 + go.transform.position.y * 100));
	}

	/// Plays frames until an object of that name is active.
	internal static GameObject Spawned(string name)
	{
		// At most 500 frames, ten seconds of play; past that it returns null.
		for (int i = 0; i < 500 && Find(name) == null; i++)
			Game.Wait(Game.FrameTime);
		return Find(name);
	}

	internal static void Play(string level)
	{
		Game.Start();
		Player.Load(level);
	}

	static AudioSource Music { get { return GameMusicManager.Instance.audio; } }

	static float Drawn(string texture)
	{
		// Single throws unless exactly one draw of that texture happened in the last GUI pass.
		return Player.Drawn.Single(d => d.texture.name == texture).color.a;
	}

	static float Distance(Vector3 a, Vector3 b)
	{
		return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
	}

	[Fact]
	public void MenuPlaysMusicShowsHowToPlayStartsAGameAndQuits()
	{
		Game.Start();
		Assert.Equal("menu", Music.clip.name);
		Assert.True(Music.loop);
		// Pixel 100, 100 misses every button; 640, 360 hits HowToPlay, 640, 440 NewGame and 640,
		// 280 Quit.
		Game.Command("click 100 100");
		Assert.True(Find("NewGame") != null && Find("HowToPlayScreen") == null && Alpha(Find("FadeOut")) == 0);
		Game.Command("click 640 360");
		Assert.NotNull(Find("HowToPlayScreen"));
		Assert.True(Find("NewGame") == null && Find("HowToPlay") == null && Find("Quit") == null);
		Game.Command("key Escape");
		Assert.Null(Find("HowToPlayScreen"));
		Assert.True(Find("NewGame") != null && Find("HowToPlay") != null && Find("Quit") != null);
		Game.Command("click 640 440");
		Game.Wait(0.5f);
		Assert.Equal(0.5f, Alpha(Find("FadeOut")), 1);
		Assert.Equal(0.5f, Music.volume, 1);
		// The click's frame plus 25 and 22 frames make 48, 0.96 seconds, with Menu still loaded;
		// five more frames bring Introduction.
		Game.Wait(0.44f);
		Assert.Equal("Menu", Application.loadedLevelName);
		Game.Wait(0.1f);
		Assert.Equal("Introduction", Application.loadedLevelName);
		Game.Start();
		Game.Command("click 640 280");
		Assert.True(Player.Ended);
	}

	[Fact]
	public void IntermezzoShowsItsScreensInTurnAndLoadsTheNextScene()
	{
		Play("Introduction");
		Game.Wait(1);
		Assert.Equal("intermezzo", Music.clip.name);
		Assert.True(Find("YearsScreen") != null && Find("TheatreScreen") == null);
		Game.Wait(1.5f);
		Assert.True(Find("YearsScreen") == null && Find("TheatreScreen") != null && Find("TheatreTextScreen") == null);
		Game.Wait(1);
		// Scenes builds this screen with lifeTime 1, so this checks that it has become 3 during
		// play.
		Assert.Equal(3, Find("TheatreTextScreen").GetComponent<FadeInFadeOutTriggeredSpriteObject>().lifeTime);
		Game.Wait(2.36f);
		Assert.Equal("Introduction", Application.loadedLevelName);
		Game.Wait(0.1f);
		Assert.Equal("5Years", Application.loadedLevelName);
	}

	[Fact]
	public void SpawnerFadesRandomObjectsInInsideTheBoxAndReusesThem()
	{
		Play("5Years");
		HashSet<GameObject> seen = new HashSet<GameObject>();
		HashSet<float> turns = new HashSet<float>();
		GameObject[] before = new GameObject[0];
		bool reused = false;
		// 1000 frames, 20 seconds; an object active now but not last frame counts as new, and as
		// reused if it was seen before.
		for (int i = 0; i < 1000; i++)
		{
			Game.Wait(Game.FrameTime);
			GameObject[] now = Player.Active().Where(go => go.GetComponent<GameAreaObject>() != null).ToArray();
			foreach (GameObject go in now.Except(before))
			{
				reused |= seen.Contains(go);
				turns.Add(go.transform.rotation.eulerAngles.z);
				Assert.InRange(go.transform.position.x, -3, 3);
				Assert.InRange(go.transform.position.y, -2, 2);
				Assert.Equal(0, Alpha(go));
			}
			seen.UnionWith(now);
			before = now;
		}
		Assert.True(reused);
		Assert.True(turns.Count > 1);
		Assert.Equal(new[] { "Right(Clone)", "Wrong(Clone)" }, seen.Select(go => go.name).Distinct().OrderBy(n => n));
		Assert.Contains(seen, go => Alpha(go) > 0.9f);
	}

	/// <summary>
	/// The expected lines are field name and trigger, as Reactions names each Animator's object
	/// after its field and SetTrigger logs name.trigger.
	/// </summary>
	[Theory]
	[InlineData("5Years", "HappyAnimation.Run", "MisbehaveAnimation.Run")]
	[InlineData("15Years", "PorotaAnimator.Happy", "AngerAnimator.Anger")]
	[InlineData("25Years", "ActressAnimator.Excited", "WinstonAnimator.Fail")]
	[InlineData("35Years", "PublikumSumAnimator.Sum", "SadAnimator.Sad")]
	[InlineData("45Years", "WinstonStarAnimator.Pop", "SadAnimator.Sad")]
	public void APickSoundsShowsTheEffectHidesTheObjectAndTriggersTheScene(string level, string right, string wrong)
	{
		Play(level);
		foreach (string kind in new[] { "Right", "Wrong" })
		{
			GameObject picked = Spawned(kind + "(Clone)");
			Vector3 at = picked.transform.position;
			// Cleared so only the click's own lines are checked.
			Player.Log.Clear();
			Click(picked);
			Assert.False(picked.activeSelf);
			Assert.Contains(kind == "Right" ? right : wrong, Player.Log);
			Assert.Contains(kind + "Pick at " + at, Player.Log);
			Assert.Contains("effect at " + at, Player.Log);
			Assert.NotNull(Find("PickSound(Clone)"));
		}
		// 0.52 seconds is 26 frames, just past the pick clip's length of 0.5.
		Game.Wait(0.52f);
		Assert.Null(Find("PickSound(Clone)"));
	}

	[Fact]
	public void EnoughRightPicksFadeToBlackShowSuccessAndLoadTheNextAge()
	{
		Play("5Years");
		for (int i = 0; i < 3; i++)
			Click(Spawned("Right(Clone)"));
		Assert.True(Find("BlackFadeIn") != null && Find("SuccessScreen") == null);
		Game.Wait(1);
		Assert.True(Find("SuccessScreen") != null && Find("BlackBackground") != null);
		Game.Wait(0.96f);
		Assert.Equal(0.6f, Music.volume, 1);
		Game.Wait(0.96f);
		Assert.Equal("5Years", Application.loadedLevelName);
		Game.Wait(0.1f);
		Assert.Equal("15Years", Application.loadedLevelName);
	}

	[Fact]
	public void EnoughWrongPicksShutTheSpawnerAndFadeToGameOverThenBlackThenMenu()
	{
		Play("5Years");
		for (int i = 0; i < 3; i++)
			Click(Spawned("Wrong(Clone)"));
		Game.Wait(0.5f);
		Assert.Null(Find("Spawner"));
		Assert.DoesNotContain(Player.Active(), go => go.GetComponent<GameAreaObject>() != null);
		Assert.Equal(0.5f, Drawn("gameover"), 1);
		Assert.Equal(0, Drawn("black"));
		Game.Wait(1.5f);
		Assert.Equal(1, Drawn("black"), 1);
		Game.Wait(0.9f);
		Assert.Equal("5Years", Application.loadedLevelName);
		Game.Wait(0.2f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void FinalScenePlaysItsScreensThenRollsTheCreditsOnceAndLoadsMenu()
	{
		Play("Final");
		Game.Wait(1.9f);
		Assert.Equal("final", Music.clip.name);
		Assert.False(Music.loop);
		Assert.True(Alpha(Find("Final1")) > 0.9f && Alpha(Find("Final2")) == 0);
		Game.Wait(0.4f);
		Assert.True(Alpha(Find("Final2")) > 0);
		GameObject credits = Spawned("Credits");
		float y = credits.transform.position.y;
		Game.Wait(Game.FrameTime);
		// Checks a rise of 0.05 per frame, the scene's rollingSpeed, to three decimals.
		Assert.Equal(0.05f, credits.transform.position.y - y, 3);
		Game.Wait(Game.FrameTime);
		Assert.Equal(0.1f, credits.transform.position.y - y, 3);
		Game.Wait(10.92f);
		Assert.InRange(credits.transform.position.y, 6.4f, 6.45f);
		Assert.Equal("Final", Application.loadedLevelName);
		Game.Wait(0.06f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	/// Positions of the first spawned Right object, from its spawn on, over a number of frames.
	static Vector3[] Track(string level, int frames)
	{
		Play(level);
		GameObject go = Spawned("Right(Clone)");
		Vector3[] path = new Vector3[frames + 1];
		// Records before each frame, so path holds frames + 1 positions and path[0] is where the
		// object was first found; one more frame plays after the last record.
		for (int i = 0; i <= frames; i++, Game.Wait(Game.FrameTime))
			path[i] = go.transform.position;
		return path;
	}

	[Fact]
	public void MoversMoveByTheirRulesAndWallsHideOnlyGameAreaObjects()
	{
		Vector3[] saw = Track("5Years", 40);
		Vector3 first = new Vector3(saw[1].x - saw[0].x, saw[1].y - saw[0].y);
		Vector3 later = new Vector3(saw[40].x - saw[39].x, saw[40].y - saw[39].y);
		// 0.0141 is 0.01 times the square root of 2, a diagonal step; a zero dot product with the
		// step 39 frames later means the path has turned by a right angle.
		Assert.Equal(0.0141f, Distance(saw[1], saw[0]), 4);
		Assert.Equal(0.0141f, Distance(saw[40], saw[39]), 4);
		Assert.Equal(0, first.x * later.x + first.y * later.y, 5);

		GameObject picked = Spawned("Right(Clone)");
		GameObject other = new GameObject("Other");
		other.AddComponent<Collider>().size = new Vector3(0.6f, 0.6f, 1);
		// Both sit inside the left wall at x -4; one frame later only the game-area object should
		// have been hidden.
		picked.transform.position = other.transform.position = new Vector3(-4, 0, 0);
		Game.Wait(Game.FrameTime);
		Assert.False(picked.activeSelf);
		Assert.True(other.activeSelf);
		Vector3[] wave = Track("15Years", 16);
		Assert.Equal(0.0141f, Distance(wave[1], wave[0]), 4);
		Assert.Equal(0.01f, Distance(wave[16], wave[15]), 4);
		Vector3[] spiral = Track("25Years", 41);
		Assert.Equal(0.5f, Distance(spiral[1], spiral[0]), 4);
		// The first step equals the radius 0.5, and 41 frames on the object is 0.46 from where it
		// was first found.
		Assert.Equal(0.46f, Distance(spiral[41], spiral[0]), 4);
	}

	[Fact]
	public void OneMusicPlayerSurvivesLoadsAndPlaysAndFadesItsClip()
	{
		Game.Start();
		GameMusicManager music = GameMusicManager.Instance;
		Player.Load("Introduction");
		Game.Wait(0.1f);
		// Checks that the manager, and so its object, survives the load.
		Assert.Same(music, GameMusicManager.Instance);
		Assert.Equal("intermezzo", Music.clip.name);
		music.FadeOut(2);
		Game.Wait(1);
		Assert.Equal(0.5f, Music.volume, 1);
		music.PlayMusic(Music.clip);
		Game.Wait(0.5f);
		Assert.Equal(1, Music.volume);
		music.FadeOut(1);
		Game.Wait(1.1f);
		Assert.Equal(0, Music.volume, 1);
	}

	[Fact]
	public void GameScenesDrawTheFrameOverTheScreenInEveryGuiPass()
	{
		Game.Start();
		// The menu's first frame draws nothing through GUI.
		Assert.Empty(Player.Drawn);
		Player.Load("5Years");
		for (int i = 0; i < 3; i++)
		{
			Game.Wait(Game.FrameTime);
			// Drawn uses Single, so this also checks the frame is drawn exactly once each pass.
			Assert.Equal(1, Drawn("frame"));
		}
	}
}
