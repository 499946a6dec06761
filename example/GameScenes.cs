/*
 * Builds the game's two scenes entirely in code, as GameObjects with components and named
 * children. Register(level) refills EngineLoop.scenes with Intro at index 0 and a lambda at index
 * 1 that passes the captured level into MainScene, which uses it for the track pool and the boss
 * halo. MainScene creates the managers and audio first, then the paths, camera, track, player,
 * dragon, bomb, boss arena and hero select, and last the UI panels. Along the way it wires each
 * object into the fields of the components that use it. The helpers at the end fix the naming and
 * child layout those fields rely on, such as a button's label being its child 1.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's two scenes as a Unity scene file holds them: 0 the intro (language choice, story),
/// 1 the main scene (title, menus, the run, the dragon, the bomb and the level-6 boss cutscene).
/// The art is blank placeholders. The run goes along +z from the player start at z = -100; the
/// menu camera stands at (0, 7, -60) looking back at it.
/// </summary>
public static class GameScenes {

	/// <summary>
	/// The same ten names serve as language buttons in the intro's language panel and in the main
	/// scene's Languages panel.
	/// </summary>
	static readonly string[] languages = { "Button_USA", "Button_Spain", "Button_Mexico", "Button_France", "Button_Germany", "Button_Italy", "Button_Japan", "Button_ChinaS", "Button_ChinaT_HongKong", "Button_ChinaT_Taiwan" };
	/// <summary>
	/// A name's index is its slot in ui.UIPanels and in MainScene's p array, and MainScene refers
	/// to panels by that number: 1 Menu, 2 Store, 3 Armor, 4 Weapons, 7 Abilities, 8 Challenges, 9
	/// Characters, 10 Game, 11 Pause, 12 GameOver, 13 Cutscene, 14 NewGame, 15 Languages, 18
	/// DailyReward.
	/// </summary>
	static readonly string[] panelNames = { "Main", "Menu", "Store", "Armor", "Weapons", "Stats", "Options", "Abilities", "Challenges", "Characters", "Game", "Pause", "GameOver", "Cutscene", "NewGame", "Languages", "LevelComplete", "Quit", "DailyReward" };
	/// <summary>
	/// Each name becomes both the object "Button_" + name and the value of that Button_Ability's
	/// ability field, in this order.
	/// </summary>
	static readonly string[] abilities = { "Protection", "FrenziedBlade", "KingOfThieves", "SwiftRunner", "FavorOfGods", "Faedora" };
	/// <summary>
	/// One text per day, shown as "Day 1: 10 coins" through "Day 7: 50 coins, 3 gems".
	/// </summary>
	static readonly string[] dailyRewards = { "10 coins", "1 gem", "20 coins", "2 gems", "30 coins", "40 coins", "50 coins, 3 gems" };
	// What each challenge's collect button (Button_Collect1 .. Button_Collect34) grants: c coins, g gems.
	static readonly string[] challengeRewards = "c250 c250 g5 g5 g5 g5 c1000 g5 g10 c500 c500 c50 c100 c100 c250 c150 c500 c10000 c30 c30 c30 g2 g2 c50 c200 c500 c750 c1000 c50 c100 c150 c200 c250 c250".Split(' ');

	public static void Register(int level) {
		// Clearing first keeps the list at exactly two scenes, however often Register is called.
		EngineLoop.scenes.Clear();
		EngineLoop.scenes.Add(Intro);
		// The lambda captures level, so MainScene reads it only when scene 1 is built.
		EngineLoop.scenes.Add(() => MainScene(level));
	}

	// Scene 0: the story and, on a first start, the language choice.
	static void Intro() {
		MainCamera(new Vector3(0, 1, -10));
		Go("Localization", null).AddComponent<Localization>();
		IntroManager intro = Go("IntroManager", null).AddComponent<IntroManager>();
		Transform story = Go("Panel_Story", null).transform;
		intro.story = Label("Label_Story", story, "");
		intro.continueButton = Sub("Button_ContinueCutscene", story).gameObject;
		// The continue button starts hidden. The language panel is created inactive, so the ten
		// language buttons under it are inactive in the hierarchy.
		intro.continueButton.SetActive(false);
		intro.languagePanel = Go("Panel_Languages", null, false);
		foreach (string name in languages)
			Sub(name, intro.languagePanel.transform);
	}

	// Scene 1: title, menus, run and boss.
	static void MainScene(int level) {
		// Managers
		GameObject managers = Go("GameManager", null);
		// All eight managers share the one GameManager object. The four kept in locals are wired
		// to UI objects further down.
		GameManager game = managers.AddComponent<GameManager>();
		DailyRewardsManager daily = managers.AddComponent<DailyRewardsManager>();
		CoinManager coins = managers.AddComponent<CoinManager>();
		ChallengesManager challenges = managers.AddComponent<ChallengesManager>();
		managers.AddComponent<ScoreManager>();
		managers.AddComponent<XPManager>();
		managers.AddComponent<RageManager>();
		managers.AddComponent<StatsManager>();
		TrackPool pool = Go("TrackPool", null).AddComponent<TrackPool>();
		// The pool's RealLevel is the level handed to Register.
		pool.RealLevel = level;
		Go("NimusBattleManager", null).AddComponent<NimusBattleManager>();
		IAP_Manager iap = Go("IAP_Manager", null).AddComponent<IAP_Manager>();
		Localization localization = Go("Localization", null).AddComponent<Localization>();
		GameObject soundObject = Go("AudioSound", null);
		soundObject.AddComponent<AudioSource>();
		AudioSound sound = soundObject.AddComponent<AudioSound>();
		// Every public AudioClip field of AudioSound gets a clip named after the field. This step
		// must come before the character icons, which read sound.stingVoice and
		// sound.lionessVoice.
		foreach (System.Reflection.FieldInfo field in typeof(AudioSound).GetFields())
			if (field.FieldType == typeof(AudioClip))
				field.SetValue(sound, new AudioClip(field.Name));
		GameObject musicObject = Go("AudioMusic", null);
		musicObject.AddComponent<AudioSource>();
		musicObject.AddComponent<AudioMusic>();

		// Paths
		Path("CameraIntro", new Vector3(30, 25, 60), new Vector3(25, 18, 10), new Vector3(12, 12, -30), new Vector3(0, 7.634f, -60.77f));
		Path("DragonIntro", new Vector3(-60, 30, 20), new Vector3(-20, 20, -10), new Vector3(10, 15, -40), new Vector3(40, 25, -80));
		Path("CharOut", new Vector3(0, 7, -60), new Vector3(8, 6, -80), new Vector3(5, 4, -108), new Vector3(0, 2, -116));
		// The boss-arena paths lie near z = 1000, where BossScenery stands, and they chain end to
		// start. playerPath1 starts at BossPlayerStart (0, 1, 1000) and ends at (0, 1, 1008),
		// where playerPath2 begins. playerPath2 ends at (1, 1, 1030), where playerPath3 begins.
		// nimusFallPath ends at (0, 0, 1018), where nimusCrawl begins.
		Path("playerPath1", new Vector3(0, 1, 1000), new Vector3(0, 1, 1004), new Vector3(0, 1, 1008));
		Path("camPath", new Vector3(8, 4, 1002), new Vector3(5, 3, 1008), new Vector3(-3, 3, 1008));
		Path("nimusFallPath", new Vector3(0, 0, 1014), new Vector3(0, 1, 1016), new Vector3(0, 0, 1018));
		// cam3Path ends at (-7, 4, 1010), the first node of cam3Path2. Likewise, nimusCrawl ends
		// at (1, 0, 1034), the first node of nimusPunt.
		Path("cam3Path", new Vector3(-6, 4, 1006), new Vector3(-7, 4, 1010));
		Path("nimusCrawl", new Vector3(0, 0, 1018), new Vector3(0, 0, 1026), new Vector3(1, 0, 1034));
		Path("playerPath2", new Vector3(0, 1, 1008), new Vector3(0, 1, 1018), new Vector3(1, 1, 1030));
		Path("cam3Path2", new Vector3(-7, 4, 1010), new Vector3(-7, 4, 1020), new Vector3(-6, 4, 1030));
		Path("nimusPunt", new Vector3(1, 0, 1034), new Vector3(1, 12, 1050), new Vector3(1, 0, 1080));
		Path("playerPath3", new Vector3(1, 1, 1030), new Vector3(1, 1, 1040), new Vector3(1, 1, 1050));

		// Main camera and the intro dragon
		GameObject camera = MainCamera(new Vector3(30, 25, 60));
		// The camera and this dragon start on the first nodes of their paths: the camera at (30,
		// 25, 60), the start of CameraIntro, and the dragon at (-60, 30, 20), the start of
		// DragonIntro.
		DragonController dragonIntro = Dragon("DragonIntro", new Vector3(-60, 30, 20));
		camera.AddComponent<Camera_IntroFlyBy>().dragon = dragonIntro;
		Camera_FollowPlayer follow = camera.AddComponent<Camera_FollowPlayer>();
		follow.bossPosition = Point("BossCameraPosition", new Vector3(14, 12, -110));
		// Camera_FollowPlayer starts disabled. Its boss position is set here, and its target, the
		// player, is set further down.
		follow.enabled = false;

		// Track and player (the player rides on the track piece, which the boss camera frames; the
		// pool lays the piece afresh for each run)
		TrackPiece piece = Point("TrackPiece", new Vector3(0, 0, -40), pool.transform).gameObject.AddComponent<TrackPiece>();
		// Point sets world positions after parenting, so StartNode sits at z = -100, the player
		// start, and EndNode at z = 300, wherever the piece itself is.
		piece.StartNode = Point("StartNode", new Vector3(0, -1, -100), piece.transform).gameObject;
		piece.EndNode = Point("EndNode", new Vector3(0, 1, 300), piece.transform).gameObject;
		game.playerStart = Point("PlayerStart", new Vector3(0, 1, -100));
		// The player is a child of the track piece, at the same spot as PlayerStart.
		GameObject player = Point("Player", new Vector3(0, 1, -100), piece.transform).gameObject;
		player.tag = "Player";
		player.AddComponent<CharacterController>();
		Player_Controller controller = player.AddComponent<Player_Controller>();
		controller.canTilt = true;
		controller.current_piece = piece;
		player.AddComponent<Player_Life>();
		Player_Particles particles = player.AddComponent<Player_Particles>();
		particles.coins = Go("Particle_Coins", player.transform, false);
		particles.gem = Go("Particle_Gem", player.transform, false);
		// The boss halo starts active only when the level is 6.
		particles.bossHalo = Go("Particle_BossHalo", player.transform, level == 6);
		follow.target = player.transform;
		controller.sting = Model("Sting", player.transform, Vector3.zero);
		controller.lioness = Model("Lioness", player.transform, Vector3.zero);
		List<GameObject> armorModels = new List<GameObject>(), weaponModels = new List<GameObject>();
		// For each hero this adds three armour children and six weapon children, with only the
		// first of each active. The lists hold Sting's entries before Lioness's, six armour models
		// and twelve weapons in all. hero.name is the GameObject's name, so children are named
		// like "Sting_Armor0".
		foreach (Animation hero in new[] { controller.sting, controller.lioness }) {
			for (int i = 0; i < 3; i++)
				armorModels.Add(Go(hero.name + "_Armor" + i, hero.transform, i == 0));
			for (int i = 0; i < 6; i++)
				weaponModels.Add(Go(hero.name + "_Weapon" + i, hero.transform, i == 0));
		}

		// The dragon waiting ahead on the track piece, its dive points and the fire it leaves there
		DragonController dragon = Dragon("Dragon", new Vector3(0, 12, -30));
		// SetParent keeps the world position, so the dragon stays at (0, 12, -30) but now moves
		// with the piece. The 180° turn about y faces it toward -z, back along the run.
		dragon.transform.SetParent(piece.transform);
		dragon.transform.rotation = Quaternion.Euler(0, 180, 0);
		Rigidbody body = dragon.gameObject.AddComponent<Rigidbody>();
		// With a kinematic body and no gravity, physics does not move the dragon. Its 30 x 28 x 6
		// box is a trigger.
		body.isKinematic = true;
		body.useGravity = false;
		Box(dragon.gameObject, new Vector3(30, 28, 6), true);
		// The spawn point copies the dragon's starting position and rotation, and like the dragon
		// it is a child of the piece.
		dragon.spawnPoint = Point("DragonSpawnPoint", dragon.transform.position, piece.transform);
		dragon.spawnPoint.rotation = dragon.transform.rotation;
		// The first path point is the dragon's own transform. The other three are unparented world
		// points at z = 20, 60 and 140.
		dragon.pathPoint = new[] { dragon.transform, Point("DragonPoint1", new Vector3(0, 4, 20)), Point("DragonPoint2", new Vector3(0, 3, 60)), Point("DragonPoint3", new Vector3(0, 30, 140)) };
		dragon.fireObstacle = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			// x = -3 + 3 * i gives three obstacles at x -3, 0 and 3, all at z = 85. They are
			// tagged Obstacle, carry 3-unit trigger boxes and start inactive.
			dragon.fireObstacle[i] = Point("FireObstacle" + i, new Vector3(-3 + 3 * i, 1, 85), piece.transform).gameObject;
			dragon.fireObstacle[i].tag = "Obstacle";
			Box(dragon.fireObstacle[i], new Vector3(3, 3, 3), true);
			dragon.fireObstacle[i].SetActive(false);
		}

		// A bomb held above the track, as a thrower holds it, over a floor (it falls, bursts and resets within its 2 s)
		Transform holder = Point("BombHolder", new Vector3(0, 3, 60));
		// The holder gets a plain collider. The 12 x 1 x 12 floor below it at y = -1 is a solid
		// box, not a trigger.
		holder.gameObject.AddComponent<BoxCollider>();
		Box(Point("Floor", new Vector3(0, -1, 60)).gameObject, new Vector3(12, 1, 12), false);
		// The bomb is a child of the holder, one unit below it at (0, 2, 60). Its body is
		// kinematic without gravity, and the whole bomb starts inactive.
		GameObject bomb = Point("Bomb", new Vector3(0, 2, 60), holder).gameObject;
		Rigidbody bombBody = bomb.AddComponent<Rigidbody>();
		bombBody.isKinematic = true;
		bombBody.useGravity = false;
		bomb.AddComponent<BoxCollider>();
		bomb.AddComponent<Renderer>();
		BombExplode explode = bomb.AddComponent<BombExplode>();
		// BombTrigger is a child tagged Obstacle with a unit trigger box. The fire particle is a
		// second child of the bomb.
		explode.bombTrigger = Go("BombTrigger", bomb.transform).transform;
		explode.bombTrigger.tag = "Obstacle";
		Box(explode.bombTrigger.gameObject, Vector3.one, true);
		explode.fireParticle = Go("Particle_BombFire", bomb.transform);
		bomb.SetActive(false);

		// The level-6 boss: the trigger on the track, and the arena it plays in, far off the track
		GameObject boss = Point("BossCutscene", new Vector3(0, 1, 0)).gameObject;
		// The trigger box sits on the track at z = 0, 30 wide and 4 deep, between the player start
		// at -100 and the end node at 300.
		CutsceneManager cutscene = boss.AddComponent<CutsceneManager>();
		cutscene.triggerCutscene = Box(boss, new Vector3(30, 10, 4), true);
		cutscene.scenery = Point("BossScenery", new Vector3(0, 0, 1000)).gameObject;
		// Nimus, the boss player start and the four cameras are children of BossScenery, placed by
		// world position in the arena. Nimus stands at z = 1014, the first node of nimusFallPath,
		// turned 180° toward the player start at z = 1000.
		cutscene.nimus = Point("Nimus", new Vector3(0, 0, 1014), cutscene.scenery.transform).gameObject;
		cutscene.nimus.transform.rotation = Quaternion.Euler(0, 180, 0);
		cutscene.animatedNimus = cutscene.nimus.AddComponent<Animation>();
		cutscene.nimus.AddComponent<StaggerSpeed>();
		cutscene.playerStart = Point("BossPlayerStart", new Vector3(0, 1, 1000), cutscene.scenery.transform);
		Vector3[] cameraSpots = { new Vector3(6, 3, 1004), new Vector3(8, 4, 1002), new Vector3(-6, 4, 1006), new Vector3(12, 8, 1045) };
		cutscene.cameras = new Camera[4];
		for (int i = 0; i < 4; i++) {
			// Each camera looks at a point ten units further along z than the last (1010, 1020,
			// 1030, 1040), and all four start disabled.
			cutscene.cameras[i] = Point("BossCamera" + i, cameraSpots[i], cutscene.scenery.transform).gameObject.AddComponent<Camera>();
			cutscene.cameras[i].transform.LookAt(new Vector3(0, 1, 1010 + 10 * i));
			cutscene.cameras[i].enabled = false;
		}

		// Choosing a hero on a first start
		GameObject choosePlayer = Point("ChoosePlayer", new Vector3(0, 0, -100)).gameObject;
		// The two select models sit 1.5 units either side of ChoosePlayer, which stands at the
		// player start and is inactive until needed.
		Model("Lioness_Select", choosePlayer.transform, new Vector3(-1.5f, 0, 0));
		Model("Sting_Select", choosePlayer.transform, new Vector3(1.5f, 0, 0));
		choosePlayer.AddComponent<PlayerSelect>();
		choosePlayer.SetActive(false);

		// UI: the panels
		UIManager ui = Point("UI Root", new Vector3(0, 1000, 0)).gameObject.AddComponent<UIManager>();
		ui.UIPanels = new GameObject[panelNames.Length];
		Transform[] p = new Transform[panelNames.Length];
		for (int i = 0; i < p.Length; i++) {
			// Only Panel_Main, index 0, starts active. p keeps the panel transforms, so later
			// sections parent into them by index.
			ui.UIPanels[i] = Go("Panel_" + panelNames[i], ui.transform, i == 0);
			p[i] = ui.UIPanels[i].transform;
		}
		ui.choosePlayer = choosePlayer;
		ui.armorModels = armorModels.ToArray();
		ui.weaponModels = weaponModels.ToArray();
		// Gem and coin totals of the screens that show them
		UILabel[][] totals = new UILabel[p.Length][];
		// Only these panels get a gems label and then a coins label. The other entries of totals
		// stay null, which Sub treats as no totals.
		foreach (int i in new[] { 1, 2, 3, 4, 7, 8, 9 })
			totals[i] = new[] { Label("Label_Gems", p[i], ""), Label("Label_Coins", p[i], "") };
		// menuLabels takes the Store pair in reverse order, coins first and gems second, while the
		// challenges manager takes the Challenges pair by field.
		iap.menuLabels = new[] { totals[2][1], totals[2][0] };
		challenges.gemLabel = totals[8][0];
		challenges.coinLabel = totals[8][1];

		// Title
		Button_Play play = Button<Button_Play>("Button_Play", p[0]);
		// The pair given to Sub is picked by panel index. For example, Button_Menu gets the Menu
		// panel's labels (1) and Button_StoreMenu the Store's (2).
		Button_SubMenu menuButton = Sub("Button_Menu", p[0], totals[1]);
		GameObject logoTexture = Go("Logo_Texture", p[0]);
		logoTexture.AddComponent<UITexture>();
		Sprite("Sprite_Tagline", logoTexture.transform);
		Button_Play newGame = Button<Button_Play>("Button_NewGame", p[0]);
		GameObject logoSprite = Sprite("Logo_Sprite", p[0]).gameObject;
		Button_SubMenu setLocalization = Sub("Button_SetLocalization", p[0]);
		// The language icon is a UISprite on the button object itself, beside the
		// Sprite_SetLocalization child that Button makes.
		localization.languageIcon = setLocalization.gameObject.AddComponent<UISprite>();
		localization.languageIcon.spriteName = "united_states_of_america_square_icon_64";
		Button_SubMenu storeMenu = Sub("Button_StoreMenu", p[0], totals[2]);
		// mainUIAssets lists seven title objects, including both logos. mainButtons below lists
		// only the five buttons.
		ui.mainUIAssets = new[] { play.gameObject, menuButton.gameObject, logoTexture, newGame.gameObject, logoSprite, setLocalization.gameObject, storeMenu.gameObject };
		// Both play buttons point at the Game panel, index 10.
		play.gameUI = newGame.gameUI = ui.UIPanels[10];
		play.mainButtons = newGame.mainButtons = new[] { play.gameObject, menuButton.gameObject, newGame.gameObject, setLocalization.gameObject, storeMenu.gameObject };

		// Characters
		Transform icons = Point("CharacterIcons", new Vector3(-107.778f, 1.003524f, -4000.212f), p[9]);
		// The icon holder is scaled to 0.2. Sting's icon sits at local x 0 and Lioness's at -10.
		icons.localScale = new Vector3(0.2f, 0.2f, 0.2f);
		ui.characterIcon = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			ui.characterIcon[i] = Model(i == 0 ? "Icon_Sting" : "Icon_Lioness", icons, new Vector3(-10 * i, 0, 0)).gameObject;
			// The voices are the clips created by the AudioSound reflection step.
			ui.characterIcon[i].AddComponent<IconAnimation_Idle>().voice = i == 0 ? sound.stingVoice : sound.lionessVoice;
		}
		ui.characterTitle = Label("Label_CharacterTitle", p[9], "");
		ui.locks = new[] { Sprite("Lock0", p[9]).gameObject, Sprite("Lock1", p[9]).gameObject };
		// Both locks start hidden.
		ui.locks[0].SetActive(false);
		ui.locks[1].SetActive(false);
		Button_SubMenu select = Sub("Button_SelectCharacter", p[9], totals[2]);
		// Child 1 of a Button is its label, so the select button's own label replaces the null
		// that Sub left. The two arrow buttons and Button_Characters receive the same label.
		UILabel selectLabel = select.characterSelectLabel = select.transform.GetChild(1).GetComponent<UILabel>();
		ui.selectCharacter = select.GetComponent<Collider>();
		Sub("Button_MoveCharacterRight", p[9], null, selectLabel);
		Sub("Button_MoveCharacterLeft", p[9], null, selectLabel);
		Sub("Button_BackCharacters", p[9], totals[1]);

		// Menu
		Sub("Button_PlayGameFromMenu", p[1]);
		Sub("Button_Store", p[1], totals[2]);
		Sub("Button_Armor", p[1], totals[3]);
		Sub("Button_Weapons", p[1], totals[4]);
		Sub("Button_Stats", p[1]);
		Sub("Button_Options", p[1]);
		Sub("Button_Abilities", p[1], totals[7]);
		Sub("Button_Challenges", p[1], totals[8]);
		Sub("Button_Characters", p[1], totals[9], selectLabel);
		// The home button is handed the intro dragon's object.
		Button<Button_Home>("Button_Home", p[1]).introGO = dragonIntro.gameObject;
		foreach (string name in new[] { "Button_Tournaments", "Button_GCAchievements", "Button_GCLeaderboards" })
			Sub(name, p[1]);
		challenges.challengeArrow = Sprite("Sprite_ChallengeArrow", p[1]).gameObject;
		challenges.challengeArrow.SetActive(false);

		// Store: pages 0..2, tabs 3 and 4
		ui.storeAssets = new Transform[5];
		string[] pages = { "Store_Coins", "Store_Free", "Store_Purchase" };
		// Only the first page, Store_Coins, starts active. Slots 3 and 4 then take the transforms
		// of the two tab buttons.
		for (int i = 0; i < 3; i++)
			ui.storeAssets[i] = Go(pages[i], p[2], i == 0).transform;
		ui.storeAssets[0].gameObject.AddComponent<GUI_Position>().viewCam = Go("StoreViewCam", p[2]).transform;
		ui.storeAssets[3] = Sub("Button_Shop", p[2]).transform;
		ui.storeAssets[4] = Sub("Button_Free", p[2]).transform;
		Sub("Button_WatchVideo", ui.storeAssets[1]);
		Sub("Button_BackPurchase", ui.storeAssets[2]);
		Sub("Button_BackStore", p[2], totals[1]);

		// Armour and its upgrade panel
		ui.iconArmor = new GameObject[6];
		// Six armour icons, with only the first active.
		for (int i = 0; i < 6; i++)
			ui.iconArmor[i] = Go("Icon_Armor" + i, p[3], i == 0);
		// The life and rage labels start at "1"; the others start empty.
		ui.armorLabels = new[] { Label("Label_ArmorName", p[3], "").gameObject, Label("Label_ArmorLevel", p[3], "").gameObject, Label("Label_ArmorLife", p[3], "1").gameObject, Label("Label_ArmorRage", p[3], "1").gameObject };
		ui.armorParticle = Go("Particle_ArmorUpgrade", p[3], false);
		ui.armorCam = Go("ArmorCam", p[3]).AddComponent<Camera>();
		// Depth 1 makes this camera draw after cameras of lower depth, and the ability camera
		// below gets the same depth.
		ui.armorCam.depth = 1;
		ui.armorViewCam = Go("ArmorViewCam", p[3]);
		Button_SubMenu upgradeArmor = Sub("Button_UpgradeArmor", p[3]);
		Button_SubMenu backArmor = Sub("Button_BackArmor", p[3], totals[1]);
		ui.armorButtonColliders = new[] { upgradeArmor.GetComponent<Collider>(), backArmor.GetComponent<Collider>() };
		// The 14 slots are filled as follows: [0] is the inactive container, [1]-[7] and [11]-[13]
		// are labels, [8] is the coin sprite, and [9] and [10] are the Yes button.
		ui.armorUpgrades = new GameObject[14];
		ui.armorUpgrades[0] = Go("ArmorUpgrade", p[3], false);
		Transform upgrade = ui.armorUpgrades[0].transform;
		string[] upgradeLabels = { null, "Name", "Level", "Life", "Rage", "Cost", "LifeTitle", "RageTitle", null, null, null, "Upgrade", "Maxed", "NoCoins" };
		string[] upgradeTexts = { null, "", "", "", "", "", "Life", "Rage", null, null, null, "Upgrade", "Fully upgraded", "Not enough coins" };
		// Entries with a null label name are skipped here and filled after the loop. For example,
		// index 6 gives "Label_UpgradeLifeTitle" with the text "Life".
		for (int i = 1; i < 14; i++)
			if (upgradeLabels[i] != null)
				ui.armorUpgrades[i] = Label("Label_Upgrade" + upgradeLabels[i], upgrade, upgradeTexts[i]).gameObject;
		ui.armorUpgrades[8] = Sprite("Sprite_UpgradeCoin", upgrade).gameObject;
		// [10] is the Yes button again: Button_Armor turns back on what the final level greys in [9].
		ui.armorUpgrades[9] = ui.armorUpgrades[10] = Sub("Button_UpgradeArmorYes", upgrade, totals[3]).gameObject;
		Sub("Button_BackArmorUpgrade", upgrade);

		// Weapons
		ui.weapons = new GameObject[18];
		// Eighteen weapon objects, with only Weapon0 active.
		for (int i = 0; i < 18; i++)
			ui.weapons[i] = Go("Weapon" + i, p[4], i == 0);
		ui.weaponLabels = new[] { Label("Label_WeaponName", p[4], ""), Label("Label_WeaponAttack", p[4], ""), Label("Label_WeaponCritical", p[4], ""), Label("Label_WeaponTitle", p[4], "") };
		Sub("Button_BackWeapons", p[4], totals[1]);

		// Stats
		ui.statLabels = new UILabel[5];
		string[] stats = { "MostCoins", "TotalCoins", "TotalKills", "TotalGames", "ChallengeScore" };
		for (int i = 0; i < 5; i++)
			ui.statLabels[i] = Label("Label_" + stats[i], p[5], "");
		Sub("Button_BackStats", p[5], totals[1]);

		// Options: settings and credits
		ui.optionsPanels = new[] { Go("Options_Settings", p[6]), Go("Options_Credits", p[6], false) };
		Transform settings = ui.optionsPanels[0].transform;
		// The slider order is sensitivity, music, sound.
		ui.optionSliders = new[] { Go("Slider_Sensitivity", settings).AddComponent<UISlider>(), Go("Slider_Music", settings).AddComponent<UISlider>(), Go("Slider_Sound", settings).AddComponent<UISlider>() };
		// Of these five, only the options back button gets the Menu pair.
		foreach (string name in new[] { "Button_Credits", "Button_BackOptions", "Button_MoreGames", "Button_LikeFacebook", "Button_FollowTwitter" })
			Sub(name, settings, name == "Button_BackOptions" ? totals[1] : null);
		Label("Label_Credits", ui.optionsPanels[1].transform, "Credits");
		Sub("Button_BackCredits", ui.optionsPanels[1].transform);

		// Abilities
		ui.abilityViewCam = Go("AbilityViewCam", Go("AbilityView", p[7]).transform).transform;
		ui.abilityCam = Go("AbilityCam", p[7]).AddComponent<Camera>();
		ui.abilityCam.depth = 1;
		ui.ability = new UILabel[6];
		ui.abilityParticles = new GameObject[6];
		ui.abilityButtonColliders = new Collider[6];
		for (int i = 0; i < 6; i++) {
			Button_Ability ability = Button<Button_Ability>("Button_" + abilities[i], p[7]);
			ability.ability = abilities[i];
			// Each ability button's child 1 label is stored and set to "Select". Slot i of the
			// collider and particle arrays belongs to the same ability, and each particle starts
			// inactive.
			ui.ability[i] = ability.transform.GetChild(1).GetComponent<UILabel>();
			ui.ability[i].text = "Select";
			ui.abilityButtonColliders[i] = ability.GetComponent<Collider>();
			ui.abilityParticles[i] = Go("Particle_" + abilities[i], p[7], false);
		}
		ui.abilitySetPanel = Go("AbilitySet", p[7], false);
		Label("Label_AbilitySet", ui.abilitySetPanel.transform, "Use this ability?");
		Sub("Button_YesAbility", ui.abilitySetPanel.transform);
		Sub("Button_NoAbility", ui.abilitySetPanel.transform);
		Sub("Button_BackAbilities", p[7], totals[1]);

		// Challenges: 0 bonus page, 1 challenge list, 2 and 3 the tabs
		GameObject bonus = Go("Challenges_Bonus", p[8], false);
		Label("Label_Bonus", bonus.transform, "Bonus");
		GameObject list = Go("Challenges_Legendary", p[8]);
		list.AddComponent<GUI_Position>().viewCam = Go("ChallengeViewCam", p[8]).transform;
		// The order is bonus page, challenge list, Legendary tab, Bonus tab. Only the bonus page
		// starts inactive.
		ui.challengePanel = new[] { bonus, list, Sub("Button_Legendary", p[8]).gameObject, Sub("Button_Bonus", p[8]).gameObject };
		challenges.progressBar = new UISlider[34];
		challenges.iconSprite = new UISprite[34];
		challenges.rewardButtons = new GameObject[34];
		challenges.rewards = new GameObject[68];
		for (int i = 0; i < 34; i++) {
			int n = i + 1;
			// Rows 1-18 are named "Challenge" + n. From row 19 a suffix counts again from 1, so n
			// = 19 gives "Challenge19_AT1" and n = 34 gives "Challenge34_AT16".
			Transform row = Go(n <= 18 ? "Challenge" + n : "Challenge" + n + "_AT" + (n - 18), list.transform).transform;
			challenges.iconSprite[i] = Sprite("Icon" + n, row);
			challenges.progressBar[i] = Go("Progress" + n, row).AddComponent<UISlider>();
			// Each row uses two rewards slots, 2i for the icon and 2i + 1 for the text, which is
			// why 34 rows need 68 entries.
			challenges.rewards[2 * i] = Sprite("RewardIcon" + n, row).gameObject;
			string reward = challengeRewards[i];
			// The first letter picks the unit and the rest is the amount: "c250" gives "250 coins"
			// and "g5" gives "5 gems".
			challenges.rewards[2 * i + 1] = Label("Reward" + n, row, reward.Substring(1) + (reward[0] == 'c' ? " coins" : " gems")).gameObject;
			challenges.rewardButtons[i] = Button<Button_Collect>("Button_Collect" + n, row).gameObject;
		}
		Sub("Button_BackChallenges", p[8], totals[1]);

		// Run HUD: the two pause buttons (0 with ProVersion), coins, tutorials (0 attack, 4 rage)
		ui.pauseButtons = new[] { Sub("Button_Pause", p[10]).gameObject, Sub("Button_Pause", p[10]).gameObject };
		ui.pauseButtons[0].SetActive(false);
		ui.pauseButtons[1].SetActive(false);
		coins.coinLabel = Label("Label_RunCoins", p[10], "0");
		// Only slots 0 and 4 get content; the three spare tutorials stay empty. All five start
		// inactive.
		string[] tutorials = { "Tutorial_Attack", "Tutorial_Spare1", "Tutorial_Spare2", "Tutorial_Spare3", "Tutorial_Rage" };
		ui.tutorialObjects = new GameObject[5];
		for (int i = 0; i < 5; i++)
			ui.tutorialObjects[i] = Go(tutorials[i], p[10], false);
		Label("Label_AttackTutorial", ui.tutorialObjects[0].transform, "Swipe down to attack");
		Label("Label_RageTutorial", ui.tutorialObjects[4].transform, "Your rage is full: use your ability");
		Sub("Button_RageTutorial", ui.tutorialObjects[4].transform);

		// Pause: 0 buttons, 1 backdrop, 2 menu confirm, 3 restart confirm
		ui.pauseUIPanel = new[] { Go("Pause_Buttons", p[11], false), Sprite("Pause_Backdrop", p[11]).gameObject, Go("Pause_MenuConfirm", p[11], false), Go("Pause_RestartConfirm", p[11], false) };
		// Sprite creates the backdrop active, so it is hidden here. The other three pause panels
		// are created inactive.
		ui.pauseUIPanel[1].SetActive(false);
		foreach (string name in new[] { "Button_Resume", "Button_MenuPause", "Button_Restart" })
			Sub(name, ui.pauseUIPanel[0].transform);
		Label("Label_MenuConfirm", ui.pauseUIPanel[2].transform, "Leave the run?");
		Sub("Button_YesMenu", ui.pauseUIPanel[2].transform, totals[1]);
		Sub("Button_NoMenu", ui.pauseUIPanel[2].transform);
		Label("Label_RestartConfirm", ui.pauseUIPanel[3].transform, "Restart the run?");
		Sub("Button_YesRestart", ui.pauseUIPanel[3].transform);
		Sub("Button_NoRestart", ui.pauseUIPanel[3].transform);

		// Game over: 0 countdown, 1 not enough gems, 2 revive offer, 3 results, 4 skip, 5 level up, 6 spare, 7 level 3
		string[] overNames = { "Countdown", "NoGems", "Revive", "Results", "Skip", "LevelUp", "Spare", "Level3" };
		// All eight panels start inactive, and slot 6 gets no children.
		ui.gameOverPanels = new GameObject[8];
		Transform[] over = new Transform[8];
		for (int i = 0; i < 8; i++) {
			ui.gameOverPanels[i] = Go("GameOver_" + overNames[i], p[12], false);
			over[i] = ui.gameOverPanels[i].transform;
		}
		Label("Label_Countdown", over[0], "3");
		Label("Label_NoGems", over[1], "Not enough gems");
		Sub("Button_NoGems", over[1]);
		Sub("Button_BackToGameOver", over[1]);
		Label("Label_Revive", over[2], "Revive with gems?");
		Button_GemRevive revive = Button<Button_GemRevive>("Button_GemRevive", over[2]);
		// The gem label is the revive button's own child 1 label.
		revive.gemLabel = revive.transform.GetChild(1).GetComponent<UILabel>();
		revive.gemSlider = Go("Slider_Revive", over[2]).AddComponent<UISlider>();
		Sub("Button_NoReviveGO", over[2]);
		coins.coinLabelGameOverTotal = Label("Label_CoinTotal", over[3], "");
		// gameOverAssets holds the three result buttons and then the coin total label.
		ui.gameOverAssets = new[] { Sub("Button_RunAgain", over[3]).gameObject, Sub("Button_MenuGameOver", over[3], totals[1]).gameObject, Sub("Button_Upgrade", over[3], totals[1]).gameObject, coins.coinLabelGameOverTotal.gameObject };
		Label("Label_Skip", over[4], "Give up the revive?");
		Sub("Button_SkipSaveMe", over[4]);
		Sub("Button_BackToGameOver", over[4]);
		Label("Label_LevelUp", over[5], "Level up!");
		Sub("Button_BackFromLevelUp", over[5]);
		Label("Label_Level3", over[7], "Level 3: upgrade your hero");
		Sub("Button_MenuUpgrade", over[7], totals[1]);
		Sub("Button_AttackTutorial", over[7]);

		// Cutscene swipe prompts
		cutscene.swipes = new[] { Sprite("Swipe_Down", p[13]), Sprite("Swipe_Up", p[13]) };
		// The down prompt sits 100 units above the panel's centre and the up prompt 100 below.
		// Both start hidden.
		cutscene.swipes[0].transform.localPosition = new Vector3(0, 100, 0);
		cutscene.swipes[1].transform.localPosition = new Vector3(0, -100, 0);
		cutscene.swipes[0].gameObject.SetActive(false);
		cutscene.swipes[1].gameObject.SetActive(false);

		// New game: 0 title, 1 confirm, 2 and 3 the heroes
		GameObject confirm = Go("NewGame_Confirm", p[14], false);
		UILabel confirmLabel = Label("Label_ConfirmHero", confirm.transform, "");
		Sub("Button_YesCharacter", confirm.transform);
		Sub("Button_NoCharacter", confirm.transform);
		// Both hero buttons get the confirm label as their character label.
		ui.newGameAssets = new[] { Label("Label_ChooseHero", p[14], "Choose your hero").gameObject, confirm, Sub("Button_Sting", p[14], null, confirmLabel).gameObject, Sub("Button_Lioness", p[14], null, confirmLabel).gameObject };

		// Languages, level complete, quit, daily reward
		foreach (string name in languages)
			Sub(name, p[15]);
		Sub("Button_CancelLocalization", p[15]);
		Label("Label_LevelComplete", p[16], "Level complete!");
		Label("Label_Quit", p[17], "Quit the game?");
		Sub("Button_QuitYes", p[17]);
		Sub("Button_QuitNo", p[17]);
		daily.rewards = new Transform[7];
		// Each day is a DayN object holding a sprite and a label. For example, i = 1 gives Day2
		// with "Day 2: 1 gem".
		for (int i = 0; i < 7; i++) {
			daily.rewards[i] = Go("Day" + (i + 1), p[18]).transform;
			Sprite("Sprite_Day" + (i + 1), daily.rewards[i]);
			Label("Label_Day" + (i + 1), daily.rewards[i], "Day " + (i + 1) + ": " + dailyRewards[i]);
		}
		Sub("Button_CollectReward", p[18]);
	}

	/// <summary>
	/// SetParent with false keeps the new object's default local transform under the parent. active
	/// only sets the object's own flag, so under an inactive parent the object is inactive in the
	/// hierarchy even when active is true.
	/// </summary>
	static GameObject Go(string name, Transform parent, bool active = true) {
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent, false);
		go.SetActive(active);
		return go;
	}

	// An object at a world position.
	static Transform Point(string name, Vector3 position, Transform parent = null) {
		// The position is set after parenting and is in world space, so the result does not depend
		// on where the parent stands.
		Transform point = Go(name, parent).transform;
		point.position = position;
		return point;
	}

	static UILabel Label(string name, Transform parent, string text) {
		UILabel label = Go(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static UISprite Sprite(string name, Transform parent) {
		return Go(name, parent).AddComponent<UISprite>();
	}

	// A button: its script, a BoxCollider, child 0 a UISprite and child 1 a UILabel.
	static T Button<T>(string name, Transform parent) where T : MonoBehaviour, new() {
		GameObject go = Go(name, parent);
		go.AddComponent<BoxCollider>();
		// "Button_" is seven characters long, so "Button_Play" gives Sprite_Play and Label_Play. A
		// name without the prefix is used whole.
		string shortName = name.StartsWith("Button_") ? name.Substring(7) : name;
		// The sprite is created before the label, which makes the sprite child 0 and the label
		// child 1; callers reach the label through GetChild(1).
		Sprite("Sprite_" + shortName, go.transform);
		Label("Label_" + shortName, go.transform, "");
		return go.AddComponent<T>();
	}

	// A Button_SubMenu, with the totals (gems, coins) and the character label it updates.
	static Button_SubMenu Sub(string name, Transform parent, UILabel[] totals = null, UILabel select = null) {
		Button_SubMenu button = Button<Button_SubMenu>(name, parent);
		// A null totals array leaves gems and coins unassigned. characterSelectLabel is written on
		// every call, so passing null clears it.
		if (totals != null) {
			button.gems = totals[0];
			button.coins = totals[1];
		}
		button.characterSelectLabel = select;
		return button;
	}

	static GameObject MainCamera(Vector3 position) {
		GameObject camera = Point("Main Camera", position).gameObject;
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		return camera;
	}

	// A hero or creature model: an object with an Animation.
	static Animation Model(string name, Transform parent, Vector3 localPosition) {
		GameObject model = Go(name, parent);
		// localPosition is relative to the parent, unlike the world position that Point sets.
		model.transform.localPosition = localPosition;
		return model.AddComponent<Animation>();
	}

	// A dragon: child 0 the animated model, child 1 the fire breath.
	static DragonController Dragon(string name, Vector3 position) {
		Transform dragon = Point(name, position);
		// The model is created before the fire-breath particle, making the model child 0 and the
		// fire breath child 1.
		Model(name + "_Model", dragon, Vector3.zero);
		DragonController controller = dragon.gameObject.AddComponent<DragonController>();
		controller.fireBreathParticle = Go("Particle_FireBreath", dragon).AddComponent<ParticleSystem>();
		return controller;
	}

	static BoxCollider Box(GameObject go, Vector3 size, bool isTrigger) {
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = isTrigger;
		return box;
	}

	static void Path(string name, params Vector3[] nodes) {
		// Path objects are unparented and named "Path_" + name, while pathName holds the plain
		// name. The nodes array is copied into a new list.
		iTweenPath path = Go("Path_" + name, null).AddComponent<iTweenPath>();
		path.pathName = name;
		path.nodes = new List<Vector3>(nodes);
	}
}
