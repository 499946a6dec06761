/*
 * Works out completion flags for 34 challenges from keys and counters saved in PlayerPrefs, and
 * shows them in a panel of icons, progress sliders and reward buttons. Start allocates the flag
 * array, counts owned armor, weapons and abilities, then calls Initialize to recompute every flag.
 * DisplayUpdates then reads those flags and counts to tint each row and fill its slider. It
 * enables a row's reward button only while no ChallengeReward key carrying that row's index
 * exists. DetermineMenu scans the same flags and key names to show an arrow when any completed
 * challenge still has an unclaimed reward. The flag array, the private counts and PlayerPrefs are
 * the shared state, and the flags and counts change only when Initialize and the two Update
 * methods run.
 */
using UnityEngine;

public class ChallengesManager : MonoBehaviour {

	/// <summary>
	/// Set in Start to the most recent ChallengesManager to start, so it stays null for any caller
	/// that runs before the first Start. A later instance starting replaces it.
	/// </summary>
	public static ChallengesManager instance;
	/// <summary>
	/// One completion flag per challenge, indexed 0 to 33; Initialize writes them and
	/// DisplayUpdates and DetermineMenu read them. Start replaces any array assigned in the
	/// inspector with a fresh one, so serialized values here never survive into play.
	/// </summary>
	public bool[] challenge;
	/// <summary>
	/// Sliders indexed like challenge. DisplayUpdates writes index 0 through 33 directly, so this
	/// array needs at least 34 entries or indexing throws partway through a refresh.
	/// </summary>
	public UISlider[] progressBar;
	/// <summary>
	/// Per-challenge button objects, indexed like challenge. DisplayUpdates toggles each one's
	/// Collider and expects child 0 to carry a UISprite and child 1 a UILabel. GetComponent returns
	/// null when a component is missing, and the following color or text write then throws.
	/// </summary>
	public GameObject[] rewardButtons;
	/// <summary>
	/// Two entries per challenge: index 2i holds a UISprite and index 2i+1 a UILabel for challenge
	/// i. The 34 challenges therefore need 68 entries; challenge 17, for example, tints rewards[34]
	/// and rewards[35].
	/// </summary>
	public GameObject[] rewards;
	
	/// <summary>
	/// Owned-item counts filled only by UpdateArmorAndWeapons from key presence: each armor count
	/// ranges 0 to 2 and each weapon count 0 to 5. Only DisplayUpdates reads them, so they lag
	/// PlayerPrefs until UpdateArmorAndWeapons runs again.
	/// </summary>
	private int armorSting;
	private int armorLioness;
	private int weaponSting;
	private int weaponLioness;
	/// <summary>
	/// Number of the five ability keys present, 0 to 5. UpdateAbilities sets it, and only challenge
	/// 7's slider in DisplayUpdates reads it.
	/// </summary>
	private int abilityCount;
	
	/// <summary>
	/// Per-challenge icon, indexed like challenge. DisplayUpdates tints it white when the challenge
	/// is complete and gray when it is not.
	/// </summary>
	public UISprite[] iconSprite;
	/// <summary>
	/// NonSerialized stops Unity from saving this public field with the scene or prefab and hides
	/// it from the inspector, so every load starts it at 0.
	/// </summary>
	[System.NonSerialized]
	public int reviveCount;
	
	public UILabel gemLabel;
	public UILabel coinLabel;
	
	/// <summary>
	/// DetermineMenu activates this only while some completed challenge has no ChallengeReward key;
	/// otherwise it stays hidden.
	/// </summary>
	public GameObject challengeArrow;
	
	/// <summary>
	/// Start runs before this object's first frame, so callers that run earlier find instance and
	/// challenge unset. The counts are refreshed here before Initialize, which does not read them
	/// itself; they are ready for the first DisplayUpdates.
	/// </summary>
	void Start() {
		instance = this;
		// Every entry starts false. Several flags, such as 18 and 28 to 32 for score and 19 and 23
		// to 27 for kills, are assigned only when their key already exists, so on a first run they
		// rely on this default.
		challenge = new bool[34];
		
		UpdateArmorAndWeapons();
		UpdateAbilities();
		
		Initialize ();
	}
	
	/// <summary>
	/// Recomputes the flags straight from PlayerPrefs without touching the widgets; DisplayUpdates
	/// must run afterwards for the panel to change. The blocks are independent except that the
	/// seeding branches for ChallengeScore and TotalKills come before the challenge 8 and 9 checks
	/// further down. Those later checks therefore always find their keys and always assign. The
	/// method also writes PlayerPrefs: ChallengeScore, TotalKills and TotalGames are set to 0 when
	/// absent.
	/// </summary>
	public void Initialize() {

		//initialize challenges
		//Challenge 1
		if(PlayerPrefs.HasKey("ChallengeScore")) {
			// Index 0 and index 32 share the 10,000,000 threshold, so both always hold the same
			// value after this block. A saved score of 7,600,000 leaves both false but sets 31,
			// 30, 29, 28 and 18 in the tests below, since 7,600,000 clears 7,500,000, 5,000,000,
			// 2,500,000, 1,000,000 and 100,000.
			if(PlayerPrefs.GetInt("ChallengeScore") >= 10000000){
				challenge[0] = true;
				challenge[32] = true;
			}
			else {
				challenge[0] = false;
				challenge[32] = false;
			}

			//Challenge 32
			if(PlayerPrefs.GetInt("ChallengeScore") >= 7500000){
				// The tiers descend from here: 7,500,000 for index 31, then 5,000,000, 2,500,000,
				// 1,000,000 and 100,000 for 30, 29, 28 and 18. Every test uses >=, so a score
				// exactly on a threshold counts as reached.
				challenge[31] = true;
			}
			else
				challenge[31] = false;
			//Challeneg 31
			if(PlayerPrefs.GetInt("ChallengeScore") >= 5000000){
				challenge[30] = true;
			}
			else
				challenge[30] = false;
			//Challeneg 30
			if(PlayerPrefs.GetInt("ChallengeScore") >= 2500000){
				challenge[29] = true;
			}
			else
				challenge[29] = false;
			//Challeneg 29
			if(PlayerPrefs.GetInt("ChallengeScore") >= 1000000){
				challenge[28] = true;
			}
			else
				challenge[28] = false;
			//Challenge 19
			if(PlayerPrefs.GetInt("ChallengeScore") >= 100000){
				challenge[18] = true;
			}
			else
				challenge[18] = false;
		}
		else {
			// A first run with no score key seeds it at 0, as for kills and games; the tiers other
			// than index 0 keep their default of false from the fresh array.
			PlayerPrefs.SetInt("ChallengeScore", 0);
			// Because the key now exists with 0, the challenge 9 block further down still runs on
			// this same call and sets index 9 false.
			challenge[0] = false;
		}
		//Challenge 2
		if(PlayerPrefs.HasKey("TotalKills")) {
			// Index 1 and index 27 share the 1,000-kill threshold. Tracing 600 kills through this
			// block sets 25 (500), 24 (200), 23 (50) and 19 (5) true, and leaves 1, 27 and 26
			// (750) false.
			if(PlayerPrefs.GetInt("TotalKills") >= 1000){
				challenge[1] = true;
				challenge[27] = true;
			}
			else {
				challenge[1] = false;
				challenge[27] = false;
			}

			//Challenge 27
			if(PlayerPrefs.GetInt("TotalKills") >= 750){
				challenge[26] = true;
			}
			else
				challenge[26] = false;
			
			//Challenge 26
			if(PlayerPrefs.GetInt("TotalKills") >= 500){
				challenge[25] = true;
			}
			else
				challenge[25] = false;
			
			//Challenge 25
			if(PlayerPrefs.GetInt("TotalKills") >= 200){
				challenge[24] = true;
			}
			else
				challenge[24] = false;
			
			//Challenge 24
			if(PlayerPrefs.GetInt("TotalKills") >= 50){
				challenge[23] = true;
			}
			else
				challenge[23] = false;
			
			//Challenge 19
			if(PlayerPrefs.GetInt("TotalKills") >= 5){
				// The lowest kill tier sits at index 19, apart from the 23 to 27 run. With 4 kills
				// it stays false, and the fifth kill makes it true on the next Initialize.
				challenge[19] = true;
			}
			else
				challenge[19] = false;
		}
		else {
			// Seeding 0 means DisplayUpdates finds the key and computes 0 divided by each
			// threshold, giving an empty bar through the same path as a real count.
			PlayerPrefs.SetInt("TotalKills", 0);
			challenge[1] = false;
		}
		//Challenge 3
		if(PlayerPrefs.HasKey("TotalGames")) {
			//Challenge 3
			if(PlayerPrefs.GetInt("TotalGames") >= 1000){
				// Games have two tiers: 1,000 for index 2 and 10 for index 20. For example, 12
				// games sets index 20 true and leaves index 2 false.
				challenge[2] = true;
			}
			else
				challenge[2] = false;
			//Challenge 20
			if(PlayerPrefs.GetInt("TotalGames") >= 10){
				challenge[20] = true;
			}
			else
				challenge[20] = false;
		}
		else {
			// Same seeding as for score and kills. Index 20 keeps its default false on this path
			// because only index 2 is assigned.
			PlayerPrefs.SetInt("TotalGames", 0);
			challenge[2] = false;
		}
		//Challenge 4
		if(PlayerPrefs.HasKey("Weapon1_Sting") || PlayerPrefs.HasKey("Weapon2_Sting") || PlayerPrefs.HasKey("Weapon3_Sting") || PlayerPrefs.HasKey("Weapon4_Sting") || PlayerPrefs.HasKey("Weapon5_Sting") || PlayerPrefs.HasKey("Weapon1_Lioness") || PlayerPrefs.HasKey("Weapon2_Lioness") || PlayerPrefs.HasKey("Weapon3_Lioness") || PlayerPrefs.HasKey("Weapon4_Lioness") || PlayerPrefs.HasKey("Weapon5_Lioness")) {
			//Challenge 22
			challenge [21] = true;
		}
		else
			challenge[21] = false;
		// Index 22 needs any one of the four armor keys for either character. Index 21, just
		// above, needs any one of the ten weapon keys. Both test key presence only, never the
		// stored values.
		if(PlayerPrefs.HasKey("Armor_Sting1") || PlayerPrefs.HasKey("Armor_Sting2") || PlayerPrefs.HasKey("Armor_Lioness1") || PlayerPrefs.HasKey("Armor_Lioness2")) {
			//Challenge 23
			challenge[22] = true;
		}
		else
			challenge[22] = false;
		// Index 3 needs a full armor pair for one character: Armor_Sting1 with Armor_Sting2, or
		// Armor_Lioness1 with Armor_Lioness2. Owning Armor_Sting1 and Armor_Lioness2 satisfies
		// index 22 but not this test.
		if(((PlayerPrefs.HasKey("Armor_Sting1") && PlayerPrefs.HasKey("Armor_Sting2")) || (PlayerPrefs.HasKey("Armor_Lioness1") && PlayerPrefs.HasKey("Armor_Lioness2")))) {
			challenge[3] = true;
		}
		else
			challenge[3] = false;
		// Index 4 needs all five weapon keys of a single character. Four of each, eight keys in
		// total, still leaves it false.
		if((PlayerPrefs.HasKey("Weapon1_Sting") && PlayerPrefs.HasKey("Weapon2_Sting") && PlayerPrefs.HasKey("Weapon3_Sting") && PlayerPrefs.HasKey("Weapon4_Sting") && PlayerPrefs.HasKey("Weapon5_Sting")) || (PlayerPrefs.HasKey("Weapon1_Lioness") && PlayerPrefs.HasKey("Weapon2_Lioness") && PlayerPrefs.HasKey("Weapon3_Lioness") && PlayerPrefs.HasKey("Weapon4_Lioness") && PlayerPrefs.HasKey("Weapon5_Lioness"))) {
			challenge[4] = true;
		}
		else
			challenge[4] = false;
		//Challenge 5
		if(PlayerPrefs.HasKey("Sting") && PlayerPrefs.HasKey("Lioness")) {
			// Set only when both character keys exist. DisplayUpdates shows half progress when
			// exactly one of them does.
			challenge[5] = true;
		}
		else
			challenge[5] = false;
		//Challenge 6
		if(PlayerPrefs.HasKey("Level_Sting") && PlayerPrefs.HasKey("Level_Lioness")) {
			// When both level keys exist, either level reaching 10 completes index 6, and the
			// else-if below is the exact opposite, so this branch always assigns. If neither key
			// exists, none of the three outer branches runs and index 6 keeps its prior value,
			// which is false from Start's fresh array on the first call.
			if(PlayerPrefs.GetInt("Level_Sting") >= 10 || PlayerPrefs.GetInt("Level_Lioness") >= 10) {
				challenge[6] = true;
			}
			else if(PlayerPrefs.GetInt("Level_Sting") < 10 && PlayerPrefs.GetInt("Level_Lioness") < 10) {
				challenge[6] = false;
			}
		}
		else if(PlayerPrefs.HasKey("Level_Sting") && !PlayerPrefs.HasKey("Level_Lioness")) {
			// Only the Sting level key exists here, so that level alone decides. Level_Sting 9
			// with no Level_Lioness leaves index 6 false, and 10 makes it true; the Lioness branch
			// below mirrors this.
			if(PlayerPrefs.GetInt("Level_Sting") < 10) {
				challenge[6] = false;
			}
			else {
				challenge[6] = true;
			}
		}
		else if(PlayerPrefs.HasKey("Level_Lioness") && !PlayerPrefs.HasKey("Level_Sting")) {
			if(PlayerPrefs.GetInt("Level_Lioness") < 10) {
				challenge[6] = false;
			}
			else {
				challenge[6] = true;
			}
		}
		//Challenge 7
		string[] abilityList = {"FrenziedBlade", "SwiftRunner", "KingOfThieves", "FavorOfGods", "Faedora"};
		// Starts true, and the loop clears it at the first missing ability key, so all five keys
		// are needed. The break skips the remaining lookups once the answer is known.
		challenge[7] = true;
		foreach(string ability in abilityList) {
			if(!PlayerPrefs.HasKey(ability)) {
				challenge[7] = false;
				break;
			}
		}
		//Challenge 8
		if(PlayerPrefs.HasKey("TotalKills")) {
			// The seeding above guarantees that TotalKills exists, so this check always runs.
			// 10,000 kills is the highest kill tier, and no other index shares it.
			if(PlayerPrefs.GetInt("TotalKills") >= 10000){
				challenge[8] = true;
			}
			else
				challenge[8] = false;
		}
		//Challenge 9
		if(PlayerPrefs.HasKey("ChallengeScore")) {
			// ChallengeScore likewise exists by now. The threshold of 100,000,000 is ten times
			// index 0's, so a score of 12,000,000 sets 0 and 32 but leaves 9 false.
			if(PlayerPrefs.GetInt("ChallengeScore") >= 100000000){
				challenge[9] = true;
			}
			else
				challenge[9] = false;
		}
		//Challenge 10
		if(PlayerPrefs.HasKey("KillNimus")) {
			// Indices 10 through 17 are presence flags: the mere existence of each key completes
			// its challenge, whatever value is stored under it.
			challenge[10] = true;
		}
		else
			challenge[10] = false;
		//Challenge 11
		if(PlayerPrefs.HasKey("SwampRun")) {
			challenge[11] = true;
		}
		else
			challenge[11] = false;
		//Challenge 12
		if(PlayerPrefs.HasKey("SwampKing")) {
			challenge[12] = true;
		}
		else
			challenge[12] = false;
		//Challenge 13
		if(PlayerPrefs.HasKey("ClockRun")) {
			challenge[13] = true;
		}
		else
			challenge[13] = false;
		//Challenge 14
		if(PlayerPrefs.HasKey("ClockKing")) {
			challenge[14] = true;
		}
		else
			challenge[14] = false;
		//Challenge 15
		if(PlayerPrefs.HasKey("FactoryRun")) {
			challenge[15] = true;
		}
		else
			challenge[15] = false;
		//Challene 16
		if(PlayerPrefs.HasKey("FactoryKing")) {
			challenge[16] = true;
		}
		else
			challenge[16] = false;
		//Challenge 17
		if(PlayerPrefs.HasKey("NimusKing")) {
			challenge[17] = true;
		}
		else
			challenge[17] = false;
		//Challegne 33
		if(PlayerPrefs.HasKey("Armor0Level_Sting") && PlayerPrefs.GetInt("Armor0Level_Sting") == 2 || (PlayerPrefs.HasKey("Armor1Level_Sting") && PlayerPrefs.GetInt("Armor1Level_Sting") == 2 || PlayerPrefs.HasKey("Armor2Level_Sting") && PlayerPrefs.GetInt("Armor2Level_Sting") == 2 || PlayerPrefs.HasKey("Armor0Level_Lioness") && PlayerPrefs.GetInt("Armor0Level_Lioness") == 2 || PlayerPrefs.HasKey("Armor1Level_Lioness") && PlayerPrefs.GetInt("Armor1Level_Lioness") == 2 || PlayerPrefs.HasKey("Armor2Level_Lioness") && PlayerPrefs.GetInt("Armor2Level_Lioness") == 2)) {
			// Because && binds tighter than ||, each HasKey pairs with its own GetInt, and the
			// whole test is true when any one of the six armor-level keys, three per character,
			// holds exactly 2. A stored level of 3 does not count.
			challenge[33] = true;
		}
		else
			challenge[33] = false;
	}
	
	/// <summary>
	/// Rebuilds the four counts from scratch by testing key presence. The resets to 0 matter
	/// because the method is public and can run repeatedly; without them a second call would double
	/// every count. For example, keys Armor_Sting1, Weapon1_Sting, Weapon2_Sting and Weapon3_Sting
	/// give armorSting 1 and weaponSting 3, with both Lioness counts 0.
	/// </summary>
	public void UpdateArmorAndWeapons() {
		
		armorSting = 0;
		if(PlayerPrefs.HasKey("Armor_Sting1"))
			armorSting ++;
		
		if(PlayerPrefs.HasKey("Armor_Sting2"))
			armorSting ++;
		
		armorLioness = 0;
		if(PlayerPrefs.HasKey("Armor_Lioness1"))
			armorLioness ++;
		
		if(PlayerPrefs.HasKey("Armor_Lioness2"))
			armorLioness ++;
		
		weaponSting = 0;
		if(PlayerPrefs.HasKey("Weapon1_Sting"))
			weaponSting ++;
		
		if(PlayerPrefs.HasKey("Weapon2_Sting"))
			weaponSting ++;
		
		if(PlayerPrefs.HasKey("Weapon3_Sting"))
			weaponSting ++;
		
		if(PlayerPrefs.HasKey("Weapon4_Sting"))
			weaponSting ++;
		
		if(PlayerPrefs.HasKey("Weapon5_Sting"))
			weaponSting ++;
		
		weaponLioness = 0;
		if(PlayerPrefs.HasKey("Weapon1_Lioness"))
			weaponLioness ++;
		
		if(PlayerPrefs.HasKey("Weapon2_Lioness"))
			weaponLioness ++;
		
		if(PlayerPrefs.HasKey("Weapon3_Lioness"))
			weaponLioness ++;
		
		if(PlayerPrefs.HasKey("Weapon4_Lioness"))
			weaponLioness ++;
		
		if(PlayerPrefs.HasKey("Weapon5_Lioness"))
			weaponLioness ++;
	}
	
	/// <summary>
	/// Counts the same five ability keys that Initialize checks for index 7, so abilityCount is 5
	/// exactly when that flag would be true for the same prefs. The reset to 0 keeps repeated calls
	/// from adding up.
	/// </summary>
	public void UpdateAbilities () {
		abilityCount = 0;
		if(PlayerPrefs.HasKey("FrenziedBlade"))
			abilityCount ++;
		
		if(PlayerPrefs.HasKey("SwiftRunner"))
			abilityCount ++;
		
		if(PlayerPrefs.HasKey("KingOfThieves"))
			abilityCount ++;
		
		if(PlayerPrefs.HasKey("FavorOfGods"))
			abilityCount ++;
		
		if(PlayerPrefs.HasKey("Faedora"))
			abilityCount ++;
	}
	
	/// <summary>
	/// Paints the 34 rows in index order with one repeated pattern. A completed row gets a white
	/// icon and a full slider. Its button is enabled and white with the challenge5 localization
	/// text while its ChallengeReward key is absent, and grayed with challenge6 once the key
	/// exists. An incomplete row is grayed, its button disabled and its label text cleared, and its
	/// slider follows that challenge's own progress rule. Flags and counts are read as they stand
	/// and not recomputed here.
	/// </summary>
	public void DisplayUpdates () {
		
		if(challenge[0] == true) {
			iconSprite[0].color = Color.white;
			progressBar[0].sliderValue = 1;
			//Show the reward if it can be claimed
			if(PlayerPrefs.HasKey("ChallengeReward0") == false) {
				// Between the enabled and disabled states, the Collider toggle is the only change
				// besides tint and label text, so it alone separates a usable button from a grayed
				// one.
				rewardButtons[0].GetComponent<Collider>().enabled = true;
				rewardButtons[0].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[0].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[0].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				// rewards[0] and rewards[1] belong to challenge 0, following the 2i and 2i+1
				// pairing used by every row.
				rewards[0].GetComponent<UISprite>().color = Color.white;
				rewards[1].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[0].GetComponent<Collider>().enabled = false;
				rewardButtons[0].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[0].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[0].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[0].GetComponent<UISprite>().color = Color.gray;
				rewards[1].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[0].color = Color.gray;
			rewardButtons[0].GetComponent<Collider>().enabled = false;
			rewardButtons[0].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			// Setting the text to null leaves the button with no caption while the challenge is
			// incomplete. The label's color is not changed in this branch.
			rewardButtons[0].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[0].GetComponent<UISprite>().color = Color.gray;
			rewards[1].GetComponent<UILabel>().color = Color.gray;
			
			if(PlayerPrefs.HasKey("ChallengeScore")) {
				//Calculate percentage make display out of 1
				float a = PlayerPrefs.GetInt("ChallengeScore");
				float b = a/10000000;
				progressBar[0].sliderValue = b;
			}
			else {
				// Initialize seeds ChallengeScore, so after it has run on the same prefs this
				// branch is reached only if the key has been deleted in between.
				progressBar[0].sliderValue = 0;
			}
		}
		
		if(challenge[1] == true) {
			iconSprite[1].color = Color.white;
			progressBar[1].sliderValue = 1;
			//Show the reward if it can be claimed
			if(PlayerPrefs.HasKey("ChallengeReward1") == false) {
				rewardButtons[1].GetComponent<Collider>().enabled = true;
				rewardButtons[1].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[1].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[1].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				rewards[2].GetComponent<UISprite>().color = Color.white;
				rewards[3].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[1].GetComponent<Collider>().enabled = false;
				rewardButtons[1].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[1].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[1].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[2].GetComponent<UISprite>().color = Color.gray;
				rewards[3].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[1].color = Color.gray;
			rewardButtons[1].GetComponent<Collider>().enabled = false;
			rewardButtons[1].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[1].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[2].GetComponent<UISprite>().color = Color.gray;
			rewards[3].GetComponent<UILabel>().color = Color.gray;
			if(PlayerPrefs.HasKey("TotalKills")) {
				//Calculate percentage make display out of 1
				float a = PlayerPrefs.GetInt("TotalKills");
				// The divisor of 1,000 matches index 1's threshold, so 250 kills show 0.25.
				float b = a/1000;
				progressBar[1].sliderValue = b;
			}
			else {
				progressBar[1].sliderValue = 0;
			}
		}

		// Row 2 completes at 1,000 games.
		if(challenge[2] == true) {
			iconSprite[2].color = Color.white;
			progressBar[2].sliderValue = 1;
			//Show the reward if it can be claimed
			if(PlayerPrefs.HasKey("ChallengeReward2") == false) {
				rewardButtons[2].GetComponent<Collider>().enabled = true;
				rewardButtons[2].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[2].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[2].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				rewards[4].GetComponent<UISprite>().color = Color.white;
				rewards[5].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[2].GetComponent<Collider>().enabled = false;
				rewardButtons[2].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[2].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[2].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[4].GetComponent<UISprite>().color = Color.gray;
				rewards[5].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[2].color = Color.gray;
			rewardButtons[2].GetComponent<Collider>().enabled = false;
			rewardButtons[2].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[2].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[4].GetComponent<UISprite>().color = Color.gray;
			rewards[5].GetComponent<UILabel>().color = Color.gray;
			
			if(PlayerPrefs.HasKey("TotalGames")) {
				//Calculate percentage make display out of 1
				float a = PlayerPrefs.GetInt("TotalGames");
				// Each game adds 0.001 toward the 1,000-game tier, so 10 games show only 0.01 here
				// while they already complete row 20.
				float b = a/1000;
				progressBar[2].sliderValue = b;
			}
			else {
				progressBar[2].sliderValue = 0;
			}
		}
		
		
		// Row 3 completes with a full armor pair for one character; until then its slider reflects
		// the larger pair count.
		if(challenge[3] == true) {
			iconSprite[3].color = Color.white;
			progressBar[3].sliderValue = 1;
			//Show the reward if it can be claimed
			if(PlayerPrefs.HasKey("ChallengeReward3") == false) {
				rewardButtons[3].GetComponent<Collider>().enabled = true;
				rewardButtons[3].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[3].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[3].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				rewards[6].GetComponent<UISprite>().color = Color.white;
				rewards[7].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[3].GetComponent<Collider>().enabled = false;
				rewardButtons[3].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[3].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[3].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[6].GetComponent<UISprite>().color = Color.gray;
				rewards[7].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[3].color = Color.gray;
			rewardButtons[3].GetComponent<Collider>().enabled = false;
			rewardButtons[3].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[3].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[6].GetComponent<UISprite>().color = Color.gray;
			rewards[7].GetComponent<UILabel>().color = Color.gray;
			// Shows the better-equipped character. Equal counts use armorSting.
			if(armorSting >= armorLioness) {
				switch(armorSting) {
				// The armor fill is (count + 1) / 3, cut to two places: 0 pieces show 0.33 and 1
				// piece shows 0.66, so an incomplete row is never drawn empty. A count of 2 means
				// a full pair, which sets index 3, so that case is reached here only when flags
				// and counts come from different prefs.
				case 0:progressBar[3].sliderValue = 0.33f;break;
				case 1:progressBar[3].sliderValue = 0.66f;break;
				case 2:progressBar[3].sliderValue = 1;break;
				}
			}
			else {
				switch(armorLioness) {
				case 0:progressBar[3].sliderValue = 0.33f;break;
				case 1:progressBar[3].sliderValue = 0.66f;break;
				case 2:progressBar[3].sliderValue = 1;break;
				}
			}
		}

		if(challenge[4] == true) {
			iconSprite[4].color = Color.white;
			progressBar[4].sliderValue = 1;
			//Show the reward if it can be claimed
			if(PlayerPrefs.HasKey("ChallengeReward4") == false) {
				rewardButtons[4].GetComponent<Collider>().enabled = true;
				rewardButtons[4].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[4].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[4].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				rewards[8].GetComponent<UISprite>().color = Color.white;
				rewards[9].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[4].GetComponent<Collider>().enabled = false;
				rewardButtons[4].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[4].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[4].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[8].GetComponent<UISprite>().color = Color.gray;
				rewards[9].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[4].color = Color.gray;
			rewardButtons[4].GetComponent<Collider>().enabled = false;
			rewardButtons[4].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[4].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[8].GetComponent<UISprite>().color = Color.gray;
			rewards[9].GetComponent<UILabel>().color = Color.gray;
			
			// With equal counts, weaponSting is used.
			if(weaponSting >= weaponLioness) {
				switch(weaponSting) {
				// The weapon fill is roughly (count + 1) / 6: 0 weapons show 0.16, 2 show 0.5 and
				// 4 show 0.83. If weaponSting is 2 and weaponLioness is 3, the Lioness switch runs
				// and shows 0.66. A count of 5 has no case, but five weapons for one character
				// sets index 4, which takes the completed branch instead.
				case 0:progressBar[4].sliderValue = 0.16f;break;
				case 1:progressBar[4].sliderValue = 0.33f;break;
				case 2:progressBar[4].sliderValue = 0.5f;break;
				case 3:progressBar[4].sliderValue = 0.66f;break;
				case 4:progressBar[4].sliderValue = 0.83f;break;
				}
			}
			else {
				switch(weaponLioness) {
				case 0:progressBar[4].sliderValue = 0.16f;break;
				case 1:progressBar[4].sliderValue = 0.33f;break;
				case 2:progressBar[4].sliderValue = 0.5f;break;
				case 3:progressBar[4].sliderValue = 0.66f;break;
				case 4:progressBar[4].sliderValue = 0.83f;break;
				}
			}
		}

		// Row 5 completes when both character keys exist.
		if(challenge[5] == true) {
			iconSprite[5].color = Color.white;
			progressBar[5].sliderValue = 1;
			//Show the reward if it can be claimed
			if(PlayerPrefs.HasKey("ChallengeReward5") == false) {
				rewardButtons[5].GetComponent<Collider>().enabled = true;
				rewardButtons[5].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[5].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[5].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				rewards[10].GetComponent<UISprite>().color = Color.white;
				rewards[11].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[5].GetComponent<Collider>().enabled = false;
				rewardButtons[5].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[5].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[5].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[10].GetComponent<UISprite>().color = Color.gray;
				rewards[11].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[5].color = Color.gray;
			rewardButtons[5].GetComponent<Collider>().enabled = false;
			rewardButtons[5].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[5].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[10].GetComponent<UISprite>().color = Color.gray;
			rewards[11].GetComponent<UILabel>().color = Color.gray;
			if((PlayerPrefs.HasKey("Sting") && !PlayerPrefs.HasKey("Lioness")) || (PlayerPrefs.HasKey("Lioness") && !PlayerPrefs.HasKey("Sting"))) {
				// Half progress for owning exactly one of the two character keys. With neither
				// key, nothing here writes the slider, so the bar keeps whatever value it last
				// held.
				progressBar[5].sliderValue = 0.5f;
			}
		}
		
		if(challenge[6] == true) {
			iconSprite[6].color = Color.white;
			progressBar[6].sliderValue = 1;
			//Show the reward if it can be claimed
			if(PlayerPrefs.HasKey("ChallengeReward6") == false) {
				rewardButtons[6].GetComponent<Collider>().enabled = true;
				rewardButtons[6].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[6].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[6].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				rewards[12].GetComponent<UISprite>().color = Color.white;
				rewards[13].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[6].GetComponent<Collider>().enabled = false;
				rewardButtons[6].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[6].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[6].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[12].GetComponent<UISprite>().color = Color.gray;
				rewards[13].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[6].color = Color.gray;
			rewardButtons[6].GetComponent<Collider>().enabled = false;
			rewardButtons[6].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[6].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[12].GetComponent<UISprite>().color = Color.gray;
			rewards[13].GetComponent<UILabel>().color = Color.gray;
			// The level key is built from GameManager.instance.activePlayer, so the bar tracks one
			// character even though index 6 completes on either. Levels 1 to 9 map to tenths, so
			// level 4 shows 0.4. Level 0, which is also what GetInt returns for a missing key, and
			// any other value match no case and leave the slider unchanged.
			switch(PlayerPrefs.GetInt("Level_"+GameManager.instance.activePlayer)) {
			case 1:progressBar[6].sliderValue = 0.1f;break;
			case 2:progressBar[6].sliderValue = 0.2f;break;
			case 3:progressBar[6].sliderValue = 0.3f;break;
			case 4:progressBar[6].sliderValue = 0.4f;break;
			case 5:progressBar[6].sliderValue = 0.5f;break;
			case 6:progressBar[6].sliderValue = 0.6f;break;
			case 7:progressBar[6].sliderValue = 0.7f;break;
			case 8:progressBar[6].sliderValue = 0.8f;break;
			case 9:progressBar[6].sliderValue = 0.9f;break;
			}
		}
		
		if(challenge[7] == true) {
			iconSprite[7].color = Color.white;
			progressBar[7].sliderValue = 1;
			//Show the reward if it can be claimend
			if(PlayerPrefs.HasKey("ChallengeReward7") == false) {
				rewardButtons[7].GetComponent<Collider>().enabled = true;
				rewardButtons[7].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[7].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[7].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				rewards[14].GetComponent<UISprite>().color = Color.white;
				rewards[15].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[7].GetComponent<Collider>().enabled = false;
				rewardButtons[7].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[7].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[7].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[14].GetComponent<UISprite>().color = Color.gray;
				rewards[15].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[7].color = Color.gray;
			rewardButtons[7].GetComponent<Collider>().enabled = false;
			rewardButtons[7].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[7].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[14].GetComponent<UISprite>().color = Color.gray;
			rewards[15].GetComponent<UILabel>().color = Color.gray;
			switch(abilityCount) {
			// The ability fill steps by 0.165 per owned ability, starting at 0.165 for none, so 3
			// abilities show 0.66. A count of 5 has no case, but it matches index 7 being true,
			// which takes the completed branch.
			case 0:progressBar[7].sliderValue = 0.165f;break;
			case 1:progressBar[7].sliderValue = 0.33f;break;
			case 2:progressBar[7].sliderValue = 0.495f;break;
			case 3:progressBar[7].sliderValue = 0.66f;break;
			case 4:progressBar[7].sliderValue = 0.825f;break;
			}
		}
		
		
		
		
		if(challenge[8] == true) {
			iconSprite[8].color = Color.white;
			progressBar[8].sliderValue = 1;
			//Show the reward if it can be claimed
			if(PlayerPrefs.HasKey("ChallengeReward8") == false) {
				rewardButtons[8].GetComponent<Collider>().enabled = true;
				rewardButtons[8].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[8].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[8].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				rewards[16].GetComponent<UISprite>().color = Color.white;
				rewards[17].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[8].GetComponent<Collider>().enabled = false;
				rewardButtons[8].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[8].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[8].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[16].GetComponent<UISprite>().color = Color.gray;
				rewards[17].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[8].color = Color.gray;
			rewardButtons[8].GetComponent<Collider>().enabled = false;
			rewardButtons[8].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[8].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[16].GetComponent<UISprite>().color = Color.gray;
			rewards[17].GetComponent<UILabel>().color = Color.gray;
			if(PlayerPrefs.HasKey("TotalKills")) {
				//Calculate percentage make display out of 1
				float a = PlayerPrefs.GetInt("TotalKills");
				// The 10,000-kill divisor means 2,000 kills show 0.2.
				float b = a/10000;
				progressBar[8].sliderValue = b;
			}
			else {
				progressBar[8].sliderValue = 0;
			}
		}
		
		if(challenge[9] == true) {
			iconSprite[9].color = Color.white;
			progressBar[9].sliderValue = 1;
			//Show the reward if it can be claimed
			if(PlayerPrefs.HasKey("ChallengeReward9") == false) {
				rewardButtons[9].GetComponent<Collider>().enabled = true;
				rewardButtons[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[9].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[9].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				rewards[18].GetComponent<UISprite>().color = Color.white;
				rewards[19].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[9].GetComponent<Collider>().enabled = false;
				rewardButtons[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[9].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[9].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[18].GetComponent<UISprite>().color = Color.gray;
				rewards[19].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[9].color = Color.gray;
			rewardButtons[9].GetComponent<Collider>().enabled = false;
			rewardButtons[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[9].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[18].GetComponent<UISprite>().color = Color.gray;
			rewards[19].GetComponent<UILabel>().color = Color.gray;
			if(PlayerPrefs.HasKey("ChallengeScore")) {
				//Calculate percentage make display out of 1
				float a = PlayerPrefs.GetInt("ChallengeScore");
				// Index 9's divisor is 100,000,000, so a score of 12,000,000 shows 0.12 while rows
				// 0 and 32 are already full.
				float b = a/100000000;
				progressBar[9].sliderValue = b;
			}
			else {
				progressBar[9].sliderValue = 0;
			}
		}
		
		if(challenge[10] == true) {
			iconSprite[10].color = Color.white;
			progressBar[10].sliderValue = 1;
			// Rows 10 through 17 follow the same claim rule as the rows above, but their progress
			// is all or nothing because their challenges are key-presence flags.
			if(PlayerPrefs.HasKey("ChallengeReward10") == false) {
				rewardButtons[10].GetComponent<Collider>().enabled = true;
				rewardButtons[10].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[10].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[10].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				rewards[20].GetComponent<UISprite>().color = Color.white;
				rewards[21].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[10].GetComponent<Collider>().enabled = false;
				rewardButtons[10].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[10].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[10].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[20].GetComponent<UISprite>().color = Color.gray;
				rewards[21].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[10].color = Color.gray;
			rewardButtons[10].GetComponent<Collider>().enabled = false;
			rewardButtons[10].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[10].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[20].GetComponent<UISprite>().color = Color.gray;
			rewards[21].GetComponent<UILabel>().color = Color.gray;
			// The slider follows the KillNimus key directly instead of the flag, so it reads 1
			// here only if the key appeared after Initialize last ran.
			if(PlayerPrefs.HasKey("KillNimus"))
				progressBar[10].sliderValue = 1;
			else
				progressBar[10].sliderValue = 0;
		}
		if(challenge[11] == true) {
			iconSprite[11].color = Color.white;
			progressBar[11].sliderValue = 1;
			if(PlayerPrefs.HasKey("ChallengeReward11") == false) {
				rewardButtons[11].GetComponent<Collider>().enabled = true;
				rewardButtons[11].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[11].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[11].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				rewards[22].GetComponent<UISprite>().color = Color.white;
				rewards[23].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[11].GetComponent<Collider>().enabled = false;
				rewardButtons[11].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[11].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[11].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[22].GetComponent<UISprite>().color = Color.gray;
				rewards[23].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[11].color = Color.gray;
			// Presence-only challenges have no partial state, so the bar is simply emptied.
			progressBar[11].sliderValue = 0;
			rewardButtons[11].GetComponent<Collider>().enabled = false;
			rewardButtons[11].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[11].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[22].GetComponent<UISprite>().color = Color.gray;
			rewards[23].GetComponent<UILabel>().color = Color.gray;
		}
		if(challenge[12] == true) {
			iconSprite[12].color = Color.white;
			progressBar[12].sliderValue = 1;
			if(PlayerPrefs.HasKey("ChallengeReward12") == false) {
				rewardButtons[12].GetComponent<Collider>().enabled = true;
				rewardButtons[12].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[12].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[12].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				rewards[24].GetComponent<UISprite>().color = Color.white;
				rewards[25].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[12].GetComponent<Collider>().enabled = false;
				rewardButtons[12].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[12].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[12].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[24].GetComponent<UISprite>().color = Color.gray;
				rewards[25].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[12].color = Color.gray;
			progressBar[12].sliderValue = 0;
			rewardButtons[12].GetComponent<Collider>().enabled = false;
			rewardButtons[12].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[12].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[24].GetComponent<UISprite>().color = Color.gray;
			rewards[25].GetComponent<UILabel>().color = Color.gray;
		}
		if(challenge[13] == true) {
			iconSprite[13].color = Color.white;
			progressBar[13].sliderValue = 1;
			if(PlayerPrefs.HasKey("ChallengeReward13") == false) {
				rewardButtons[13].GetComponent<Collider>().enabled = true;
				rewardButtons[13].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[13].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[13].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				rewards[26].GetComponent<UISprite>().color = Color.white;
				rewards[27].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[13].GetComponent<Collider>().enabled = false;
				rewardButtons[13].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[13].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[13].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[26].GetComponent<UISprite>().color = Color.gray;
				rewards[27].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[13].color = Color.gray;
			progressBar[13].sliderValue = 0;
			rewardButtons[13].GetComponent<Collider>().enabled = false;
			rewardButtons[13].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[13].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[26].GetComponent<UISprite>().color = Color.gray;
			rewards[27].GetComponent<UILabel>().color = Color.gray;
		}
		if(challenge[14] == true) {
			iconSprite[14].color = Color.white;
			progressBar[14].sliderValue = 1;
			if(PlayerPrefs.HasKey("ChallengeReward14") == false) {
				rewardButtons[14].GetComponent<Collider>().enabled = true;
				rewardButtons[14].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[14].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[14].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				rewards[28].GetComponent<UISprite>().color = Color.white;
				rewards[29].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[14].GetComponent<Collider>().enabled = false;
				rewardButtons[14].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[14].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[14].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[28].GetComponent<UISprite>().color = Color.gray;
				rewards[29].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[14].color = Color.gray;
			progressBar[14].sliderValue = 0;
			rewardButtons[14].GetComponent<Collider>().enabled = false;
			rewardButtons[14].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[14].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[28].GetComponent<UISprite>().color = Color.gray;
			rewards[29].GetComponent<UILabel>().color = Color.gray;
		}
		if(challenge[15] == true) {
			iconSprite[15].color = Color.white;
			progressBar[15].sliderValue = 1;
			if(PlayerPrefs.HasKey("ChallengeReward15") == false) {
				rewardButtons[15].GetComponent<Collider>().enabled = true;
				rewardButtons[15].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[15].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[15].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				rewards[30].GetComponent<UISprite>().color = Color.white;
				rewards[31].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[15].GetComponent<Collider>().enabled = false;
				rewardButtons[15].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[15].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[15].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[30].GetComponent<UISprite>().color = Color.gray;
				rewards[31].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[15].color = Color.gray;
			progressBar[15].sliderValue = 0;
			rewardButtons[15].GetComponent<Collider>().enabled = false;
			rewardButtons[15].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[15].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[30].GetComponent<UISprite>().color = Color.gray;
			rewards[31].GetComponent<UILabel>().color = Color.gray;
		}
		if(challenge[16] == true) {
			iconSprite[16].color = Color.white;
			progressBar[16].sliderValue = 1;
			if(PlayerPrefs.HasKey("ChallengeReward16") == false) {
				rewardButtons[16].GetComponent<Collider>().enabled = true;
				rewardButtons[16].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[16].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[16].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				rewards[32].GetComponent<UISprite>().color = Color.white;
				rewards[33].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[16].GetComponent<Collider>().enabled = false;
				rewardButtons[16].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[16].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[16].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[32].GetComponent<UISprite>().color = Color.gray;
				rewards[33].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[16].color = Color.gray;
			progressBar[16].sliderValue = 0;
			rewardButtons[16].GetComponent<Collider>().enabled = false;
			rewardButtons[16].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[16].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[32].GetComponent<UISprite>().color = Color.gray;
			rewards[33].GetComponent<UILabel>().color = Color.gray;
		}
		if(challenge[17] == true) {
			iconSprite[17].color = Color.white;
			progressBar[17].sliderValue = 1;
			if(PlayerPrefs.HasKey("ChallengeReward17") == false) {
				rewardButtons[17].GetComponent<Collider>().enabled = true;
				rewardButtons[17].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[17].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[17].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				rewards[34].GetComponent<UISprite>().color = Color.white;
				rewards[35].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[17].GetComponent<Collider>().enabled = false;
				rewardButtons[17].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[17].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[17].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[34].GetComponent<UISprite>().color = Color.gray;
				rewards[35].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[17].color = Color.gray;
			progressBar[17].sliderValue = 0;
			rewardButtons[17].GetComponent<Collider>().enabled = false;
			rewardButtons[17].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[17].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[34].GetComponent<UISprite>().color = Color.gray;
			rewards[35].GetComponent<UILabel>().color = Color.gray;
		}

		// Row 18 completes at a score of 100,000, the lowest score tier.
		if(challenge[18] == true) {
			iconSprite[18].color = Color.white;
			progressBar[18].sliderValue = 1;
			//Show the reward if it can be claimed
			if(PlayerPrefs.HasKey("ChallengeReward18") == false) {
				rewardButtons[18].GetComponent<Collider>().enabled = true;
				rewardButtons[18].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[18].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[18].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				rewards[36].GetComponent<UISprite>().color = Color.white;
				rewards[37].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[18].GetComponent<Collider>().enabled = false;
				rewardButtons[18].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[18].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[18].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[36].GetComponent<UISprite>().color = Color.gray;
				rewards[37].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[18].color = Color.gray;
			rewardButtons[18].GetComponent<Collider>().enabled = false;
			rewardButtons[18].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[18].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[36].GetComponent<UISprite>().color = Color.gray;
			rewards[37].GetComponent<UILabel>().color = Color.gray;
			if(PlayerPrefs.HasKey("ChallengeScore")) {
				//Calculate percentage make display out of 1
				float a = PlayerPrefs.GetInt("ChallengeScore");
				// Index 18's divisor is the 100,000 score tier, so 40,000 shows 0.4.
				float b = a/100000;
				progressBar[18].sliderValue = b;
			}
			else {
				progressBar[18].sliderValue = 0;
			}
		}

		if(challenge[19] == true) {
			iconSprite[19].color = Color.white;
			progressBar[19].sliderValue = 1;
			//Show the reward if it can be claimed
			if(PlayerPrefs.HasKey("ChallengeReward19") == false) {
				rewardButtons[19].GetComponent<Collider>().enabled = true;
				rewardButtons[19].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[19].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[19].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				rewards[38].GetComponent<UISprite>().color = Color.white;
				rewards[39].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[19].GetComponent<Collider>().enabled = false;
				rewardButtons[19].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[19].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[19].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[38].GetComponent<UISprite>().color = Color.gray;
				rewards[39].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[19].color = Color.gray;
			rewardButtons[19].GetComponent<Collider>().enabled = false;
			rewardButtons[19].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[19].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[38].GetComponent<UISprite>().color = Color.gray;
			rewards[39].GetComponent<UILabel>().color = Color.gray;
			if(PlayerPrefs.HasKey("TotalKills")) {
				//Calculate percentage make display out of 1
				float a = PlayerPrefs.GetInt("TotalKills");
				// Five kills complete index 19, so each kill adds 0.2 and 3 kills show 0.6.
				float b = a/5;
				progressBar[19].sliderValue = b;
			}
			else {
				progressBar[19].sliderValue = 0;
			}
		}
		
		if(challenge[20] == true) {
			iconSprite[20].color = Color.white;
			progressBar[20].sliderValue = 1;
			//Show the reward if it can be claimed
			if(PlayerPrefs.HasKey("ChallengeReward20") == false) {
				rewardButtons[20].GetComponent<Collider>().enabled = true;
				rewardButtons[20].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[20].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[20].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				rewards[40].GetComponent<UISprite>().color = Color.white;
				rewards[41].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[20].GetComponent<Collider>().enabled = false;
				rewardButtons[20].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[20].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[20].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[40].GetComponent<UISprite>().color = Color.gray;
				rewards[41].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[20].color = Color.gray;
			rewardButtons[20].GetComponent<Collider>().enabled = false;
			rewardButtons[20].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[20].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[40].GetComponent<UISprite>().color = Color.gray;
			rewards[41].GetComponent<UILabel>().color = Color.gray;
			if(PlayerPrefs.HasKey("TotalGames")) {
				//Calculate percentage make display out of 1
				float a = PlayerPrefs.GetInt("TotalGames");
				// Each game adds 0.1 toward the 10-game tier; 7 games show 0.7.
				float b = a/10;
				progressBar[20].sliderValue = b;
			}
			else {
				progressBar[20].sliderValue = 0;
			}
		}
		
		if(challenge[21] == true) {
			iconSprite[21].color = Color.white;
			progressBar[21].sliderValue = 1;
			if(PlayerPrefs.HasKey("ChallengeReward21") == false) {
				rewardButtons[21].GetComponent<Collider>().enabled = true;
				rewardButtons[21].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[21].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[21].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				rewards[42].GetComponent<UISprite>().color = Color.white;
				rewards[43].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[21].GetComponent<Collider>().enabled = false;
				rewardButtons[21].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[21].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[21].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[42].GetComponent<UISprite>().color = Color.gray;
				rewards[43].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[21].color = Color.gray;
			// Rows 21 and 22 test only whether any item key exists, so they have no partial fill.
			progressBar[21].sliderValue = 0;
			rewardButtons[21].GetComponent<Collider>().enabled = false;
			rewardButtons[21].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[21].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[42].GetComponent<UISprite>().color = Color.gray;
			rewards[43].GetComponent<UILabel>().color = Color.gray;
		}
		
		if(challenge[22] == true) {
			iconSprite[22].color = Color.white;
			progressBar[22].sliderValue = 1;
			if(PlayerPrefs.HasKey("ChallengeReward22") == false) {
				rewardButtons[22].GetComponent<Collider>().enabled = true;
				rewardButtons[22].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[22].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[22].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				rewards[44].GetComponent<UISprite>().color = Color.white;
				rewards[45].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[22].GetComponent<Collider>().enabled = false;
				rewardButtons[22].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[22].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[22].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[44].GetComponent<UISprite>().color = Color.gray;
				rewards[45].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[22].color = Color.gray;
			progressBar[22].sliderValue = 0;
			rewardButtons[22].GetComponent<Collider>().enabled = false;
			rewardButtons[22].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[22].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[44].GetComponent<UISprite>().color = Color.gray;
			rewards[45].GetComponent<UILabel>().color = Color.gray;
		}
		
		if(challenge[23] == true) {
			iconSprite[23].color = Color.white;
			progressBar[23].sliderValue = 1;
			if(PlayerPrefs.HasKey("ChallengeReward23") == false) {
				rewardButtons[23].GetComponent<Collider>().enabled = true;
				rewardButtons[23].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[23].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[23].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				rewards[46].GetComponent<UISprite>().color = Color.white;
				rewards[47].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[23].GetComponent<Collider>().enabled = false;
				rewardButtons[23].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[23].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[23].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[46].GetComponent<UISprite>().color = Color.gray;
				rewards[47].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[23].color = Color.gray;
			rewardButtons[23].GetComponent<Collider>().enabled = false;
			rewardButtons[23].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[23].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[46].GetComponent<UISprite>().color = Color.gray;
			rewards[47].GetComponent<UILabel>().color = Color.gray;
			if(PlayerPrefs.HasKey("TotalKills")) {
				//Calculate percentage make display out of 1
				float a = PlayerPrefs.GetInt("TotalKills");
				// 50-kill tier: 20 kills show 0.4.
				float b = a/50;
				progressBar[23].sliderValue = b;
			}
			else {
				progressBar[23].sliderValue = 0;
			}
		}
		
		if(challenge[24] == true) {
			iconSprite[24].color = Color.white;
			progressBar[24].sliderValue = 1;
			if(PlayerPrefs.HasKey("ChallengeReward24") == false) {
				rewardButtons[24].GetComponent<Collider>().enabled = true;
				rewardButtons[24].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[24].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[24].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				rewards[48].GetComponent<UISprite>().color = Color.white;
				rewards[49].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[24].GetComponent<Collider>().enabled = false;
				rewardButtons[24].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[24].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[24].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[48].GetComponent<UISprite>().color = Color.gray;
				rewards[49].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[24].color = Color.gray;
			rewardButtons[24].GetComponent<Collider>().enabled = false;
			rewardButtons[24].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[24].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[48].GetComponent<UISprite>().color = Color.gray;
			rewards[49].GetComponent<UILabel>().color = Color.gray;
			if(PlayerPrefs.HasKey("TotalKills")) {
				//Calculate percentage make display out of 1
				float a = PlayerPrefs.GetInt("TotalKills");
				// 200-kill tier: 150 kills show 0.75.
				float b = a/200;
				progressBar[24].sliderValue = b;
			}
			else {
				progressBar[24].sliderValue = 0;
			}
		}
		
		if(challenge[25] == true) {
			iconSprite[25].color = Color.white;
			progressBar[25].sliderValue = 1;
			if(PlayerPrefs.HasKey("ChallengeReward25") == false) {
				rewardButtons[25].GetComponent<Collider>().enabled = true;
				rewardButtons[25].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[25].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[25].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				rewards[50].GetComponent<UISprite>().color = Color.white;
				rewards[51].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[25].GetComponent<Collider>().enabled = false;
				rewardButtons[25].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[25].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[25].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[50].GetComponent<UISprite>().color = Color.gray;
				rewards[51].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[25].color = Color.gray;
			rewardButtons[25].GetComponent<Collider>().enabled = false;
			rewardButtons[25].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[25].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[50].GetComponent<UISprite>().color = Color.gray;
			rewards[51].GetComponent<UILabel>().color = Color.gray;
			if(PlayerPrefs.HasKey("TotalKills")) {
				//Calculate percentage make display out of 1
				float a = PlayerPrefs.GetInt("TotalKills");
				// 500-kill tier: 100 kills show 0.2.
				float b = a/500;
				progressBar[25].sliderValue = b;
			}
			else {
				progressBar[25].sliderValue = 0;
			}
		}
		
		if(challenge[26] == true) {
			iconSprite[26].color = Color.white;
			progressBar[26].sliderValue = 1;
			if(PlayerPrefs.HasKey("ChallengeReward26") == false) {
				rewardButtons[26].GetComponent<Collider>().enabled = true;
				rewardButtons[26].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[26].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[26].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				rewards[52].GetComponent<UISprite>().color = Color.white;
				rewards[53].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[26].GetComponent<Collider>().enabled = false;
				rewardButtons[26].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[26].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[26].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[52].GetComponent<UISprite>().color = Color.gray;
				rewards[53].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[26].color = Color.gray;
			rewardButtons[26].GetComponent<Collider>().enabled = false;
			rewardButtons[26].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[26].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[52].GetComponent<UISprite>().color = Color.gray;
			rewards[53].GetComponent<UILabel>().color = Color.gray;
			if(PlayerPrefs.HasKey("TotalKills")) {
				//Calculate percentage make display out of 1
				float a = PlayerPrefs.GetInt("TotalKills");
				// 750-kill tier: 300 kills show 0.4.
				float b = a/750;
				progressBar[26].sliderValue = b;
			}
			else {
				progressBar[26].sliderValue = 0;
			}
		}
		
		if(challenge[27] == true) {
			iconSprite[27].color = Color.white;
			progressBar[27].sliderValue = 1;
			if(PlayerPrefs.HasKey("ChallengeReward27") == false) {
				rewardButtons[27].GetComponent<Collider>().enabled = true;
				rewardButtons[27].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[27].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[27].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				rewards[54].GetComponent<UISprite>().color = Color.white;
				rewards[55].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[27].GetComponent<Collider>().enabled = false;
				rewardButtons[27].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[27].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[27].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[54].GetComponent<UISprite>().color = Color.gray;
				rewards[55].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[27].color = Color.gray;
			rewardButtons[27].GetComponent<Collider>().enabled = false;
			rewardButtons[27].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[27].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[54].GetComponent<UISprite>().color = Color.gray;
			rewards[55].GetComponent<UILabel>().color = Color.gray;
			if(PlayerPrefs.HasKey("TotalKills")) {
				//Calculate percentage make display out of 1
				float a = PlayerPrefs.GetInt("TotalKills");
				// Same 1,000 divisor as row 1, since both rows share that threshold and so always
				// show the same fill.
				float b = a/1000;
				progressBar[27].sliderValue = b;
			}
			else {
				progressBar[27].sliderValue = 0;
			}
		}
		
		if(challenge[28] == true) {
			iconSprite[28].color = Color.white;
			progressBar[28].sliderValue = 1;
			if(PlayerPrefs.HasKey("ChallengeReward28") == false) {
				rewardButtons[28].GetComponent<Collider>().enabled = true;
				rewardButtons[28].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[28].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[28].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				rewards[56].GetComponent<UISprite>().color = Color.white;
				rewards[57].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[28].GetComponent<Collider>().enabled = false;
				rewardButtons[28].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[28].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[28].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[56].GetComponent<UISprite>().color = Color.gray;
				rewards[57].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[28].color = Color.gray;
			rewardButtons[28].GetComponent<Collider>().enabled = false;
			rewardButtons[28].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[28].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[56].GetComponent<UISprite>().color = Color.gray;
			rewards[57].GetComponent<UILabel>().color = Color.gray;
			if(PlayerPrefs.HasKey("ChallengeScore")) {
				//Calculate percentage make display out of 1
				float a = PlayerPrefs.GetInt("ChallengeScore");
				// 1,000,000 score tier: 300,000 shows 0.3.
				float b = a/1000000;
				progressBar[28].sliderValue = b;
			}
			else {
				progressBar[28].sliderValue = 0;
			}
		}
		
		if(challenge[29] == true) {
			iconSprite[29].color = Color.white;
			progressBar[29].sliderValue = 1;
			if(PlayerPrefs.HasKey("ChallengeReward29") == false) {
				rewardButtons[29].GetComponent<Collider>().enabled = true;
				rewardButtons[29].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[29].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[29].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				rewards[58].GetComponent<UISprite>().color = Color.white;
				rewards[59].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[29].GetComponent<Collider>().enabled = false;
				rewardButtons[29].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[29].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[29].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[58].GetComponent<UISprite>().color = Color.gray;
				rewards[59].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[29].color = Color.gray;
			rewardButtons[29].GetComponent<Collider>().enabled = false;
			rewardButtons[29].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[29].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[58].GetComponent<UISprite>().color = Color.gray;
			rewards[59].GetComponent<UILabel>().color = Color.gray;
			if(PlayerPrefs.HasKey("ChallengeScore")) {
				//Calculate percentage make display out of 1
				float a = PlayerPrefs.GetInt("ChallengeScore");
				// 2,500,000 score tier: 1,000,000 shows 0.4.
				float b = a/2500000;
				progressBar[29].sliderValue = b;
			}
			else {
				progressBar[29].sliderValue = 0;
			}
		}
		
		if(challenge[30] == true) {
			iconSprite[30].color = Color.white;
			progressBar[30].sliderValue = 1;
			if(PlayerPrefs.HasKey("ChallengeReward30") == false) {
				rewardButtons[30].GetComponent<Collider>().enabled = true;
				rewardButtons[30].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[30].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[30].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				rewards[60].GetComponent<UISprite>().color = Color.white;
				rewards[61].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[30].GetComponent<Collider>().enabled = false;
				rewardButtons[30].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[30].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[30].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[60].GetComponent<UISprite>().color = Color.gray;
				rewards[61].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[30].color = Color.gray;
			rewardButtons[30].GetComponent<Collider>().enabled = false;
			rewardButtons[30].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[30].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[60].GetComponent<UISprite>().color = Color.gray;
			rewards[61].GetComponent<UILabel>().color = Color.gray;
			if(PlayerPrefs.HasKey("ChallengeScore")) {
				//Calculate percentage make display out of 1
				float a = PlayerPrefs.GetInt("ChallengeScore");
				// 5,000,000 score tier: 4,000,000 shows 0.8.
				float b = a/5000000;
				progressBar[30].sliderValue = b;
			}
			else {
				progressBar[30].sliderValue = 0;
			}
		}
		
		if(challenge[31] == true) {
			iconSprite[31].color = Color.white;
			progressBar[31].sliderValue = 1;
			if(PlayerPrefs.HasKey("ChallengeReward31") == false) {
				rewardButtons[31].GetComponent<Collider>().enabled = true;
				rewardButtons[31].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[31].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[31].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				rewards[62].GetComponent<UISprite>().color = Color.white;
				rewards[63].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[31].GetComponent<Collider>().enabled = false;
				rewardButtons[31].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[31].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[31].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[62].GetComponent<UISprite>().color = Color.gray;
				rewards[63].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[31].color = Color.gray;
			rewardButtons[31].GetComponent<Collider>().enabled = false;
			rewardButtons[31].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[31].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[62].GetComponent<UISprite>().color = Color.gray;
			rewards[63].GetComponent<UILabel>().color = Color.gray;
			if(PlayerPrefs.HasKey("ChallengeScore")) {
				//Calculate percentage make display out of 1
				float a = PlayerPrefs.GetInt("ChallengeScore");
				// 7,500,000 score tier: 3,000,000 shows 0.4.
				float b = a/7500000;
				progressBar[31].sliderValue = b;
			}
			else {
				progressBar[31].sliderValue = 0;
			}
		}
		
		if(challenge[32] == true) {
			iconSprite[32].color = Color.white;
			progressBar[32].sliderValue = 1;
			if(PlayerPrefs.HasKey("ChallengeReward32") == false) {
				rewardButtons[32].GetComponent<Collider>().enabled = true;
				rewardButtons[32].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[32].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[32].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				rewards[64].GetComponent<UISprite>().color = Color.white;
				rewards[65].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[32].GetComponent<Collider>().enabled = false;
				rewardButtons[32].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[32].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[32].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[64].GetComponent<UISprite>().color = Color.gray;
				rewards[65].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[32].color = Color.gray;
			rewardButtons[32].GetComponent<Collider>().enabled = false;
			rewardButtons[32].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[32].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[64].GetComponent<UISprite>().color = Color.gray;
			rewards[65].GetComponent<UILabel>().color = Color.gray;
			if(PlayerPrefs.HasKey("ChallengeScore")) {
				//Calculate percentage make display out of 1
				float a = PlayerPrefs.GetInt("ChallengeScore");
				// Same divisor as row 0, and Initialize sets both flags from the same test, so
				// rows 0 and 32 always show the same fill and tint.
				float b = a/10000000;
				progressBar[32].sliderValue = b;
			}
			else {
				progressBar[32].sliderValue = 0;
			}
		}
		
		if(challenge[33] == true) {
			iconSprite[33].color = Color.white;
			progressBar[33].sliderValue = 1;
			if(PlayerPrefs.HasKey("ChallengeReward33") == false) {
				rewardButtons[33].GetComponent<Collider>().enabled = true;
				rewardButtons[33].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[33].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[33].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				
				rewards[66].GetComponent<UISprite>().color = Color.white;
				rewards[67].GetComponent<UILabel>().color = Color.white;
			}
			else {
				rewardButtons[33].GetComponent<Collider>().enabled = false;
				rewardButtons[33].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[33].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[33].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				
				rewards[66].GetComponent<UISprite>().color = Color.gray;
				rewards[67].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else {
			iconSprite[33].color = Color.gray;
			// An armor level of exactly 2 is all or nothing, so there is no partial fill.
			progressBar[33].sliderValue = 0;
			rewardButtons[33].GetComponent<Collider>().enabled = false;
			rewardButtons[33].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[33].transform.GetChild(1).GetComponent<UILabel>().text = null;
			
			rewards[66].GetComponent<UISprite>().color = Color.gray;
			rewards[67].GetComponent<UILabel>().color = Color.gray;
		}
		
	}
	
	/// <summary>
	/// Hides the arrow first, then shows it at the first completed challenge whose ChallengeReward
	/// key is missing, and stops there because one such challenge is enough. The loop bound 34
	/// matches the array size Start allocates, so calling this before Start fails on the null
	/// array. The flags are read as the last Initialize left them.
	/// </summary>
	public void DetermineMenu() {
		challengeArrow.SetActive(false);
		for(int i = 0; i<34; i++) {
			if(challenge[i] == true) {
				// i.ToString() builds the same key names DisplayUpdates checks, so i = 7 looks for
				// ChallengeReward7 and the arrow agrees with which buttons are enabled.
				if(PlayerPrefs.HasKey("ChallengeReward"+i.ToString()) == false) {
					challengeArrow.SetActive(true);
					break;
				}
			}
		}
	}
}
