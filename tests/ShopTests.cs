/*
 * Drives the menu and run scenes through test helpers to check spending and earning: armour
 * upgrades, the weapon display, rage abilities, challenge rewards and the coin and gem counts of a
 * run. A test usually hands a PlayerPrefs setup callback to Game.Menu, Game.Run or a local helper.
 * It then clicks objects by name and reads back labels, sprite colours, shown objects and saved
 * keys. Timed effects such as the coin count-up and particles are checked by advancing game time
 * with Host.Wait. Random payouts are checked either by sampling many calls against a range or by
 * choosing UnityEngine.Random seeds in advance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Armour, weapons, abilities, challenges and coins: the menu screens where the
/// player spends and earns, and the coin bookkeeping of a run.
/// </summary>
public class ShopTests {
	/// <summary>
	/// Order used by the ability loop below; each name is also the suffix of that ability's Button_
	/// and Label_ objects.
	/// </summary>
	static readonly string[] abilities = { "Protection", "FrenziedBlade", "KingOfThieves", "SwiftRunner", "FavorOfGods", "Faedora" };

	// The menu for a returning player, then the armour upgrade panel of the saved piece.
	static void UpgradePanel(Action progress) {
		// Callers pass their PlayerPrefs setup through progress, so the panel opens on the saved
		// hero, armour piece and coins.
		Game.Menu(progress);
		Game.Click("Button_Armor");
		Game.Click("Button_UpgradeArmor");
	}

	static UILabel Upgrade(string part) {
		// The panel's labels share the prefix Label_Upgrade, so "Cost" reads Label_UpgradeCost.
		return Game.Get<UILabel>("Label_Upgrade" + part);
	}

	// A Lioness player (owned, active) instead of Sting.
	static void Lioness() {
		PlayerPrefs.SetInt("Lioness", 1);
		PlayerPrefs.SetString("ActivePlayer", "Lioness");
	}

	static void Challenges(Action progress) {
		Game.Menu(progress);
		Game.Click("Button_Challenges");
	}

	// Challenge row n (1..34): its collect button.
	static GameObject Collect(int n) {
		// Returns null when no active object has this name.
		return GameObject.Find("Button_Collect" + n);
	}

	static bool Unlocked(int n) {
		// A white icon is how the challenge screen marks an unlocked row; locked rows are grey, as
		// the row test shows.
		return Game.Get<UISprite>("Icon" + n).color == Color.white;
	}

	static int Int(string label) {
		// Throws if the label holds anything but an integer, which fails the calling test.
		return int.Parse(Game.Text(label));
	}

	// ---- Armour ----

	[Fact]
	public void ArmourUpgradeBuysTheNextLevelOrOpensTheStoreWhenShort() {
		// Armour 1 at level 0 costs costs[2] = 1500 in the price table below, so 2000 coins can
		// pay and 500 should be left.
		Game.Menu(() => { PlayerPrefs.SetInt("CurrentArmor_Sting", 1); PlayerPrefs.SetInt("CoinTotal", 2000); });
		Game.Click("Button_Armor");
		// Exactly one of the six armour icons, the saved piece 1, may be visible.
		for (int i = 0; i < 6; i++)
			Assert.Equal(i == 1, Game.Shown("Icon_Armor" + i));

		Game.Click("Button_UpgradeArmor");
		Assert.Equal("Steel Armor", Upgrade("Name").text);
		Assert.Equal("(1/3)", Upgrade("Level").text);
		Assert.Equal("3", Upgrade("Life").text);
		// The current rage of 2 with the +1 that the upgrade adds; after buying, the saved
		// multiplier is 3.
		Assert.Equal("2(+1)", Upgrade("Rage").text);
		Assert.Equal("2000/1500", Upgrade("Cost").text);
		Assert.Equal(Color.green, Upgrade("Cost").color);
		Assert.True(Upgrade("Upgrade").enabled);
		Assert.False(Upgrade("NoCoins").enabled);

		// Cleared so the check below sees only sounds played by the purchase.
		EngineLoop.sounds.Clear();
		Game.Click("Button_UpgradeArmorYes");
		Assert.Equal(500, PlayerPrefs.GetInt("CoinTotal"));
		Assert.Equal("500", Game.Text("Label_Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("Armor1Level_Sting"));
		Assert.Equal(3, PlayerPrefs.GetInt("Life_Sting"));
		Assert.Equal(3, PlayerPrefs.GetInt("RageMultiplier_Sting"));
		Assert.Equal(3, RageManager.instance.rageMultiplier);
		Assert.Equal("3", Game.Text("Label_ArmorLife"));
		Assert.Equal("2", Game.Text("Label_ArmorRage"));
		Assert.False(Game.Shown("ArmorUpgrade"));
		Assert.Contains("gemPowerup", EngineLoop.sounds);
	}

	[Fact]
	public void EveryArmourLevelCostsItsPriceAndSavesItsLifeAndRage() {
		// Two levels per armour piece, indexed 2 * armour + level, so armour 1 level 1 costs
		// costs[3] = 3000; the same table is used for both heroes.
		int[] costs = { 250, 500, 1500, 3000, 5000, 10000 };
		foreach (string hero in new[] { "Sting", "Lioness" }) {
			for (int armour = 0; armour < 3; armour++) {
				for (int level = 0; level < 2; level++) {
					int cost = costs[2 * armour + level];
					string key = "Armor" + armour + "Level_" + hero;
					string at = hero + " armour " + armour + " level " + level;
					// One coin short: red, and Yes opens the store; exactly the price: green, and Yes buys.
					foreach (int coins in new[] { cost - 1, cost }) {
						UpgradePanel(() => {
							if (hero == "Lioness")
								Lioness();
							PlayerPrefs.SetInt("CurrentArmor_" + hero, armour);
							PlayerPrefs.SetInt("CoinTotal", coins);
							if (level > 0)
								PlayerPrefs.SetInt(key, level);
						});
						// Assert.True with a message is used so a failure names the hero, armour
						// and level.
						Assert.True(coins + "/" + cost == Upgrade("Cost").text, at + ": " + Upgrade("Cost").text);
						Assert.True((coins < cost ? Color.red : Color.green) == Upgrade("Cost").color, at);
						Assert.True(coins < cost == Upgrade("NoCoins").enabled && coins >= cost == Upgrade("Upgrade").enabled, at);
						if (coins < cost) {
							Game.Click("Button_UpgradeArmorYes");
							// The short path must only switch panels: coins stay at cost - 1 and
							// the saved level is unchanged.
							Assert.True(Game.Shown("Panel_Store") && !Game.Shown("Panel_Armor") && cost - 1 == PlayerPrefs.GetInt("CoinTotal") && level == PlayerPrefs.GetInt(key), at + " short");
						}
					}
					// The inner loop ended by opening the panel with exactly the price, so this
					// Yes buys and leaves 0 coins.
					Game.Click("Button_UpgradeArmorYes");
					Assert.True(0 == PlayerPrefs.GetInt("CoinTotal"), at);
					Assert.True(level + 1 == PlayerPrefs.GetInt(key), at);
					// Lives follow the table position plus one. For example armour 1 level 0 saves
					// 3, which matches the first test, and armour 2 level 1 saves 6.
					Assert.True(2 * armour + level + 1 == PlayerPrefs.GetInt("Life_" + hero), at);
					// Rage depends only on the piece: armour 0 saves 2, armour 2 saves 4.
					Assert.True(armour + 2 == PlayerPrefs.GetInt("RageMultiplier_" + hero), at);
				}
			}
		}
	}

	[Fact]
	public void FinalArmourLevelGreysAndDisablesYes() {
		// Sting armour 1 at level 2 shows the 4 lives its last upgrade saves.
		UpgradePanel(() => { PlayerPrefs.SetInt("CurrentArmor_Sting", 1); PlayerPrefs.SetInt("Armor1Level_Sting", 2); PlayerPrefs.SetInt("CoinTotal", 50000); });
		Assert.Equal("(3/3) Upgrade Complete", Upgrade("Level").text);
		Assert.Equal("4", Upgrade("Life").text);
		Assert.Equal("2", Upgrade("Rage").text);
		Assert.True(string.IsNullOrEmpty(Upgrade("Cost").text));
		Assert.True(Upgrade("Maxed").enabled);
		Assert.False(Upgrade("Upgrade").enabled);
		// At the last level, Yes is both unclickable and greyed, and the 50000 coins below must
		// stay untouched.
		Assert.False(Game.Clickable("Button_UpgradeArmorYes"));
		Assert.Equal(Color.gray, Game.Get<UISprite>("Sprite_UpgradeArmorYes").color);
		Assert.Equal(50000, PlayerPrefs.GetInt("CoinTotal"));

		// Another hero's armour, opened after it, can be bought again.
		PlayerPrefs.SetInt("Lioness", 1);
		Game.Click("Button_BackArmorUpgrade");
		Game.Click("Button_BackArmor");
		Game.Click("Button_Characters");
		Game.Click("Button_MoveCharacterRight");
		// Lets 1.1 seconds of game time pass after moving to the next hero, before Select is
		// clicked.
		Host.Wait(1.1f);
		Game.Click("Button_SelectCharacter");
		Game.Click("Button_BackCharacters");
		Game.Click("Button_Armor");
		Game.Click("Button_UpgradeArmor");
		// The disabled state of Yes must not carry over from Sting's maxed armour to Lioness's
		// unbought armour 0.
		Assert.True(Game.Clickable("Button_UpgradeArmorYes"));
		Assert.Equal(Color.white, Game.Get<UISprite>("Sprite_UpgradeArmorYes").color);
	}

	[Fact]
	public void ArmourPanelShowsTheRightStatsAndNames() {
		// Sting armour 2 never upgraded: as at level 0, "5" white and "3(+1)" green.
		UpgradePanel(() => PlayerPrefs.SetInt("CurrentArmor_Sting", 2));
		Assert.Equal("Dragon Armor", Upgrade("Name").text);
		Assert.Equal("5", Upgrade("Life").text);
		Assert.Equal(Color.white, Upgrade("Life").color);
		Assert.Equal("3(+1)", Upgrade("Rage").text);
		Assert.Equal(Color.green, Upgrade("Rage").color);
		Assert.Equal("0/5000", Upgrade("Cost").text);

		// Lioness armour 0 is named armor5, the first of her armour names.
		UpgradePanel(Lioness);
		// No CurrentArmor_Lioness is saved, so her armour 0 is used, and its icon is index 3,
		// after Sting's three.
		Assert.True(Game.Shown("Icon_Armor3"));
		// The name comes from the localisation table, and the next line pins the English text.
		Assert.Equal(Localization.instance.Get("armor5"), Upgrade("Name").text);
		Assert.Equal("Hunter Armor", Upgrade("Name").text);
	}

	// ---- Weapons ----

	[Fact]
	public void WeaponsScreenShowsTheCurrentWeaponAndItsStats() {
		Game.Menu(() => PlayerPrefs.SetInt("CurrentWeapon_Sting", 3));
		Game.Click("Button_Weapons");
		// Of the 18 weapon entries, only Sting's weapon 3 may be visible.
		for (int i = 0; i < 18; i++)
			Assert.Equal(i == 3, Game.Shown("Weapon" + i));
		Assert.Equal("Battle Axe", Game.Text("Label_WeaponName"));
		Assert.Equal("3", Game.Text("Label_WeaponAttack"));
		Assert.Equal("1", Game.Text("Label_WeaponCritical"));
		Assert.Equal("Equipped", Game.Text("Label_WeaponTitle"));

		// Lioness weapons are pairs: weapon 2 is entries 10 and 11.
		Game.Menu(() => { Lioness(); PlayerPrefs.SetInt("CurrentWeapon_Lioness", 2); });
		Game.Click("Button_Weapons");
		// Two entries per Lioness weapon means her weapon 2 shows entries 10 and 11, and all other
		// entries stay hidden.
		for (int i = 0; i < 18; i++)
			Assert.Equal(i == 10 || i == 11, Game.Shown("Weapon" + i));
		Assert.Equal("Twin Blades", Game.Text("Label_WeaponName"));
		Assert.Equal("2", Game.Text("Label_WeaponAttack"));
		Assert.Equal("1", Game.Text("Label_WeaponCritical"));
	}

	// ---- Abilities ----

	[Fact]
	public void PickAnAbilityThenYesSetsItOrNoBacksOut() {
		Game.Menu();
		Game.Click("Button_Abilities");
		Game.Click("Button_Protection");
		Assert.True(Game.Shown("AbilitySet"));
		Assert.False(Game.Shown("AbilityView"));
		// While the confirm panel is open, other ability buttons stop taking clicks and the
		// ability camera drops to depth 0.
		Assert.False(Game.Clickable("Button_Faedora"));
		Assert.Equal(0, UIManager.instance.abilityCam.depth);
		Game.Click("Button_NoAbility");
		Assert.False(Game.Shown("AbilitySet"));
		Assert.True(Game.Shown("AbilityView"));
		// No must leave nothing saved, not even an empty RageAbility key.
		Assert.False(PlayerPrefs.HasKey("RageAbility"));
		Assert.Equal("Select", Game.Text("Label_Protection"));

		Game.Click("Button_KingOfThieves");
		Game.Click("Button_YesAbility");
		// Yes saves the choice both to PlayerPrefs and to the live RageManager.
		Assert.Equal("KingOfThieves", PlayerPrefs.GetString("RageAbility"));
		Assert.Equal("KingOfThieves", RageManager.instance.rageAbility);
		Assert.Equal("Active", Game.Text("Label_KingOfThieves"));
		Assert.True(Game.Shown("Particle_KingOfThieves"));
		Assert.False(Game.Shown("AbilitySet"));
		Assert.True(Game.Clickable("Button_Faedora"));
		Assert.Equal(1, UIManager.instance.abilityCam.depth);
		// The confirm particle must be gone within 1.1 seconds of game time.
		Host.Wait(1.1f);
		Assert.False(Game.Shown("Particle_KingOfThieves"));
	}

	[Fact]
	public void EachAbilityMarksItsOwnLabelAndUnmarksTheLastOne() {
		Game.Menu();
		Game.Click("Button_Abilities");
		// Abilities are set one after another without leaving the screen, so each pass also checks
		// that the previous one went back to Select.
		foreach (string ability in abilities) {
			Game.Click("Button_" + ability);
			Game.Click("Button_YesAbility");
			Assert.Equal(ability, PlayerPrefs.GetString("RageAbility"));
			foreach (string other in abilities)
				Assert.True((other == ability ? "Active" : "Select") == Game.Text("Label_" + other), ability + " set, " + other + " shows " + Game.Text("Label_" + other));
		}
	}

	// ---- Challenges ----

	[Fact]
	public void ChallengeRewardIsCollectedWithACountUp() {
		// Challenge 19 unlocks at a score of 100 000 and pays 30 coins, so CoinTotal goes 100 to
		// 130 and TotalCoinsStat goes 40 to 70.
		Challenges(() => { PlayerPrefs.SetInt("ChallengeScore", 150000); PlayerPrefs.SetInt("CoinTotal", 100); PlayerPrefs.SetInt("TotalCoinsStat", 40); });
		Assert.Equal("Collect", Game.Text("Label_Collect19"));
		Assert.Equal(Color.white, Game.Get<UISprite>("Icon19").color);
		Game.Click("Button_Collect19");
		// Row 19 is recorded under ChallengeReward18, one below its row number.
		Assert.True(PlayerPrefs.HasKey("ChallengeReward18"));
		Assert.False(Collect(19).GetComponent<Collider>().enabled);
		// The coins are saved at once, even though the label still counts up.
		Assert.Equal(130, PlayerPrefs.GetInt("CoinTotal"));
		Host.Wait(0.75f);
		// After 0.75 seconds the label must be strictly between the old and new totals; by 1.25
		// seconds it must show 130.
		Assert.InRange(Int("Label_Coins"), 101, 129);
		Host.Wait(0.5f);
		Assert.Equal("130", Game.Text("Label_Coins"));
		Assert.Equal(130, PlayerPrefs.GetInt("CoinTotal"));
		Assert.Equal(70, PlayerPrefs.GetInt("TotalCoinsStat"));
		Assert.Equal("Collected", Game.Text("Label_Collect19"));
		// The text from Host.Show must list no collect button, because the only open reward was
		// taken.
		Assert.DoesNotContain("  Button_Collect", Host.Show());

		Game.Click("Button_BackChallenges");
		// With nothing left to collect, the menu's challenge arrow is hidden.
		Assert.False(Game.Shown("Sprite_ChallengeArrow"));
	}

	[Fact]
	public void TwoRewardsCollectedDuringOneCountUpAreBothKept() {
		Challenges(() => {
			PlayerPrefs.SetInt("ChallengeScore", 150000); PlayerPrefs.SetInt("TotalKills", 5); PlayerPrefs.SetInt("CoinTotal", 100);
			PlayerPrefs.SetInt("Weapon1_Sting", 1); PlayerPrefs.SetInt("Armor_Sting1", 1); PlayerPrefs.SetInt("GemTotal", 7);
		});
		// Rows 19 and 20 pay 30 coins each (100 to 160), and rows 22 and 23 pay 2 gems each (7 to
		// 11). The second pair is clicked while the first count-up is still running.
		Game.Click("Button_Collect19");
		Game.Click("Button_Collect20");
		Host.Wait(0.5f);
		Game.Click("Button_Collect22");
		Game.Click("Button_Collect23");
		Host.Wait(1.2f);
		Assert.Equal(160, PlayerPrefs.GetInt("CoinTotal"));
		Assert.Equal("160", Game.Text("Label_Coins"));
		Assert.Equal(11, PlayerPrefs.GetInt("GemTotal"));
		Assert.Equal("11", Game.Text("Label_Gems"));
		// The live gem count must match the saved total, so neither count-up overwrote the other.
		Assert.Equal(11, CoinManager.instance.gemCount);
	}

	[Fact]
	public void ChallengeCoinsStayInTheStatsAfterTheNextGameOver() {
		Challenges(() => { PlayerPrefs.SetInt("ChallengeScore", 150000); PlayerPrefs.SetInt("TotalCoinsStat", 500); });
		Game.Click("Button_Collect19");
		Host.Wait(1.2f);
		Assert.Equal(530, PlayerPrefs.GetInt("TotalCoinsStat"));
		Game.Click("Button_BackChallenges");
		Game.Click("Button_PlayGameFromMenu");
		// Playing a run to its results screen must keep the 30 challenge coins in the lifetime
		// stat and not reset it to an older value.
		Game.Results();
		Assert.Equal(530, PlayerPrefs.GetInt("TotalCoinsStat"));
	}

	[Fact]
	public void CollectedGemsReachTheRunsGemCount() {
		// Any weapon bought unlocks challenge 22: 2 gems.
		Challenges(() => { PlayerPrefs.SetInt("Weapon1_Sting", 1); PlayerPrefs.SetInt("GemTotal", 7); });
		Game.Click("Button_Collect22");
		Host.Wait(1.2f);
		Assert.Equal(9, PlayerPrefs.GetInt("GemTotal"));
		Assert.Equal("9", Game.Text("Label_Gems"));
		Assert.Equal(9, CoinManager.instance.gemCount);
		// A gem picked up, as the pick-up calls CoinManager.
		CoinManager.instance.AddGem();
		Assert.Equal(10, PlayerPrefs.GetInt("GemTotal"));
	}

	[Fact]
	public void EveryChallengeGrantsTheRewardItsRowShows() {
		Challenges(() => {
			// High enough values for every threshold, plus every gear, hero, ability and feat key,
			// unlock all 34 rows at once.
			PlayerPrefs.SetInt("ChallengeScore", 100000000);
			PlayerPrefs.SetInt("TotalKills", 10000);
			PlayerPrefs.SetInt("TotalGames", 1000);
			for (int i = 1; i <= 5; i++)
				PlayerPrefs.SetInt("Weapon" + i + "_Sting", 1);
			foreach (string key in new[] { "Armor_Sting1", "Armor_Sting2", "Lioness", "FrenziedBlade", "SwiftRunner", "KingOfThieves", "FavorOfGods", "Faedora", "KillNimus", "SwampRun", "SwampKing", "ClockRun", "ClockKing", "FactoryRun", "FactoryKing", "NimusKing" })
				PlayerPrefs.SetInt(key, 1);
			PlayerPrefs.SetInt("Level_Sting", 10);
			PlayerPrefs.SetInt("Armor0Level_Sting", 2);
		});
		for (int n = 1; n <= 34; n++) {
			// Each reward label reads "<amount> <unit>"; any unit other than "gems" is treated as
			// coins.
			string[] reward = Game.Text("Reward" + n).Split(' ');
			int amount = int.Parse(reward[0]);
			bool gems = reward[1] == "gems";
			// Totals are snapshotted before each collect, so each row's reward is checked on its
			// own against the running totals.
			int coins = PlayerPrefs.GetInt("CoinTotal"), gemTotal = PlayerPrefs.GetInt("GemTotal"), stat = PlayerPrefs.GetInt("TotalCoinsStat");
			Assert.True(Unlocked(n), "challenge " + n + " locked");
			Game.Click("Button_Collect" + n);
			Assert.False(Collect(n).GetComponent<Collider>().enabled);
			// 1.1 seconds covers the count-up before the totals are compared.
			Host.Wait(1.1f);
			Assert.True(coins + (gems ? 0 : amount) == PlayerPrefs.GetInt("CoinTotal"), "coins of challenge " + n);
			// Coin rewards also raise the lifetime TotalCoinsStat; gem rewards leave both coin
			// values alone.
			Assert.True(stat + (gems ? 0 : amount) == PlayerPrefs.GetInt("TotalCoinsStat"), "coin stat of challenge " + n);
			Assert.True(gemTotal + (gems ? amount : 0) == PlayerPrefs.GetInt("GemTotal"), "gems of challenge " + n);
			Assert.True("Collected" == Game.Text("Label_Collect" + n), "challenge " + n + " shows " + Game.Text("Label_Collect" + n));
		}
		Assert.DoesNotContain("  Button_Collect", Host.Show());
	}

	[Fact]
	public void ScoreKillAndGameTiersUnlockAtTheirThresholds() {
		// Each tier is a counter key, the value that unlocks it, and the rows it opens. A score of
		// 10 000 000 opens two rows, 1 and 33.
		var tiers = new (string key, int at, int[] rows)[] {
			("ChallengeScore", 100000, new[] { 19 }), ("ChallengeScore", 1000000, new[] { 29 }), ("ChallengeScore", 2500000, new[] { 30 }),
			("ChallengeScore", 5000000, new[] { 31 }), ("ChallengeScore", 7500000, new[] { 32 }), ("ChallengeScore", 10000000, new[] { 1, 33 }),
			("ChallengeScore", 100000000, new[] { 10 }),
			("TotalKills", 5, new[] { 20 }), ("TotalKills", 50, new[] { 24 }), ("TotalKills", 200, new[] { 25 }), ("TotalKills", 500, new[] { 26 }),
			("TotalKills", 750, new[] { 27 }), ("TotalKills", 1000, new[] { 2, 28 }), ("TotalKills", 10000, new[] { 9 }),
			("TotalGames", 10, new[] { 21 }), ("TotalGames", 1000, new[] { 3 }),
		};
		foreach (var tier in tiers) {
			// Checks one below and exactly at the threshold. For example, at a ChallengeScore of
			// 999 999, row 19 (100 000) is unlocked and row 29 (1 000 000) is not.
			foreach (int value in new[] { tier.at - 1, tier.at }) {
				Challenges(() => PlayerPrefs.SetInt(tier.key, value));
				foreach (var other in tiers) {
					// Only tiers on the same counter are checked, since the other counters stay
					// unset.
					if (other.key != tier.key)
						continue;
					foreach (int row in other.rows)
						Assert.True((value >= other.at) == Unlocked(row), tier.key + " " + value + ": challenge " + row);
				}
			}
		}
	}

	[Fact]
	public void GearHeroesLevelsAndAbilitiesUnlockTheirChallenges() {
		// Near misses: one armour piece of each hero, four Sting weapons and a Lioness one, one hero,
		// level 9, four abilities, an armour at level 1.
		Challenges(() => {
			PlayerPrefs.SetInt("Armor_Sting1", 1);
			PlayerPrefs.SetInt("Armor_Lioness2", 1);
			for (int i = 1; i <= 4; i++)
				PlayerPrefs.SetInt("Weapon" + i + "_Sting", 1);
			PlayerPrefs.SetInt("Weapon5_Lioness", 1);
			PlayerPrefs.SetInt("Level_Sting", 9);
			foreach (string key in new[] { "FrenziedBlade", "SwiftRunner", "KingOfThieves", "FavorOfGods" })
				PlayerPrefs.SetInt(key, 1);
			PlayerPrefs.SetInt("Armor0Level_Sting", 1);
		});
		// Any bought weapon or armour piece opens 22 and 23, while the full-set rows stay locked.
		Assert.True(Unlocked(22) && Unlocked(23));
		foreach (int row in new[] { 4, 5, 6, 7, 8, 34 })
			Assert.False(Unlocked(row), "challenge " + row);

		// The full sets, all on the Lioness side.
		Challenges(() => {
			// The full sets are set only for Lioness, so these rows must count her gear, level and
			// armour as well as Sting's.
			Lioness();
			PlayerPrefs.SetInt("Armor_Lioness1", 1);
			PlayerPrefs.SetInt("Armor_Lioness2", 1);
			for (int i = 1; i <= 5; i++)
				PlayerPrefs.SetInt("Weapon" + i + "_Lioness", 1);
			PlayerPrefs.SetInt("Level_Lioness", 10);
			foreach (string key in new[] { "FrenziedBlade", "SwiftRunner", "KingOfThieves", "FavorOfGods", "Faedora" })
				PlayerPrefs.SetInt(key, 1);
			PlayerPrefs.SetInt("Armor2Level_Lioness", 2);
		});
		foreach (int row in new[] { 4, 5, 6, 7, 8, 34 })
			Assert.True(Unlocked(row), "challenge " + row);

		// Each feat unlocks its own challenge only.
		string[] feats = { "KillNimus", "SwampRun", "SwampKing", "ClockRun", "ClockKing", "FactoryRun", "FactoryKing", "NimusKing" };
		for (int i = 0; i < feats.Length; i++) {
			Challenges(() => PlayerPrefs.SetInt(feats[i], 1));
			// Feat i maps to row 11 + i: KillNimus opens 11 and NimusKing opens 18, and no other
			// feat row may open.
			for (int row = 11; row <= 18; row++)
				Assert.True((row == 11 + i) == Unlocked(row), feats[i] + ": challenge " + row);
		}
	}

	[Fact]
	public void ChallengeRowsShowLockedOpenAndClaimedAndTheArrowAnOpenOne() {
		// Challenge 19 (100 000) claimed, 29 (1 000 000) open, 30 (2 500 000) locked.
		Game.Menu(() => { PlayerPrefs.SetInt("ChallengeScore", 1000000); PlayerPrefs.SetString("ChallengeReward18", "ChallengeReward18"); });
		Assert.True(Game.Shown("Sprite_ChallengeArrow"));
		Game.Click("Button_Challenges");

		Assert.True(Unlocked(19));
		// A reached row's progress bar is full.
		Assert.Equal(1, Game.Get<UISlider>("Progress19").sliderValue);
		Assert.Equal("Collected", Game.Text("Label_Collect19"));
		Assert.Equal(Color.gray, Game.Get<UILabel>("Reward19").color);
		Assert.False(Collect(19).GetComponent<Collider>().enabled);

		Assert.True(Unlocked(29));
		Assert.Equal(1, Game.Get<UISlider>("Progress29").sliderValue);
		Assert.Equal("Collect", Game.Text("Label_Collect29"));
		Assert.Equal(Color.white, Game.Get<UILabel>("Reward29").color);
		Assert.True(Collect(29).GetComponent<Collider>().enabled);

		Assert.False(Unlocked(30));
		Assert.Equal(Color.gray, Game.Get<UISprite>("Icon30").color);
		// The locked row shows partial progress: 1 000 000 / 2 500 000 = 0.4.
		Assert.Equal(0.4f, Game.Get<UISlider>("Progress30").sliderValue, 3);
		// A locked row shows no collect text, and its button takes no clicks.
		Assert.True(string.IsNullOrEmpty(Game.Text("Label_Collect30")));
		Assert.False(Collect(30).GetComponent<Collider>().enabled);

		// Nothing unlocked: no arrow.
		Game.Menu(() => PlayerPrefs.SetInt("ChallengeScore", 99999));
		Assert.False(Game.Shown("Sprite_ChallengeArrow"));
	}

	// ---- Coins ----

	[Fact]
	public void EnemyCoinsGrowWithLevelThieveryAndThief() {
		// The Lioness is saved with a Thievery of 2.
		Game.Run(() => { Lioness(); PlayerPrefs.SetInt("Thievery_Lioness", 2); });
		// Killed enemies pay, as an enemy calls CoinManager with its level and thief flag.
		CoinManager coins = CoinManager.instance;
		foreach (bool thief in new[] { false, true }) {
			coins.thief = thief;
			for (int level = 1; level <= 5; level++) {
				coins.enemyLevel = level;
				// Tracks the largest payout seen, so the run must also reach the top of the range
				// and not just stay inside it.
				int max = 0;
				for (int i = 0; i < 40; i++) {
					int before = Int("Label_RunCoins");
					coins.AddEnemyCoins();
					int got = Int("Label_RunCoins") - before;
					int each = thief ? got / 3 : got;
					// With Thievery 2, each kill must pay between 3 and level + 2 coins. A thief's
					// gain must be exactly three times one payout.
					Assert.True(got == (thief ? each * 3 : each) && each >= 1 + 2 && each <= level + 2, "level " + level + (thief ? " thief " : " ") + got);
					max = Math.Max(max, each);
				}
				Assert.Equal(level + 2, max);
			}
		}
		// During a run, coinTotal is the saved CoinTotal plus the coins earned so far, which are
		// not yet saved.
		Assert.Equal(PlayerPrefs.GetInt("CoinTotal") + coins.coinCount, coins.coinTotal);
	}

	[Fact]
	public void DoubleAndTripleCoinsMultiplyEnemyCoins() {
		// With both keys set, the factor is 3, not 2 * 3.
		var cases = new (string[] keys, int factor)[] { (new[] { "DoubleCoins" }, 2), (new[] { "TripleCoins" }, 3), (new[] { "DoubleCoins", "TripleCoins" }, 3) };
		foreach (var c in cases) {
			Game.Run(() => { foreach (string key in c.keys) PlayerPrefs.SetInt(key, 1); });
			// An enemy killed, as it calls CoinManager.
			CoinManager.instance.enemyLevel = 1;
			CoinManager.instance.AddEnemyCoins();
			// One level 1 kill pays the factor alone, for example 2 with DoubleCoins.
			Assert.Equal(c.factor.ToString(), Game.Text("Label_RunCoins"));
			CoinManager.instance.thief = true;
			CoinManager.instance.AddEnemyCoins();
			// A thief kill pays three times the factor, so the label reaches factor + 3 * factor =
			// 4 * factor.
			Assert.Equal((4 * c.factor).ToString(), Game.Text("Label_RunCoins"));
		}
	}

	// Seeds whose first Range(0, 50), the treasure's 1-in-50 gem chance, gives a gem (or not).
	static List<int> TreasureSeeds(bool gem, int count) {
		List<int> seeds = new List<int>();
		// Seeds are tried upward from 0 until count of them match, so the same seeds are found on
		// every run.
		for (int seed = 0; seeds.Count < count; seed++) {
			UnityEngine.Random.InitState(seed);
			// Range(0, 50) on integers never returns 50, so 0 is one outcome in 50.
			if ((UnityEngine.Random.Range(0, 50) == 0) == gem)
				seeds.Add(seed);
		}
		return seeds;
	}

	[Fact]
	public void TreasureGivesFiveToNineCoinsOrASavedGem() {
		Game.Run(() => PlayerPrefs.SetInt("GemTotal", 3));
		// Treasure chests opened, as they call CoinManager.
		CoinManager coins = CoinManager.instance;
		foreach (int seed in TreasureSeeds(false, 20)) {
			// Reseeding just before the call makes the treasure's first random draw the one the
			// seed was chosen for.
			UnityEngine.Random.InitState(seed);
			int before = coins.coinCount;
			EngineLoop.sounds.Clear();
			// StartCoroutine runs the routine up to its first yield at once, so the results can be
			// checked without a frame passing.
			coins.StartCoroutine(coins.AddTreasure());
			Assert.InRange(coins.coinCount - before, 5, 9);
			Assert.Equal(coins.coinCount.ToString(), Game.Text("Label_RunCoins"));
			Assert.True(Game.Shown("Particle_Coins"));
			Assert.Equal(new[] { "equipSound", "coinsBattle" }, EngineLoop.sounds);
		}
		Host.Wait(1.1f);
		Assert.False(Game.Shown("Particle_Coins"));
		// Coin treasures must not touch the saved gem total.
		Assert.Equal(3, PlayerPrefs.GetInt("GemTotal"));

		int count = coins.coinCount;
		UnityEngine.Random.InitState(TreasureSeeds(true, 1)[0]);
		coins.StartCoroutine(coins.AddTreasure());
		// A gem treasure gives no coins and saves its gem immediately, from 3 to 4.
		Assert.Equal(count, coins.coinCount);
		Assert.Equal(4, PlayerPrefs.GetInt("GemTotal"));
		Assert.True(Game.Shown("Particle_Gem"));
		Host.Wait(1.1f);
		Assert.False(Game.Shown("Particle_Gem"));

		// A gem picked up on the track, as the pick-up calls CoinManager, is saved at once too.
		coins.AddGem();
		Assert.Equal(5, PlayerPrefs.GetInt("GemTotal"));
		Assert.Equal(5, coins.gemCount);

		// In the tutorial, as its scene sets it, a treasure is always 5 coins.
		GameManager.instance.tutorial = true;
		// No seed is set here, so the 5 coins must not depend on the random state. count still
		// holds, because the gem treasure and AddGem added no coins.
		coins.StartCoroutine(coins.AddTreasure());
		Assert.Equal(count + 5, coins.coinCount);
	}

	[Fact]
	public void NimusTreasureGivesFiftyToNinetyNineCoinsAndOneToFourGems() {
		Game.Run(() => PlayerPrefs.SetInt("GemTotal", 10));
		// Nimus's treasure opened, as it calls CoinManager.
		CoinManager coins = CoinManager.instance;
		for (int i = 0; i < 30; i++) {
			int count = coins.coinCount, total = coins.coinTotal, gems = PlayerPrefs.GetInt("GemTotal");
			coins.StartCoroutine(coins.AddNimusTreasure());
			Assert.InRange(coins.coinCount - count, 50, 99);
			// Nimus coins raise the running total by the same amount as the run count.
			Assert.Equal(coins.coinCount - count, coins.coinTotal - total);
			Assert.InRange(PlayerPrefs.GetInt("GemTotal") - gems, 1, 4);
			Assert.Equal(coins.gemCount, PlayerPrefs.GetInt("GemTotal"));
			Assert.Equal(coins.coinCount.ToString(), Game.Text("Label_RunCoins"));
			Assert.True(Game.Shown("Particle_Coins") && Game.Shown("Particle_Gem"));
		}
		Host.Wait(1.1f);
		Assert.False(Game.Shown("Particle_Coins") || Game.Shown("Particle_Gem"));
		// None of the coins from the 30 openings reach the saved CoinTotal during the run.
		Assert.Equal(0, PlayerPrefs.GetInt("CoinTotal"));
	}

	[Fact]
	public void RestartDropsTheRunsUnsavedCoins() {
		Game.Run(() => PlayerPrefs.SetInt("CoinTotal", 100));
		// An enemy killed, as it calls CoinManager.
		CoinManager.instance.enemyLevel = 3;
		CoinManager.instance.AddEnemyCoins();
		Assert.NotEqual("0", Game.Text("Label_RunCoins"));
		Game.Click("Button_Pause");
		Game.Click("Button_Restart");
		// The restart keeps the saved 100 coins and drops the coins of the run.
		Game.Click("Button_YesRestart");
		Assert.Equal("0", Game.Text("Label_RunCoins"));
		Assert.Equal(100, CoinManager.instance.coinTotal);
		Assert.Equal(100, PlayerPrefs.GetInt("CoinTotal"));
	}

	[Fact]
	public void VipBonusIsTwentyFiveGemsOncePerDay() {
		Game.Menu(() => { PlayerPrefs.SetInt("VIP", 1); PlayerPrefs.SetInt("GemTotal", 10); });
		// The VIP bonus adds 25 to the saved 10 and is recorded under a key holding today's date.
		Assert.Equal("35", Game.Text("Label_Gems"));
		Assert.Equal(35, PlayerPrefs.GetInt("GemTotal"));
		Assert.True(PlayerPrefs.HasKey("VIP_" + DateTime.Today.ToString("yyyy/MM/dd")));

		// The same day again: no second bonus.
		UnityEngine.SceneManagement.SceneManager.LoadScene(1);
		EngineLoop.Frame(1 / 30f);
		Assert.Equal(35, PlayerPrefs.GetInt("GemTotal"));
		Assert.Equal(35, CoinManager.instance.gemCount);
	}

	[Fact]
	public void FirstLaunchSeedsFiveGemsAndNoCoins() {
		// On a first start, the gem total is seeded to 5, and CoinTotal is written as an explicit
		// 0.
		Game.Start(1);
		Assert.Equal(5, PlayerPrefs.GetInt("GemTotal"));
		Assert.True(PlayerPrefs.HasKey("CoinTotal"));
		Assert.Equal(0, PlayerPrefs.GetInt("CoinTotal"));

		// Saved totals are kept.
		Game.Menu(() => { PlayerPrefs.SetInt("GemTotal", 3); PlayerPrefs.SetInt("CoinTotal", 40); });
		Assert.Equal("3", Game.Text("Label_Gems"));
		Assert.Equal("40", Game.Text("Label_Coins"));
		Assert.Equal(3, CoinManager.instance.gemCount);
		Assert.Equal(40, CoinManager.instance.coinTotal);
	}
}
