/*
 * Plays the intro and main scenes through the Game helpers and checks the daily reward streak, the
 * title and menu buttons, the hero choice and carousel, options, quitting, languages and the intro
 * story. Each test passes a progress action that Game.Start runs after PlayerPrefs.DeleteAll and
 * before the scene loads. The test then taps, clicks objects by name and waits in scaled seconds.
 * It asserts on saved keys, shown objects, label texts, colours and EngineLoop.sounds. The tests
 * share one engine and run one at a time, so static state they change, such as EngineLoop.quit,
 * has to be put back.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The daily reward streak, the title's buttons, the menus, the characters screen, the languages
/// and the intro story, played through the example's scenes.
/// </summary>
public class MenuTests {
	/// <summary>
	/// A day-of-year number, the same kind Game.Returning stores in Day1 and Daily, so a claim
	/// yesterday is Today - 1.
	/// </summary>
	static int Today {
		get { return DateTime.Today.DayOfYear; }
	}

	// Sting owned and active, and a streak of `days` claims, the last on day `last`.
	static Action Streak(int days, int last) {
		return () => {
			PlayerPrefs.SetInt("Sting", 1);
			PlayerPrefs.SetString("ActivePlayer", "Sting");
			PlayerPrefs.SetInt("Level_Sting", 1);
			for (int i = 1; i <= days; i++)
				PlayerPrefs.SetInt("Day" + i, last - days + i);
		};
	}

	static Vector3 PlayerPosition() {
		return GameObject.FindWithTag("Player").transform.position;
	}

	// A run is going: the game HUD with its pause button, and the player running.
	static void AssertRunning() {
		Assert.True(Game.Shown("Panel_Game"));
		Assert.True(Game.Clickable("Button_Pause"));
		// The player has to cover 15 to 25 units of world z in half a scaled second, about 30 to
		// 50 units a second, so a paused or standing player fails.
		float z = PlayerPosition().z;
		Host.Wait(0.5f);
		Assert.InRange(PlayerPosition().z - z, 15, 25);
	}

	// The daily reward streak
	[Fact]
	public void DailyRewardGrantsTheDayAfterYesterdaysClaim() {
		// Three days are claimed through yesterday and Daily is yesterday, so the claim due is day
		// 4. GemTotal 10 is the base the reward adds to.
		Game.Start(1, () => {
			Streak(3, Today - 1)();
			PlayerPrefs.SetInt("Daily", Today - 1);
			PlayerPrefs.SetInt("GemTotal", 10);
		});
		Host.Tap();
		Assert.True(Game.Shown("Panel_DailyReward"));
		Assert.False(Game.Clickable("Button_Play"));
		// The three claimed days are greyed, the one to claim is not.
		Assert.Equal(Color.gray, Game.Get<UILabel>("Label_Day3").color);
		Assert.Equal(Color.gray, Game.Get<UISprite>("Sprite_Day1").color);
		Assert.Equal(Color.white, Game.Get<UILabel>("Label_Day4").color);

		// Clearing the recorded sounds first leaves only the collect click's sounds, so the whole
		// list can be compared.
		EngineLoop.sounds.Clear();
		Game.Click("Button_CollectReward");
		// Day 4 pays 2 gems: 10 + 2 = 12, matching gems[2] below.
		Assert.Equal(12, PlayerPrefs.GetInt("GemTotal"));
		// The run's gem count follows, so a revive or a gem pick-up later keeps the reward.
		Assert.Equal(12, CoinManager.instance.gemCount);
		Assert.Equal(Today, PlayerPrefs.GetInt("Day4"));
		Assert.Equal(Today, PlayerPrefs.GetInt("Daily"));
		Assert.Equal(new[] { "favorGods" }, EngineLoop.sounds);
		Assert.False(Game.Shown("Panel_DailyReward"));
		Assert.True(Game.Clickable("Button_Play"));
		Assert.Equal(Color.white, Game.Get<UITexture>("Logo_Texture").color);

		// Each day of the streak pays its own reward: days 2 to 7 after a claim yesterday.
		int[] coins = { 0, 20, 0, 30, 40, 50 }, gems = { 1, 0, 2, 0, 0, 3 };
		for (int day = 2; day <= 7; day++) {
			// Game.Start clears the previous pass's keys, so each pass claims exactly day `day`
			// after day - 1 claims ending yesterday, with no Daily key.
			Game.Start(1, () => {
				Streak(day - 1, Today - 1)();
				PlayerPrefs.SetInt("CoinTotal", 100);
				PlayerPrefs.SetInt("GemTotal", 10);
			});
			Host.Tap();
			Game.Click("Button_CollectReward");
			// Assert.True with a message names the failing day inside the loop.
			Assert.True(100 + coins[day - 2] == PlayerPrefs.GetInt("CoinTotal"), "coins of day " + day);
			Assert.True(10 + gems[day - 2] == PlayerPrefs.GetInt("GemTotal"), "gems of day " + day);
			Assert.True(Today == PlayerPrefs.GetInt("Day" + day), "day " + day);
		}
	}

	[Fact]
	public void AGapBreaksTheStreakAndTheClaimStartsAgainAtDayOne() {
		Game.Start(1, () => {
			// The last claim was two days ago, so the missing day breaks the streak.
			Streak(3, Today - 2)();
			PlayerPrefs.SetInt("CoinTotal", 100);
		});
		Host.Tap();
		// The old streak is already cleared at the tap, before anything is claimed.
		Assert.False(PlayerPrefs.HasKey("Day3"));
		Game.Click("Button_CollectReward");
		// A restarted streak pays day one's 10 coins: 100 + 10 = 110.
		Assert.Equal(110, PlayerPrefs.GetInt("CoinTotal"));
		Assert.Equal(Today, PlayerPrefs.GetInt("Day1"));
		Assert.False(PlayerPrefs.HasKey("Day2"));
		Assert.True(Game.Clickable("Button_Play"));
	}

	[Fact]
	public void TheFirstClaimGivesTenCoinsAndOpensNewGameOnly() {
		// No keys at all make a first-time player. The 10.5-second wait lets the fly-by end
		// without a tap, and the reward panel then shows while the logo texture stays disabled.
		Game.Start(1);
		Host.Wait(10.5f);
		Assert.True(Game.Shown("Panel_DailyReward"));
		Assert.False(Game.Get<UITexture>("Logo_Texture").enabled);

		EngineLoop.sounds.Clear();
		Game.Click("Button_CollectReward");
		Assert.Equal(10, PlayerPrefs.GetInt("CoinTotal"));
		Assert.Equal(Today, PlayerPrefs.GetInt("Day1"));
		Assert.Equal(Today, PlayerPrefs.GetInt("Daily"));
		Assert.Equal(new[] { "coinsMenu" }, EngineLoop.sounds);
		// With no hero owned, the title offers New Game and not Play.
		Assert.True(Game.Clickable("Button_NewGame"));
		Assert.False(Game.Clickable("Button_Play"));
		Assert.True(Game.Get<UITexture>("Logo_Texture").enabled);
	}

	// A finished streak opens the menus and fades the logos in, as no reward is due.
	[Fact]
	public void AFinishedStreakOpensTheMenusWithTheLogos() {
		Game.Start(1, Streak(7, Today - 1));
		// As in the first-claim test, the fly-by ends by itself; no reward is due after seven
		// claims.
		Host.Wait(10.5f);
		Assert.False(Game.Shown("Panel_DailyReward"));
		Assert.True(Game.Clickable("Button_Play"));
		Assert.Equal(Color.white, Game.Get<UITexture>("Logo_Texture").color);
	}

	// New game: the hero choice
	[Fact]
	public void NewGameChoosesAHeroAndStartsTheFirstRun() {
		// Today's reward is already taken, but no hero key is set, so the title offers New Game
		// instead of Play.
		Game.Start(1, () => {
			PlayerPrefs.SetInt("Day1", Today);
			PlayerPrefs.SetInt("Daily", Today);
		});
		Host.Tap();
		Assert.False(Game.Clickable("Button_Play"));
		Game.Click("Button_NewGame");
		Assert.False(Game.Shown("Panel_Main"));
		Assert.True(Game.Shown("ChoosePlayer"));
		Host.Wait(1);
		Game.Click("Button_Sting");
		Assert.Equal("Play as Sting?", Game.Text("Label_ConfirmHero"));
		// Declining closes the confirm box and leaves the choice open for another hero.
		Game.Click("Button_NoCharacter");
		Assert.False(Game.Shown("NewGame_Confirm"));
		Game.Click("Button_Lioness");
		Assert.Equal("Play as Lioness?", Game.Text("Label_ConfirmHero"));

		EngineLoop.sounds.Clear();
		Game.Click("Button_YesCharacter");
		Assert.Equal(1, PlayerPrefs.GetInt("Lioness"));
		Assert.Equal("Lioness", PlayerPrefs.GetString("ActivePlayer"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level_Lioness"));
		// Only the confirmed hero becomes owned; the Sting key is never written.
		Assert.False(PlayerPrefs.HasKey("Sting"));
		Assert.Contains("lionessVoice", EngineLoop.sounds);
		Assert.False(Game.Shown("Panel_NewGame"));
		Assert.False(Game.Shown("Panel_Game"));

		// After 5.1 scaled seconds, the chooser is gone and a run is under way with the chosen
		// hero's model.
		Host.Wait(5.1f);
		Assert.False(Game.Shown("ChoosePlayer"));
		Assert.True(Game.Shown("Lioness"));
		Assert.False(Game.Shown("Sting"));
		AssertRunning();
	}

	[Fact]
	public void ChoosingStingKeepsHisModelAndATapMakesHimAttack() {
		// With Daily already today and no Day keys, the tap leads straight to the New Game button.
		Game.Start(1, () => PlayerPrefs.SetInt("Daily", Today));
		Host.Tap();
		Game.Click("Button_NewGame");
		Host.Wait(1);
		Game.Click("Button_Sting");
		Game.Click("Button_YesCharacter");
		Assert.Equal(1, PlayerPrefs.GetInt("Level_Sting"));
		Assert.Equal("Sting", PlayerPrefs.GetString("ActivePlayer"));
		Assert.False(Game.Shown("Lioness_Select"));
		// The select model plays CharSelect until a tap switches it to 360Attack.
		Animation sting = Game.Get<Animation>("Sting_Select");
		Assert.True(sting.IsPlaying("CharSelect"));
		Host.Tap();
		Assert.True(sting.IsPlaying("360Attack"));
		Host.Wait(5);
		Assert.True(Game.Shown("Sting"));
		Assert.False(Game.Shown("Lioness"));
	}

	// Play, run again and play from the menu
	[Fact]
	public void PlayRunAgainAndPlayFromMenuEachStartARun() {
		Game.Title();
		// The dragon's fire will fall on the player's (middle) lane
		UnityEngine.Random.InitState(5);
		// The new seed replaces the 1 that Game.Start set inside Game.Title, so the run's random
		// draws after this click come from seed 5.
		Game.Click("Button_Play");
		Assert.False(Game.Clickable("Button_Menu"));
		AssertRunning();
		// A second later the logo texture can no longer be found.
		Host.Wait(1);
		Assert.False(Game.Shown("Logo_Texture"));

		// The player dies and lets the revive offer run out
		Host.Wait(16);
		// Run Again puts the player back near the start of the track, with world z between -100
		// and -95.
		Game.Click("Button_RunAgain");
		Assert.False(Game.Shown("Panel_GameOver"));
		Assert.InRange(PlayerPosition().z, -100, -95);
		AssertRunning();

		// Game.Menu reloads the main scene from fresh progress, so this third run starts from the
		// menu and not from the game-over screen.
		Game.Menu();
		Game.Click("Button_PlayGameFromMenu");
		Assert.False(Game.Shown("Panel_Menu"));
		AssertRunning();
	}

	// The menus
	[Fact]
	public void MenuShowsTheStatsAndHomeBringsBackTheTitle() {
		// Each stat saved here must appear on the Stats page as its plain integer text.
		Game.Menu(() => {
			PlayerPrefs.SetInt("MostCoins", 120);
			PlayerPrefs.SetInt("TotalCoinsStat", 900);
			PlayerPrefs.SetInt("TotalKills", 33);
			PlayerPrefs.SetInt("TotalGames", 7);
			PlayerPrefs.SetInt("ChallengeScore", 4500);
		});
		Assert.True(Game.Shown("Panel_Menu"));
		Assert.False(Game.Shown("Panel_Main"));
		Game.Click("Button_Stats");
		Assert.False(Game.Shown("Panel_Menu"));
		Assert.Equal("120", Game.Text("Label_MostCoins"));
		Assert.Equal("900", Game.Text("Label_TotalCoins"));
		Assert.Equal("33", Game.Text("Label_TotalKills"));
		Assert.Equal("7", Game.Text("Label_TotalGames"));
		Assert.Equal("4500", Game.Text("Label_ChallengeScore"));
		Game.Click("Button_BackStats");
		Assert.False(Game.Shown("Panel_Stats"));

		Game.Click("Button_Home");
		Assert.False(Game.Shown("Panel_Menu"));
		Assert.True(Game.Clickable("Button_Play"));
		Assert.False(Game.Clickable("Button_NewGame"));
		// Home puts the camera at (0, 7, -60), not at the fly-by's end point (0, 7.634, -60.77)
		// that IntroTests checks.
		Assert.Equal(new Vector3(0, 7, -60), Camera.main.transform.position);
	}

	[Fact]
	public void StoreOpensOnTheCoinsPageAndItsTabsSwitchPages() {
		Game.Menu(() => {
			PlayerPrefs.SetInt("CoinTotal", 250);
			PlayerPrefs.SetInt("GemTotal", 12);
		});
		Game.Click("Button_Store");
		Assert.False(Game.Shown("Panel_Menu"));
		Assert.True(Game.Shown("Store_Coins"));
		Assert.Equal("250", Game.Text("Label_Coins"));
		Assert.Equal("12", Game.Text("Label_Gems"));
		// 0.5019608 is 128/255 on each colour channel: a mid grey at full alpha.
		Assert.Equal(new Color(0.5019608f, 0.5019608f, 0.5019608f, 1f), Game.Get<UISprite>("Sprite_Free").color);
		Assert.Equal(4809, Game.Get<Transform>("StoreViewCam").localPosition.y);

		// The purchase page, opened as the billing flow opens it.
		UIManager.instance.storeAssets[2].gameObject.SetActive(true);
		// Back on the purchase page returns to the coins page inside the store.
		Game.Click("Button_BackPurchase");
		Assert.False(Game.Shown("Store_Purchase"));
		Assert.True(Game.Shown("Store_Coins"));

		// Back closes the whole store. Home then shows the title, whose store button reopens the
		// store without the main panel.
		Game.Click("Button_BackStore");
		Assert.False(Game.Shown("Panel_Store"));
		Game.Click("Button_Home");
		Game.Click("Button_StoreMenu");
		Assert.True(Game.Shown("Panel_Store"));
		Assert.False(Game.Shown("Panel_Main"));
	}

	[Fact]
	public void OptionsSaveTheSlidersOnlyOnBack() {
		// Only MusicVolume is saved, so the sound and sensitivity sliders must start at 1.
		Game.Menu(() => PlayerPrefs.SetFloat("MusicVolume", 0.4f));
		Game.Click("Button_Options");
		Assert.Equal(0.4f, Game.Get<UISlider>("Slider_Music").sliderValue);
		Assert.Equal(1, Game.Get<UISlider>("Slider_Sound").sliderValue);
		Assert.Equal(1, Game.Get<UISlider>("Slider_Sensitivity").sliderValue);
		Game.Get<UISlider>("Slider_Sound").sliderValue = 0.3f;

		// Going to credits and back must not save the changed sound slider.
		Game.Click("Button_Credits");
		Assert.True(Game.Shown("Label_Credits"));
		Assert.False(Game.Shown("Options_Settings"));
		Game.Click("Button_BackCredits");
		Assert.False(Game.Shown("Options_Credits"));
		Assert.False(PlayerPrefs.HasKey("SoundVolume"));

		// Back from options writes all three sliders: the changed 0.3, the loaded 0.4 and the
		// default 1.
		Game.Click("Button_BackOptions");
		Assert.True(Game.Shown("Panel_Menu"));
		Assert.False(Game.Shown("Panel_Options"));
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("SoundVolume"));
		Assert.Equal(0.4f, PlayerPrefs.GetFloat("MusicVolume"));
		Assert.Equal(1, PlayerPrefs.GetFloat("Sensitivity"));
	}

	[Fact]
	public void HomeAfterARunBringsBackTheTitleAndItsLogos() {
		Game.Run();
		// At 1.5 s into the run: pause, then menu, then yes leaves the run.
		Host.Wait(1.5f);
		Game.Click("Button_Pause");
		Game.Click("Button_MenuPause");
		Game.Click("Button_YesMenu");
		Assert.False(Game.Shown("Logo_Texture"));
		// After a run, Home must restore the title's button, both logos at full white and the
		// dragon intro object.
		Game.Click("Button_Home");
		Assert.True(Game.Clickable("Button_Play"));
		Assert.Equal(Color.white, Game.Get<UITexture>("Logo_Texture").color);
		Assert.Equal(Color.white, Game.Get<UISprite>("Logo_Sprite").color);
		Assert.True(Game.Shown("DragonIntro"));
	}

	[Fact]
	public void TheBackKeyAsksToQuitAndYesQuitsOrNoCloses() {
		Game.Title();
		Assert.False(Game.Shown("Panel_Quit"));
		// Back opens the quit panel. No closes it without setting EngineLoop.quit, and Yes sets
		// it.
		Host.Back();
		Assert.True(Game.Shown("Panel_Quit"));
		Game.Click("Button_QuitNo");
		Assert.False(Game.Shown("Panel_Quit"));
		Assert.False(EngineLoop.quit);
		Host.Back();
		Game.Click("Button_QuitYes");
		Assert.True(EngineLoop.quit);
		// EngineLoop.quit is static and the engine is shared, so it is reset here for the tests
		// that follow.
		EngineLoop.quit = false;
	}

	// The characters
	[Fact]
	public void CarouselShowsEachHeroAndALockedOneOpensTheStore() {
		Game.Menu();
		Game.Click("Button_Characters");
		Assert.Equal("Sting", Game.Text("Label_CharacterTitle"));
		Assert.Equal("Select", Game.Text("Label_SelectCharacter"));
		// Lioness is not owned, so the button reads Unlock and Lock1 shows.
		Game.Click("Button_MoveCharacterRight");
		Assert.Equal("Lioness", Game.Text("Label_CharacterTitle"));
		Assert.Equal("Unlock", Game.Text("Label_SelectCharacter"));
		Assert.True(Game.Shown("Lock1"));
		Host.Wait(1.1f);
		// After 1.1 s the icon must sit within 0.001 units of that world point.
		Assert.InRange(Vector3.Distance(new Vector3(-107.778f, 1.003524f, -4000.212f), Game.Get<Transform>("Icon_Lioness").position), 0, 0.001f);
		Game.Click("Button_MoveCharacterLeft");
		Assert.Equal("Sting", Game.Text("Label_CharacterTitle"));
		Assert.Equal("Select", Game.Text("Label_SelectCharacter"));
		Assert.False(Game.Shown("Lock1"));
		Host.Wait(1.1f);
		// Left from Sting also reaches Lioness: the carousel wraps.
		Game.Click("Button_MoveCharacterLeft");
		Host.Wait(1.1f);
		Assert.Equal("Lioness", Game.Text("Label_CharacterTitle"));

		// Selecting a locked hero opens the store's coins page and leaves ActivePlayer unchanged.
		Game.Click("Button_SelectCharacter");
		Assert.False(Game.Shown("Panel_Characters"));
		Assert.True(Game.Shown("Store_Coins"));
		Assert.Equal("Sting", PlayerPrefs.GetString("ActivePlayer"));
	}

	[Fact]
	public void SelectingAnOwnedHeroMakesItActive() {
		// Lioness is owned and active, and Sting has armour 2 and weapon 3 saved.
		Game.Menu(() => {
			PlayerPrefs.SetInt("Lioness", 1);
			PlayerPrefs.SetString("ActivePlayer", "Lioness");
			PlayerPrefs.SetInt("CurrentArmor_Sting", 2);
			PlayerPrefs.SetInt("CurrentWeapon_Sting", 3);
		});
		Game.Click("Button_Characters");
		Assert.Equal("Lioness", Game.Text("Label_CharacterTitle"));
		Game.Click("Button_MoveCharacterLeft");
		Host.Wait(1.1f);
		Assert.Equal("Sting", Game.Text("Label_CharacterTitle"));
		Assert.Equal("Select", Game.Text("Label_SelectCharacter"));

		EngineLoop.sounds.Clear();
		// The sounds were cleared just before, so the selection's own voice is the only sound
		// recorded.
		Game.Click("Button_SelectCharacter");
		Assert.Equal("Sting", PlayerPrefs.GetString("ActivePlayer"));
		Assert.True(Game.Shown("Sting"));
		Assert.False(Game.Shown("Lioness"));
		// Wearing his saved armour and weapon only.
		Assert.True(Game.Shown("Sting_Armor2"));
		Assert.False(Game.Shown("Sting_Armor0"));
		Assert.True(Game.Shown("Sting_Weapon3"));
		Assert.False(Game.Shown("Sting_Weapon0"));
		Assert.Equal(new[] { "stingVoice" }, EngineLoop.sounds);
		Assert.True(Game.Get<Animation>("Icon_Sting").IsPlaying("Taunt"));
		Assert.True(Game.Shown("Panel_Characters"));
	}

	[Fact]
	public void AReturningPlayerWearsTheSavedGearAndKeepsTheRageSettings() {
		// The saved gear and rage keys come on top of Game.Returning's progress. The title must
		// apply them at load, with no menu visited.
		Game.Title(() => {
			PlayerPrefs.SetInt("CurrentArmor_Sting", 1);
			PlayerPrefs.SetInt("CurrentWeapon_Sting", 4);
			PlayerPrefs.SetInt("RageMultiplier_Sting", 3);
			PlayerPrefs.SetString("RageAbility", "Faedora");
		});
		Assert.True(Game.Shown("Sting_Armor1"));
		Assert.False(Game.Shown("Sting_Armor0"));
		Assert.True(Game.Shown("Sting_Weapon4"));
		Assert.False(Game.Shown("Sting_Weapon0"));
		Assert.Equal(3, RageManager.instance.rageMultiplier);
		Assert.Equal("Faedora", RageManager.instance.rageAbility);
	}

	[Fact]
	public void ARestartOnTheDayOfAClaimKeepsTheStreak() {
		Game.Start(1, () => {
			// With Today = 100, Day1 = 99 and Day2 = 100. With Daily also today, the tap must show
			// the title and leave both keys as they were.
			Streak(2, Today)();
			PlayerPrefs.SetInt("Daily", Today);
		});
		Host.Tap();
		Assert.True(Game.Clickable("Button_Play"));
		Assert.Equal(Today - 1, PlayerPrefs.GetInt("Day1"));
		Assert.Equal(Today, PlayerPrefs.GetInt("Day2"));
	}

	// The languages
	[Fact]
	public void ChoosingALanguageInTheIntroSavesItAndStartsTheStory() {
		// Scene 0 with no Language key opens the language panel before the story.
		Game.Start(0);
		Assert.True(Game.Shown("Panel_Languages"));
		Assert.False(Game.Clickable("Button_ContinueCutscene"));
		Game.Click("Button_France");
		Assert.Equal("French", PlayerPrefs.GetString("Language"));
		Assert.False(Game.Shown("Panel_Languages"));
		Assert.True(Game.Clickable("Button_ContinueCutscene"));
		// No French texts: the story stays in English, in the French font
		Assert.Equal("The tyrant Nimus has taken the kingdom.", Game.Text("Label_Story"));
		Assert.Equal("FrenchFont", Game.Get<UILabel>("Label_Story").font);
	}

	[Fact]
	public void LanguageButtonOnTheTitleSetsTheIconAndCancelGoesBack() {
		Game.Title();
		Game.Click("Button_SetLocalization");
		Assert.True(Game.Shown("Panel_Languages"));
		Assert.False(Game.Shown("Panel_Main"));
		Game.Click("Button_Germany");
		Assert.Equal("German", PlayerPrefs.GetString("Language"));
		// The chosen font applies at once, even to the language panel's own labels.
		Assert.Equal("GermanFont", Game.Get<UILabel>("Label_Germany").font);
		Game.Click("Button_CancelLocalization");
		Assert.False(Game.Shown("Panel_Languages"));
		Assert.True(Game.Clickable("Button_Play"));
		// Cancel closes the panel but keeps the choice: the title's language button shows the
		// German flag sprite.
		Assert.Equal("germany_square_icon_64", Game.Get<UISprite>("Button_SetLocalization").spriteName);
	}

	[Fact]
	public void TheSavedLanguageShowsItsFlagAndFontOnEveryLabelAtStart() {
		Game.Title(() => PlayerPrefs.SetString("Language", "German"));
		Assert.Equal("germany_square_icon_64", Game.Get<UISprite>("Button_SetLocalization").spriteName);
		// A label of a screen that was hidden at start.
		Game.Click("Button_Menu");
		Game.Click("Button_Stats");
		Assert.Equal("GermanFont", Game.Get<UILabel>("Label_TotalGames").font);
	}

	// The intro story
	[Fact]
	public void StoryContinuesThroughItsTextsThenTheGameLoads() {
		// With English saved, the language panel is skipped and the story opens on its first text.
		Game.Start(0, () => PlayerPrefs.SetString("Language", "English"));
		Assert.False(Game.Shown("Panel_Languages"));
		Assert.Equal("The tyrant Nimus has taken the kingdom.", Game.Text("Label_Story"));
		Game.Click("Button_ContinueCutscene");
		Assert.Equal("His dragon guards the road to his keep.", Game.Text("Label_Story"));
		Game.Click("Button_ContinueCutscene");
		Assert.Equal("One hero must run the road and face him.", Game.Text("Label_Story"));
		Game.Click("Button_ContinueCutscene");
		// LoadScene asked for during a frame loads only at that frame's end, so the short wait
		// lets the switch to scene 1 happen.
		Host.Wait(0.1f);
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Assert.True(Game.Shown("Panel_Main"));
		Assert.False(Game.Shown("Label_Story"));
	}
}
