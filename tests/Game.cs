using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One engine, one frame loop: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the programs as a player does, on the scenes the example builds, from progress each test
/// sets up itself, and reads back what the player sees.
/// </summary>
static class Game {
	// Progress goes to a file of the test run's own, before any test touches PlayerPrefs.
	[System.Runtime.CompilerServices.ModuleInitializer]
	internal static void UseOwnProgressFile() {
		Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "runner-tests-" + Environment.ProcessId + ".txt"));
	}

	/// <summary>Loads a game scene (0 intro, 1 main) from fresh progress, after `progress` has saved its keys.</summary>
	public static void Start(int scene, Action progress = null, int level = 0) {
		PlayerPrefs.DeleteAll();
		if (progress != null)
			progress();
		Time.timeScale = 1;
		UnityEngine.Random.InitState(1);
		GameScenes.Register(level);
		SceneManager.LoadScene(scene);
		EngineLoop.Frame(1 / 30f);
	}

	/// <summary>A returning player: Sting owned and active, today's daily reward already taken.</summary>
	public static void Returning() {
		PlayerPrefs.SetInt("Sting", 1);
		PlayerPrefs.SetString("ActivePlayer", "Sting");
		PlayerPrefs.SetInt("Level_Sting", 1);
		PlayerPrefs.SetInt("Day1", DateTime.Today.DayOfYear);
		PlayerPrefs.SetInt("Daily", DateTime.Today.DayOfYear);
	}

	/// <summary>The main scene for a returning player, the fly-by skipped with a tap: the title shows.</summary>
	public static void Title(Action progress = null, int level = 0) {
		Start(1, () => { Returning(); if (progress != null) progress(); }, level);
		Host.Tap();
	}

	/// <summary>From the title into the menu.</summary>
	public static void Menu(Action progress = null) {
		Title(progress);
		Click("Button_Menu");
	}

	/// <summary>From the title into a run.</summary>
	public static void Run(Action progress = null, int level = 0) {
		Title(progress, level);
		Click("Button_Play");
	}

	// Puts a fire obstacle just ahead of the running player and lets the player run into it
	// (again if the dragon's clearing of its fire, a scaled second after the track is laid, took it away).
	public static void Die() {
		Transform player = Player_Controller.instance.transform;
		GameObject fire = GameObject.Find("Dragon").GetComponent<DragonController>().fireObstacle[1];
		do {
			fire.SetActive(false);
			fire.transform.position = player.position + player.forward * 3;
			fire.SetActive(true);
			Host.Wait(1 / 30f);
		} while (!fire.activeSelf);
		Host.Wait(0.3f);
	}

	// A death, the revive given up: the results after the music fade.
	public static void Results() {
		Die();
		Click("Button_NoReviveGO");
		Click("Button_SkipSaveMe");
		Host.Wait(1.2f);
	}

	public static void Click(string name) {
		Assert.Equal("", Host.Click(name));
	}

	public static bool Clickable(string name) {
		return Host.Show().Contains("\n  " + name + "\n");
	}

	public static bool Shown(string name) {
		return GameObject.Find(name) != null;
	}

	public static T Get<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	public static string Text(string name) {
		return Get<UILabel>(name).text;
	}
}

public class IntroTests {
	[Fact]
	public void FlyByOpensTheTitleAndATapSkipsIt() {
		Game.Start(1, Game.Returning);
		Assert.False(Game.Clickable("Button_Play"));
		Host.Wait(7.5f);
		Assert.True(Game.Get<UITexture>("Logo_Texture").enabled);
		Assert.InRange(Game.Get<UITexture>("Logo_Texture").color.a, 0.2f, 0.8f);
		Host.Wait(3);
		Assert.Equal(Color.white, Game.Get<UISprite>("Logo_Sprite").color);
		Assert.True(Game.Clickable("Button_Play"));
		Assert.Equal(55, Camera.main.farClipPlane);

		Game.Title();
		Assert.True(Game.Clickable("Button_Play"));
		Assert.Equal(Color.white, Game.Get<UITexture>("Logo_Texture").color);
		Assert.Equal(new Vector3(0, 7.634f, -60.77f), Camera.main.transform.position);
	}
}
