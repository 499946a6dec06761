/*
 * Drives the game end to end through the Game, Host and EngineLoop helpers. Each test starts a
 * run, a title screen or a viewer scene, advances time with Host.Wait or single EngineLoop frames,
 * and presses UI buttons by name. It then checks panel visibility, labels, Time.timeScale,
 * PlayerPrefs keys, recorded sounds and transform positions. Singletons such as
 * Player_Controller.instance, UIManager.instance and CoinManager.instance are read after a run
 * starts. Steps inside a test depend on the state left by earlier steps, so their order matters,
 * and many checks use ranges because movement depends on frame stepping.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The run and what happens in it: pause, death and revive, the level-6 boss cutscene, the chase
/// camera, the dragon, the bomb, the level-up and tutorial panels; and the cutscene viewer.
/// </summary>
public class RunTests {

	/// <summary>
	/// Read on every access, so after a restart it follows whatever Player_Controller.instance is
	/// then.
	/// </summary>
	static Transform Player {
		get { return Player_Controller.instance.transform; }
	}

	// A press and release `dx`, `dy` pixels apart (y up).
	static void Drag(float dx, float dy) {
		// Starting at the screen centre keeps both the press and the offset release on screen. A
		// frame after each mouse event lets the press and the release land in separate updates.
		Vector3 start = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		EngineLoop.Mouse(true, start);
		EngineLoop.Frame(1 / 30f);
		EngineLoop.Mouse(false, start + new Vector3(dx, dy, 0));
		EngineLoop.Frame(1 / 30f);
	}

	/// <summary>
	/// Distance is Euclidean, so the tolerance bounds the whole offset, not each axis. With the
	/// default 0.1, an offset of (0,0,0.08) passes, but (0.08,0.08,0) fails because its length is
	/// about 0.113.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.1f) {
		Assert.True(Vector3.Distance(expected, actual) < tolerance, "expected " + expected + ", got " + actual);
	}

	static float Pitch() {
		// eulerAngles.x runs from 0 to 360, so a one-degree upward tilt reads 359. DeltaAngle from
		// 0 maps it to -1, which lets range checks around zero work, while a 3.6 downward tilt
		// stays 3.6.
		return Mathf.DeltaAngle(0, Camera.main.transform.eulerAngles.x);
	}

	// Pause, resume, restart and back to the menu
	[Fact]
	public void PauseResumesAfterACountdownRestartsOrLeavesForTheMenu() {
		Game.Run();
		Game.Click("Button_Pause");
		Assert.True(Game.Shown("Pause_Buttons"));
		// The paused scale is 0.0001, not zero, so the player may still creep a little; the check
		// after a second allows 0.01 units.
		Assert.Equal(0.0001f, Time.timeScale);
		Assert.False(Game.Clickable("Button_Pause"));
		float z = Player.position.z;
		Host.Wait(1);
		Assert.InRange(Player.position.z, z, z + 0.01f);

		Game.Click("Button_Resume");
		Assert.False(Game.Shown("Panel_Pause"));
		// Countdown timeline: "3" on resume, "2" by 1.5 s, "1" by 2.5 s, running by 3.5 s. It
		// advances even though the time scale is still 0.0001.
		Assert.Equal("3", Game.Text("Label_Countdown"));
		Host.Wait(1.5f);
		Assert.Equal("2", Game.Text("Label_Countdown"));
		Host.Wait(1);
		Assert.Equal("1", Game.Text("Label_Countdown"));
		Assert.Equal(0.0001f, Time.timeScale);
		Host.Wait(1);
		Assert.False(Game.Shown("Panel_GameOver"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(Game.Clickable("Button_Pause"));
		z = Player.position.z;
		Host.Wait(0.5f);
		// 15 to 25 units in half a second is a running speed of about 30 to 50 units per second.
		Assert.InRange(Player.position.z, z + 15, z + 25);

		Game.Click("Button_Pause");
		Game.Click("Button_Restart");
		Game.Click("Button_YesRestart");
		Assert.False(Game.Shown("Panel_Pause"));
		Assert.Equal(1, Time.timeScale);
		// The restart puts the player back near z = -100 with the score at 0.
		Assert.InRange(Player.position.z, -100, -98);
		Assert.Equal(0, ScoreManager.instance.score);
		Host.Wait(0.5f);
		Assert.InRange(Player.position.z, -85, -75);

		Game.Click("Button_Pause");
		Game.Click("Button_MenuPause");
		Game.Click("Button_YesMenu");
		Assert.True(Game.Shown("Panel_Menu"));
		Assert.False(Game.Shown("Panel_Game"));
		Assert.False(Game.Shown("Panel_Pause"));
		Assert.Equal(1, Time.timeScale);
		z = Player.position.z;
		Host.Wait(1);
		// On the menu the player stays still, and the camera holds the fixed menu pose with a far
		// clip of 55.
		Assert.Equal(z, Player.position.z);
		Assert.Equal(new Vector3(0, 7, -60), Camera.main.transform.position);
		Assert.Equal(55, Camera.main.farClipPlane);
	}

	// Death and the gem revive
	[Fact]
	public void DeathOffersAGemReviveAtAPriceRisingWithTheDeathCount() {
		// The lambda seeds PlayerPrefs for the run before the death.
		Game.Run(() => PlayerPrefs.SetInt("GemTotal", 200));
		Game.Die();
		Assert.True(Game.Shown("GameOver_Revive"));
		Assert.Equal("x2", Game.Text("Label_GemRevive"));
		float z = Player.position.z;
		Host.Wait(0.5f);
		Assert.Equal(z, Player.position.z);

		Game.Click("Button_GemRevive");
		// The first revive costs 2 gems: 200 becomes 198.
		Assert.Equal(198, PlayerPrefs.GetInt("GemTotal"));
		Assert.False(Game.Shown("GameOver_Revive"));
		Assert.Equal("3", Game.Text("Label_Countdown"));
		Host.Wait(3.5f);
		Assert.False(Game.Shown("Panel_GameOver"));
		Assert.Equal(1, Time.timeScale);
		z = Player.position.z;
		Host.Wait(0.5f);
		Assert.InRange(Player.position.z, z + 15, z + 25);

		// The death count is kept over each revive, and the price follows it up to 30.
		string[] prices = { "x3", "x5", "x10", "x15", "x20", "x30", "x30" };
		// Worked totals: 3+5+10+15+20+30+30 = 113, so gems fall from 198 to 85 and never run
		// short. The repeated 30 shows the price stops rising.
		int[] costs = { 3, 5, 10, 15, 20, 30, 30 };
		int gems = 198;
		for (int i = 0; i < prices.Length; i++) {
			Game.Die();
			Assert.Equal(prices[i], Game.Text("Label_GemRevive"));
			Game.Click("Button_GemRevive");
			gems -= costs[i];
			Assert.Equal(gems, PlayerPrefs.GetInt("GemTotal"));
			Host.Wait(3.5f);
			Assert.Equal("Running", Player_Controller.instance.state);
		}
	}

	[Fact]
	public void TooFewGemsShowsTheNoGemsPanelThenTheResults() {
		// One gem is below the 2-gem first price, so the revive can't be paid.
		Game.Run(() => PlayerPrefs.SetInt("GemTotal", 1));
		Game.Die();
		Game.Click("Button_GemRevive");
		Assert.True(Game.Shown("GameOver_NoGems"));
		Assert.False(Game.Shown("GameOver_Revive"));
		// Nothing is spent when the no-gems panel opens.
		Assert.Equal(1, PlayerPrefs.GetInt("GemTotal"));

		Game.Click("Button_BackToGameOver");
		Assert.True(Game.Shown("GameOver_Revive"));
		Game.Click("Button_GemRevive");
		Game.Click("Button_NoGems");
		// The results come up after a delay, and 1.2 s covers it; compare the 0.5 s and 1.2 s
		// checks in the next test.
		Host.Wait(1.2f);
		Assert.True(Game.Shown("GameOver_Results"));
		Assert.False(Game.Shown("GameOver_NoGems"));
		Assert.Equal(1, PlayerPrefs.GetInt("TotalGames"));
	}

	[Fact]
	public void SkippingTheReviveSavesTheCoinsStatsGamesAndTheHigherScore() {
		Game.Run(() => {
			PlayerPrefs.SetInt("CoinTotal", 100);
			PlayerPrefs.SetInt("TotalCoinsStat", 1000);
			PlayerPrefs.SetInt("TotalGames", 4);
			PlayerPrefs.SetInt("ChallengeScore", 10);
			PlayerPrefs.SetInt("Thievery_Sting", 1);
		});
		Host.Wait(1);
		// Three enemies killed on the way, paying as an enemy calls CoinManager.
		CoinManager.instance.enemyLevel = 2;
		for (int i = 0; i < 3; i++)
			CoinManager.instance.AddEnemyCoins();
		int run = int.Parse(Game.Text("Label_RunCoins"));
		Assert.InRange(run, 6, 9);
		// Run coins are not added to CoinTotal until the run ends.
		Assert.Equal(100, PlayerPrefs.GetInt("CoinTotal"));

		Game.Die();
		Game.Click("Button_NoReviveGO");
		Assert.True(Game.Shown("GameOver_Skip"));
		Assert.False(Game.Shown("GameOver_Revive"));
		Game.Click("Button_SkipSaveMe");
		Host.Wait(0.5f);
		Assert.False(Game.Shown("GameOver_Results"));
		Host.Wait(0.7f);
		Assert.True(Game.Shown("GameOver_Results"));
		// The saved totals each grow by the run's coins. MostCoins becomes the run's coins,
		// TotalGames goes from 4 to 5, and ChallengeScore rises from 10 into 40 to 60.
		Assert.Equal((100 + run).ToString(), Game.Text("Label_CoinTotal"));
		Assert.Equal(100 + run, PlayerPrefs.GetInt("CoinTotal"));
		Assert.Equal(run, PlayerPrefs.GetInt("MostCoins"));
		Assert.Equal(1000 + run, PlayerPrefs.GetInt("TotalCoinsStat"));
		Assert.Equal(5, PlayerPrefs.GetInt("TotalGames"));
		Assert.InRange(PlayerPrefs.GetInt("ChallengeScore"), 40, 60);

		// A poorer run keeps the best one; an enemy calls CoinManager again.
		Game.Click("Button_RunAgain");
		Assert.Equal("0", Game.Text("Label_RunCoins"));
		// At enemy level 1 one kill pays exactly 2, as the +2 checks below show.
		CoinManager.instance.enemyLevel = 1;
		CoinManager.instance.AddEnemyCoins();
		Game.Results();
		// 2 coins is below the earlier run's 6 or more, so MostCoins keeps the old best.
		Assert.Equal(run, PlayerPrefs.GetInt("MostCoins"));
		Assert.Equal(1000 + run + 2, PlayerPrefs.GetInt("TotalCoinsStat"));
		Assert.Equal(100 + run + 2, PlayerPrefs.GetInt("CoinTotal"));

		// The run has stopped: from the results back to the title, the camera keeps the menu pose.
		Game.Click("Button_MenuGameOver");
		Game.Click("Button_Home");
		Host.Wait(0.5f);
		// The same menu pose as after leaving from the pause menu.
		Assert.Equal(new Vector3(0, 7, -60), Camera.main.transform.position);
	}

	[Fact]
	public void ADeathEndsInOneGameOverAndAReviveCancelsAPendingOne() {
		Game.Run(() => PlayerPrefs.SetInt("GemTotal", 10));
		Game.Die();
		Game.Click("Button_NoReviveGO");
		Game.Click("Button_SkipSaveMe");
		// A second skip press must not add a second game over: TotalGames stays 1.
		Game.Click("Button_SkipSaveMe");
		Host.Wait(1.2f);
		Assert.True(Game.Shown("GameOver_Results"));
		Assert.Equal(1, PlayerPrefs.GetInt("TotalGames"));

		Game.Click("Button_RunAgain");
		Game.Die();
		Game.Click("Button_NoReviveGO");
		Game.Click("Button_SkipSaveMe");
		// Going back from the skip panel to a gem revive before the results appear must cancel the
		// pending game over.
		Game.Click("Button_BackToGameOver");
		Game.Click("Button_GemRevive");
		// The countdown, then longer than the music fade.
		Host.Wait(5);
		Assert.False(Game.Shown("Panel_GameOver"));
		Assert.Equal("Running", Player_Controller.instance.state);
		// Still 1: the cancelled game over is not counted.
		Assert.Equal(1, PlayerPrefs.GetInt("TotalGames"));
	}

	[Fact]
	public void ANewRunPlaysTheMusicAgainAfterTheGameOverStoppedIt() {
		Game.Run(() => PlayerPrefs.SetFloat("MusicVolume", 0.6f));
		AudioSource music = Game.Get<AudioSource>("AudioMusic");
		Assert.Equal(0.6f, music.volume);
		Game.Results();
		// The results silence the music, and a new run restores the saved 0.6 volume.
		Assert.Equal(0, music.volume);
		Game.Click("Button_RunAgain");
		Assert.Equal(0.6f, music.volume);
	}

	[Fact]
	public void TheReviveOfferDrainsInTenSecondsIntoGameOver() {
		// A high ChallengeScore shows that a short run leaves the stored value unchanged at the
		// end.
		Game.Run(() => PlayerPrefs.SetInt("ChallengeScore", 100000));
		Game.Die();
		Host.Wait(5);
		// Half of the 10-second offer gone leaves the slider near 0.5.
		Assert.InRange(Game.Get<UISlider>("Slider_Revive").sliderValue, 0.4f, 0.6f);
		Host.Wait(4.5f);
		Assert.True(Game.Shown("GameOver_Revive"));
		// At 9.5 s the offer still shows; by 11.2 s the results have replaced it.
		Host.Wait(1.7f);
		Assert.True(Game.Shown("GameOver_Results"));
		Assert.False(Game.Shown("GameOver_Revive"));
		Assert.Equal(1, PlayerPrefs.GetInt("TotalGames"));
		Assert.Equal(100000, PlayerPrefs.GetInt("ChallengeScore"));
	}

	// The boss cutscene on level 6
	[Fact]
	public void BossCutsceneFinishesNimusAndTheRunGoesOn() {
		// Level 6 timeline: the fade overlay is partly opaque at 3 s. By 12 s the cutscene panel
		// shows the swipe-down prompt, the main camera is off and the player is at z 1000 to 1010.
		Game.Run(level: 6);
		Host.Wait(3);
		Assert.InRange(CameraFade.instance.overlay.a, 0.2f, 0.9f);
		EngineLoop.sounds.Clear();
		Host.Wait(9);
		Assert.True(Game.Shown("Panel_Cutscene"));
		Assert.True(Game.Shown("Swipe_Down"));
		Assert.False(Game.Shown("Swipe_Up"));
		Assert.Contains("nimus_TheEnd", EngineLoop.sounds);
		Assert.False(Game.Get<Camera>("Main Camera").enabled);
		Assert.InRange(Player.position.z, 1000, 1010);
		// Nimus staggers at a quarter of normal speed while the prompt waits.
		Assert.Equal(0.25f, Game.Get<Animation>("Nimus")["NimusStaggerBack"].speed);

		EngineLoop.sounds.Clear();
		// Swipe(false) is a down swipe and answers the first prompt. Within a second the three
		// sounds play in this order.
		Host.Swipe(false);
		Assert.False(Game.Shown("Panel_Cutscene"));
		Host.Wait(1);
		Assert.Equal(new[] { "weaponSwoosh", "enemyHit", "nimusNo" }, EngineLoop.sounds);
		Host.Wait(12);
		Assert.True(Game.Shown("Swipe_Up"));
		Assert.False(Game.Shown("Swipe_Down"));
		// About 12 s later the second prompt asks for an up swipe, and Nimus stands near
		// (1,0,1034). KillNimus is not saved before that swipe.
		Near(new Vector3(1, 0, 1034), Game.Get<Transform>("Nimus").position, 0.5f);
		Assert.False(PlayerPrefs.HasKey("KillNimus"));

		Host.Swipe(true);
		// Each key is stored with a string equal to its own name.
		Assert.Equal("KillNimus", PlayerPrefs.GetString("KillNimus"));
		Assert.Equal("NimusKing", PlayerPrefs.GetString("NimusKing"));
		Assert.False(Game.Shown("Panel_Cutscene"));
		Host.Wait(1);
		Assert.True(Game.Shown("Panel_LevelComplete"));
		Host.Wait(3.7f);
		Assert.Equal("Running", Player_Controller.instance.state);
		Assert.True(Game.Get<Camera>("Main Camera").enabled);
		Assert.False(Game.Shown("BossScenery"));
		Assert.True(Game.Clickable("Button_Pause"));
		// After the level-complete panel the run resumes near the start, with the main camera back
		// on and the pause button usable.
		Assert.InRange(Player.position.z, -100, -85);
		// Past the trigger again: Nimus is defeated, no second cutscene, and the camera chases.
		Host.Wait(3);
		Assert.False(Game.Shown("BossScenery"));
		Assert.True(Player.position.z > 0);
		// Camera offset behind the player is (0,1,-16), the same as on ordinary levels.
		Near(Player.position + new Vector3(0, 1, -16), Camera.main.transform.position, 0.3f);
	}

	[Fact]
	public void NimusKingOnlyForARunWithNoRevive() {
		// Same timeline as the boss run, shifted by the 3.5 s revive countdown. After a revive
		// only KillNimus is saved, not NimusKing.
		Game.Run(() => PlayerPrefs.SetInt("GemTotal", 10), 6);
		Game.Die();
		Game.Click("Button_GemRevive");
		Host.Wait(3.5f);
		Host.Wait(12);
		Host.Swipe(false);
		Host.Wait(13);
		Host.Swipe(true);
		Assert.True(PlayerPrefs.HasKey("KillNimus"));
		Assert.False(PlayerPrefs.HasKey("NimusKing"));
	}

	[Fact]
	public void SwipeNeedsMoreThan50PixelsMostlyUpOrDown() {
		Game.Run();
		Player_Controller player = Player_Controller.instance;
		// Worked cases: (0,-40) is only 40 px, and (200,60) is long but mostly sideways, so
		// neither sets a flag. (0,-60) sets only swiped_down, and (0,60) then sets swiped_up and
		// clears swiped_down.
		Drag(0, -40);
		Drag(200, 60);
		Assert.False(player.swiped_up || player.swiped_down);
		Drag(0, -60);
		Assert.True(player.swiped_down);
		Assert.False(player.swiped_up);
		Drag(0, 60);
		Assert.True(player.swiped_up);
		Assert.False(player.swiped_down);
	}

	[Fact]
	public void ASwipeMadeBeforeTheBossPromptDoesNotAnswerIt() {
		Game.Run(level: 6);
		// A down swipe before the prompt appears must be ignored. The prompt still shows at 13 s
		// and no weaponSwoosh has played.
		Host.Swipe(false);
		Host.Wait(12);
		Assert.True(Game.Shown("Swipe_Down"));
		Host.Wait(1);
		Assert.True(Game.Shown("Swipe_Down"));
		Assert.DoesNotContain("weaponSwoosh", EngineLoop.sounds);
	}

	[Fact]
	public void BossTriggerStartsNothingOffLevel6() {
		// On level 1 the player passes the trigger with no boss scenery and the camera stays on.
		Game.Run();
		Host.Wait(3);
		Assert.True(Player.position.z > 0);
		Assert.False(Game.Shown("BossScenery"));
		Assert.True(Game.Get<Camera>("Main Camera").enabled);
	}

	// The cutscene viewer
	static void Viewer(int scene) {
		// PlayerPrefs and time scale are reset because a viewer scene can be left at 0.25 or a run
		// at 0.0001. The frame after loading lets the scene's objects start.
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		CutsceneScenes.Register();
		SceneManager.LoadScene(scene);
		EngineLoop.Frame(1 / 30f);
	}

	[Fact]
	public void CutsceneViewerPlaysAndStepsThroughTheScenes() {
		Viewer(0);
		Game.Click("NextScene");
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Game.Click("Play");
		// Host.Show lists the Play button with its sprite hidden, and both labels are empty during
		// playback.
		Assert.Contains("Play (sprite hidden)", Host.Show());
		Assert.Equal("", Game.Text("Label_Play") ?? "");
		Assert.Equal("", Game.Text("Label_NextScene") ?? "");
		Host.Wait(0.8f);
		// The camera holds its start pose for at least 0.8 s and has moved by 1.5 s.
		Assert.Equal(new Vector3(0, 10, -20), Camera.main.transform.position);
		Host.Wait(0.7f);
		Assert.NotEqual(new Vector3(0, 10, -20), Camera.main.transform.position);
		// Playback runs at a quarter time scale. It lasts past 14.5 s, and by 15.5 s the scale is
		// back to 1 and the Play and Restart labels return.
		Assert.Equal(0.25f, Time.timeScale);
		Host.Wait(13);
		Assert.Equal("", Game.Text("Label_Play") ?? "");
		Host.Wait(1);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Play", Game.Text("Label_Play"));
		Assert.Equal("Restart", Game.Text("Label_Restart"));
		Assert.DoesNotContain("sprite hidden", Host.Show());

		Game.Click("PreviousScene");
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
		// Stepping back loads scene 0, whose Cutscene1.instance is set.
		Assert.True(Cutscene1.instance != null);
	}

	[Fact]
	public void ViewerEndsStayAndRestartReloadsTheScene() {
		Viewer(0);
		Camera camera = Camera.main;
		// Previous on scene 0 and Next on scene 6 do nothing: same index and the same camera
		// object, so no reload.
		Game.Click("PreviousScene");
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
		Assert.Same(camera, Camera.main);

		Viewer(6);
		camera = Camera.main;
		Game.Click("NextScene");
		Assert.Equal(6, SceneManager.GetActiveScene().buildIndex);
		Assert.Same(camera, Camera.main);

		Viewer(1);
		Game.Click("Play");
		Host.Wait(3);
		Assert.Equal(0.25f, Time.timeScale);
		// Restart reloads scene 1 mid-playback and resets the time scale, camera pose and Play
		// label.
		Game.Click("Restart");
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(new Vector3(0, 10, -20), Camera.main.transform.position);
		Assert.Equal("Play", Game.Text("Label_Play"));
	}

	// The chase camera
	[Fact]
	public void ChaseCameraPerLevelAndPinnedForTheBoss() {
		Game.Run();
		Host.Wait(2);
		// Level 1: chase offset (0,1,-16) with a level pitch within half a degree.
		Near(Player.position + new Vector3(0, 1, -16), Camera.main.transform.position);
		Assert.InRange(Pitch(), -0.5f, 0.5f);

		Game.Run(level: 3);
		Host.Wait(2);
		Near(Player.position + new Vector3(0, 1, -16), Camera.main.transform.position);
		// Level 3 uses the same offset but pitches down about 3.6 degrees.
		Assert.InRange(Pitch(), 3.4f, 3.8f);

		Game.Run(level: 6);
		Host.Wait(1);
		// Level 6 pins the camera at (14,12,-110) and aims it at (0,0,-40).
		Assert.Equal(new Vector3(14, 12, -110), Camera.main.transform.position);
		Near((new Vector3(0, 0, -40) - new Vector3(14, 12, -110)).normalized, Camera.main.transform.forward, 0.01f);
	}

	// The dragons
	[Fact]
	public void TrackDragonDivesOnTouchBreathesFireAndLeavesOneFire() {
		Game.Run();
		Transform dragon = GameObject.Find("Dragon").transform;
		EngineLoop.sounds.Clear();
		Host.Wait(1.5f);
		// The dragon waits at (0,12,-30) through 1.5 s, has left by 2 s and breathes fire by 3.5
		// s. Exactly one of the three fire obstacles is then shown.
		Assert.Equal(new Vector3(0, 12, -30), dragon.position);
		Host.Wait(0.5f);
		Assert.NotEqual(new Vector3(0, 12, -30), dragon.position);
		Assert.DoesNotContain("dragonFire", EngineLoop.sounds);
		Host.Wait(1.5f);
		Assert.Contains("dragonFire", EngineLoop.sounds);
		int fires = 0;
		for (int i = 0; i < 3; i++)
			if (Game.Shown("FireObstacle" + i))
				fires++;
		Assert.Equal(1, fires);
	}

	[Fact]
	public void ANewRunMeetsTheDragonAgainOnAFreshTrack() {
		Game.Run();
		Host.Wait(4);
		Transform dragon = GameObject.Find("Dragon").transform;
		Assert.NotEqual(new Vector3(0, 12, -30), dragon.position);
		Game.Click("Button_Pause");
		Game.Click("Button_Restart");
		Game.Click("Button_YesRestart");
		// A restart returns the dragon to its waiting pose. No fire is shown at 1.1 s, and it has
		// left by 2.1 s.
		Assert.Equal(new Vector3(0, 12, -30), dragon.position);
		Host.Wait(1.1f);
		Assert.False(Game.Shown("FireObstacle0") || Game.Shown("FireObstacle1") || Game.Shown("FireObstacle2"));
		Host.Wait(1);
		Assert.NotEqual(new Vector3(0, 12, -30), dragon.position);

		// A new run laid while the dragon flies on after its breath: it waits again for the player.
		EngineLoop.sounds.Clear();
		// Steps in 1/30 s frames until the breath sound, so the restart comes right after the
		// breath.
		while (!EngineLoop.sounds.Contains("dragonFire"))
			Host.Wait(1 / 30f);
		Game.Click("Button_Pause");
		Game.Click("Button_Restart");
		// Sounds are cleared just before confirming, so only sounds after the restart count.
		EngineLoop.sounds.Clear();
		Game.Click("Button_YesRestart");
		Host.Wait(1);
		Assert.DoesNotContain("dragonFire", EngineLoop.sounds);
	}

	[Fact]
	public void IntroDragonFliesItsPathAndLeavesNoFire() {
		Game.Start(1, Game.Returning);
		Transform dragon = GameObject.Find("DragonIntro").transform;
		EngineLoop.sounds.Clear();
		Host.Wait(3.5f);
		// The intro dragon crosses x -20 to 20 by 3.5 s and breathes by 4.5 s.
		Assert.True(dragon.position.x > -20 && dragon.position.x < 20, dragon.position.ToString());
		Assert.DoesNotContain("dragonFire", EngineLoop.sounds);
		Host.Wait(1);
		Assert.Contains("dragonFire", EngineLoop.sounds);
		ParticleSystem breath = dragon.GetComponent<DragonController>().fireBreathParticle;
		Assert.True(breath.isPlaying);
		Host.Wait(3);
		// By 7.5 s it is near (40,25,-80) with its breath stopped and no fire obstacle laid. It is
		// inactive by 10.5 s.
		Near(new Vector3(40, 25, -80), dragon.position);
		Assert.False(breath.isPlaying);
		Assert.False(Game.Shown("FireObstacle0") || Game.Shown("FireObstacle1") || Game.Shown("FireObstacle2"));
		Host.Wait(3);
		Assert.False(dragon.gameObject.activeSelf);
	}

	// The bomb
	[Fact]
	public void BombFallsExplodesGrowsItsBlastAndGoesBack() {
		Game.Title();
		Transform holder = GameObject.Find("BombHolder").transform;
		GameObject bomb = holder.Find("Bomb").gameObject;
		Transform blast = bomb.GetComponent<BombExplode>().bombTrigger;
		EngineLoop.sounds.Clear();
		// Switched on as the bomb's thrower does.
		bomb.SetActive(true);
		Host.Wait(0.3f);
		// Bomb timeline: falling at 0.3 s with no sound, and exploded by 0.8 s with its renderer
		// off. The blast reaches 15 to 20 by 1.6 s.
		Assert.InRange(bomb.transform.position.y, 0, 1.9f);
		Assert.Empty(EngineLoop.sounds);
		Host.Wait(0.5f);
		Assert.Equal(new[] { "bombExplode" }, EngineLoop.sounds);
		Assert.False(bomb.GetComponent<Renderer>().enabled);
		Assert.InRange(blast.localScale.x, 1, 10);
		Host.Wait(0.8f);
		Assert.InRange(blast.localScale.x, 15, 20);
		Host.Wait(0.4f);
		// By 2.0 s the bomb is off, back under its holder at local (0,-1,0) with a zero blast,
		// ready to be switched on again.
		Assert.False(bomb.activeSelf);
		Assert.Same(holder, bomb.transform.parent);
		Assert.Equal(new Vector3(0, -1, 0), bomb.transform.localPosition);
		Assert.Equal(Vector3.zero, blast.localScale);
	}

	[Fact]
	public void BombLandingLateOrNotAtAllStillGoesBackToItsHolder() {
		Game.Title();
		Transform holder = GameObject.Find("BombHolder").transform;
		GameObject bomb = holder.Find("Bomb").gameObject;
		Transform blast = bomb.GetComponent<BombExplode>().bombTrigger;
		// Held higher, then over no floor, and switched on, as the bomb's thrower does.
		holder.position = new Vector3(0, 10, 60);
		bomb.SetActive(true);
		// Raised to y 10, the bomb still has its full blast at 2.2 s and is reset by 2.8 s.
		Host.Wait(2.2f);
		Assert.True(bomb.activeSelf);
		Assert.InRange(blast.localScale.x, 15, 20);
		Host.Wait(0.6f);
		Assert.False(bomb.activeSelf);
		Assert.Same(holder, bomb.transform.parent);

		// Over no floor at x 100 the bomb still resets by 2.1 s.
		holder.position = new Vector3(100, 3, 60);
		bomb.SetActive(true);
		Host.Wait(2.1f);
		Assert.False(bomb.activeSelf);
		Assert.Same(holder, bomb.transform.parent);
		Assert.Equal(new Vector3(0, -1, 0), bomb.transform.localPosition);
	}

	[Fact]
	public void BombBlastOnThePlayerCostsALife() {
		Game.Run(() => PlayerPrefs.SetInt("Life_Sting", 1));
		// Runs in 1/30 s frames until the player reaches z 8 before dropping the bomb.
		while (Player.position.z < 8)
			Host.Wait(1 / 30f);
		// Switched on as the bomb's thrower does.
		GameObject.Find("BombHolder").transform.Find("Bomb").gameObject.SetActive(true);
		Host.Wait(1.5f);
		// The blast leaves one life and no game over.
		Assert.Equal(1, Player_Life.instance.life);
		Assert.False(Game.Shown("Panel_GameOver"));
	}

	// Level up and the tutorials
	[Fact]
	public void BackFromLevelUpShowsTheLevel3NoticeElseTheResults() {
		// With Level_Sting at 3, going back from the level-up panel shows the level-3 notice, and
		// Run Again is blocked behind it.
		Game.Run(() => PlayerPrefs.SetInt("Level_Sting", 3));
		Game.Results();
		ShowLevelUp();
		Game.Click("Button_BackFromLevelUp");
		Assert.True(Game.Shown("GameOver_Level3"));
		Assert.False(Game.Shown("GameOver_LevelUp"));
		Assert.False(Game.Clickable("Button_RunAgain"));

		Game.Click("Button_AttackTutorial");
		// The attack tutorial shows at 2.7 s after its button and is gone by 3.2 s.
		Host.Wait(2.7f);
		Assert.True(Game.Shown("Tutorial_Attack"));
		Host.Wait(0.5f);
		Assert.False(Game.Shown("Tutorial_Attack"));

		// At level 2 going back goes straight to the results.
		Game.Run(() => PlayerPrefs.SetInt("Level_Sting", 2));
		Game.Results();
		ShowLevelUp();
		Game.Click("Button_BackFromLevelUp");
		Assert.False(Game.Shown("GameOver_LevelUp"));
		Assert.False(Game.Shown("GameOver_Level3"));
		Assert.True(Game.Clickable("Button_RunAgain"));
		Assert.True(Game.Shown("Label_CoinTotal"));
	}

	// As the XP meter does when the player levels up: panel [5] over the results, their items hidden.
	static void ShowLevelUp() {
		// Index 5 of gameOverPanels is the level-up panel, per the note above.
		UIManager.instance.gameOverPanels[5].SetActive(true);
		foreach (GameObject item in UIManager.instance.gameOverAssets)
			item.SetActive(false);
	}

	[Fact]
	public void RageTutorialClosesAndResumeShowsTheAttackTutorial() {
		Game.Run();
		// Opened as the rage meter does when it fills.
		UIManager.instance.tutorialObjects[4].SetActive(true);
		Time.timeScale = 0.0001f;
		Game.Click("Button_RageTutorial");
		Assert.False(Game.Shown("Tutorial_Rage"));
		// Closing it brings the time scale back to 1.
		Assert.Equal(1, Time.timeScale);

		// A tutorial run, as its scene sets it.
		GameManager.instance.tutorial = true;
		Game.Click("Button_Pause");
		Game.Click("Button_Resume");
		// In a tutorial run, resuming shows the attack tutorial between 2.5 and 3.5 s, just after
		// the countdown. It is still up at 5.5 s and gone by 6.5 s.
		Host.Wait(2.5f);
		Assert.False(Game.Shown("Tutorial_Attack"));
		Host.Wait(1);
		Assert.True(Game.Shown("Tutorial_Attack"));
		Host.Wait(2);
		Assert.True(Game.Shown("Tutorial_Attack"));
		Host.Wait(1);
		Assert.False(Game.Shown("Tutorial_Attack"));
	}
}
