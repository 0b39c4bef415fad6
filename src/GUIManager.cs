/*
 * Keeps the menu and in-game UI in step with GameManager.Instance.mainstate by switching which
 * panel GameObjects are active. Most button handlers refresh the labels of the screen they open
 * from ScoreManager.Instance and GunHanddle.instance.CurrentGun, then change mainstate. Update
 * then sees the new state and, on the first frame that state's own panel is still inactive, turns
 * that panel on and the others off. The store, weapons and record screens have no branch in
 * Update, so their handlers switch panels themselves. Coins, gun unlocks, the equipped gun and the
 * control mode are read from and written to PlayerPrefs keys.
 */
using UnityEngine;
using UnityEngine.UI;
public class GUIManager : MonoBehaviour
{
	
	/// <summary>
	/// Set in Awake and returned by Instance. It stays null until the first Awake runs, and a later
	/// GUIManager's Awake replaces it.
	/// </summary>
	private static GUIManager instance;
	
	public static GUIManager Instance
	{
		get
		{
			return instance;
		}
	}
	public GameObject getAmo;
	
	/// <summary>
	/// Hidden by MsgDeactive along with the other short notices.
	/// </summary>
	public GameObject nointernet;
	
	public GameObject noads;

	public GameObject headshot;

	public GameObject watchbomber;

	#region HUD values

	/// <summary>
	/// Each screen has its own coin label. The handler that opens a screen copies
	/// ScoreManager.Instance.totalCoins into that label once, so the label shows the value as of
	/// opening.
	/// </summary>
	public Text howtoplaycoins;
	
	public Text Recordcoins;
	
	public Text Optionscoins;
	
	public Text Quitcoins;
	
	public Text GameOvercoins;
	
	public Text GameOvercoinskillallies;
	
	public Text GameOverKillskillallies;
	
	public Text GameOverClipskillallies;
	
	public Text GameOverMagazinekillallies;
		
	public Text GameOvercoinszombieinvated;
	
	public Text GameOverKillszombieinvated;
	
	public Text GameOverClipszombieinvated;
	
	public Text GameOverMagazinezombieinvated;
	
	public Text MainMenuCoins;
	
	public Text Missioncoins;
	
	public Text huntingcoins;
	
	public Text Moderncoins;
	
	public Text Deltacoins;
	
	public Text Victorcoins;
	
	public Text Weaponscoins;
	
	public Text Ingamecoins;
	
	public Text inGamebullets;
	
	public Text inGameMagazine;
	
	public Text inPauseBullets;
	
	public Text inPauseMaganize;
	
	public Text inPauseKills;
	
	public Text Pausecoins;
	
	public Text coins;
	
	public Text coins1;
	
	public Text Kills;
	
	public Text KillOnRecord; 
	
	public Text CoinOnRecord;

	#endregion
	
	#region menu objs
	
	private int coinss = 0;
	/// <summary>
	/// Update and the screen handlers switch these panels as a group so that, in most states, only
	/// one screen's panel is visible.
	/// </summary>
	public GameObject StoreClickObj;
	public GameObject StoreObj;
	public GameObject WeaponsClickObj;
	public GameObject WeaponsObj;
	public GameObject Weapons2ClickObj;
	public GameObject Weapons2Obj;
	public GameObject mainMenuObj;
	public GameObject gameHUDObj;
	public GameObject startObj;
	public GameObject Gun1Obj;
	public GameObject Gun2Obj;
	public GameObject Gun3Obj;
	public GameObject Gun4Obj;
	
	public GameObject pauseObj;
	public GameObject missionObj;
	public GameObject KillgameOverObj;
	public GameObject FillgameOverObj;
	public GameObject howToPlayObj;
	public GameObject OptionsObj;
	public GameObject RecordObj;
	public GameObject RecordClickObj;
	public GameObject quitObj;
	public GameObject notpurchasedDelta;
	public GameObject notpurchasedModern;
	public GameObject notpurchasedVictor;
	public GameObject buyModern;
	public GameObject buyDelta;
	public GameObject buyVictor;
	public GameObject ModernSuccess;
	public GameObject DeltaSuccess;
	public GameObject VictorSuccess;
	public GameObject ModernFail;
	public GameObject DeltaFail;
	public GameObject VictorFail;
	public GameObject AmmoFail;
	public GameObject healthSlider;
	public GameObject TiltButton;
	public GameObject TouchButton;
	public GameObject Bomb;
	private float panelTime = 0.0f;
	#endregion

	/// <summary>
	/// Chooses the game-over screen in GameOver. A value of 1 gives GAMEOVERFILL and fills the
	/// zombieinvated labels, and 2 gives GAMEOVERKILL and fills the killallies labels. Any other
	/// value only saves coins and schedules show_add, leaving mainstate unchanged.
	/// </summary>
	public int what;

	/// <summary>
	/// Lock overlays for the buyable guns. Update hides the MSG pair when ModernLock is 1, the
	/// D414G pair when DeltaLock is 1 and V576GLock when VictorLock is 1.
	/// </summary>
	public GameObject MSG2Lock,D414G2Lock,MSG1Lock,D414G1Lock,V576GLock;

	/// <summary>
	/// Shown by Privacy and hidden by PrivacyClose. Nothing else here touches it.
	/// </summary>
	public GameObject ppanel;

	public GameObject left,right;

	void Awake()
	{
		// Time.timeScale is global and keeps its value across scene loads, so it is reset here to
		// make each scene that contains this object start running.
		Time.timeScale = 1;
		instance = this;

		// Keeps the device screen from dimming or locking while the game is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
			
	}
	void Start () 
	{
		
	}


	public void NoAds()
	{

	}
	public void CoinPurchase()
	{

		Debug.Log("PurchaseCoins");

	}

	/// <summary>
	/// Loads the scene named "myScene" by name, so that name must match a scene included in the
	/// build.
	/// </summary>
	public void OnStartMission()
	{
		
		
		SoundManager.Instance.onButtonClick();
		
		Application.LoadLevel ("myScene");
		
	}

	public void OnHowToPlay()
	{
		// Invoke looks up show_add by its string name and calls it after 0.3 seconds of scaled
		// time. Renaming show_add would silently stop every such call in this class.
		Invoke ("show_add", 0.3f);
		SoundManager.Instance.onButtonClick();
		// The label is filled before the state change, so it already shows the coin count when
		// Update reveals howToPlayObj on a later frame.
		howtoplaycoins.text = ""+ScoreManager.Instance.totalCoins;
		GameManager.Instance.mainstate = GameManager.MainStates.HOWTOPLAY;
			
	}
	
	
	
	public void OnOptions()
	{
		Invoke ("show_add", 0.3f);
		
		// A missing "Controls" key reads as 1 (touch), and 0 means tilt. Only the button for the
		// current mode is shown, the same pair that OnTilt and OnTOuch switch.
		if(PlayerPrefs.GetInt("Controls",1) == 0)
		{
			TiltButton.SetActive(true);
			TouchButton.SetActive(false);
		}
		else
		{
			TiltButton.SetActive(false);
			TouchButton.SetActive(true);
		}

		Optionscoins.text = ""+ScoreManager.Instance.totalCoins;
		SoundManager.Instance.onButtonClick();
		GameManager.Instance.mainstate = GameManager.MainStates.OPTIONS;
		
		
	}
	
	public void OnRecords()
	{
		Invoke ("show_add", 0.3f);
		// "bestkills" reads as 0 until something writes it.
		KillOnRecord.text = ""+PlayerPrefs.GetInt ("bestkills",0);
		
		CoinOnRecord.text = ""+ScoreManager.Instance.totalCoins;
		
		SoundManager.Instance.onButtonClick();
		
		GameManager.Instance.mainstate = GameManager.MainStates.RECORD;
		
		// RECORD has no branch in Update, so the panels are switched here. mainMenuObj stays on
		// under the record panel, which is why Escape from RECORD goes through BackTOMenu.
		StoreObj.SetActive(false);
		WeaponsObj.SetActive(false);
		Weapons2Obj.SetActive(false);
		WeaponsClickObj.SetActive(false);
		StoreClickObj.SetActive(false);
		gameHUDObj.SetActive(false);
		mainMenuObj.SetActive(true);
		Gun1Obj.SetActive(false);
		Gun2Obj.SetActive(false);
		Gun3Obj.SetActive(false);
		Gun4Obj.SetActive(false);
		pauseObj.SetActive(false);
		missionObj.SetActive(false);
		KillgameOverObj.SetActive(false);
		FillgameOverObj.SetActive(false);
		howToPlayObj.SetActive(false);
		OptionsObj.SetActive(false);
		RecordObj.SetActive(true);
		RecordClickObj.SetActive(true);
		quitObj.SetActive(false);
	}
	
	public void MoreApps()
	{
		SoundManager.Instance.onButtonClick();
		// Hands a fixed store link to the operating system to open outside the game.
		Application.OpenURL("https://play.google.com/store/apps/developer?id=MileVio");

	}
	
	public void share()
	{
		SoundManager.Instance.onButtonClick();

		// Passes a fixed title and link to SocialNetworks.ShareURL.
		SocialNetworks.ShareURL("City Sniper: Zombie Invasion" ,"https://play.google.com/store/apps/details?id=com.milevio.city.sniper.zombie");

	}
	
	public void FreeCoinsAds()
	{
		SoundManager.Instance.onButtonClick();
	}




	void  OnRight()
	{
		right.SetActive (true);
	}

	void  OnLeft()
	{
		left.SetActive (true);
	}

	public void onShoot()
	{
		// Forces time back to normal speed before firing, so a shot also resumes time if it had
		// been changed.
		Time.timeScale = 1.0f;
		GunHanddle.instance.Shoot();
	}
	public void OnQuit()

	{
		
		
		Application.Quit();
	}
	public void OnQuitInGame()
	
	{
		// Coins are written to "Totalcoins" before the scene change so that coins earned in this
		// round are kept. The scene name "main menui" must match a built scene exactly.
		PlayerPrefs.SetInt("Totalcoins",ScoreManager.Instance.totalCoins);
		
		Application.LoadLevel("main menui");
		
		
	}
	
	public void OnRestart()
	{  
		// Time.timeScale is restored before reloading "myScene", which restarts the round from a
		// fresh scene.
		Time.timeScale = 1.0f;
		SoundManager.Instance.onButtonClick();
		
		Application.LoadLevel("myScene");

		
		
	}
	
	public void OnResume()
	{
		SoundManager.Instance.onButtonClick();
					
		// The PAUSE branch of Update turns gameHUDObj off, so the GAME branch sees it inactive on
		// the next frame and brings the HUD back.
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		Time.timeScale = 1.0f;
		
	}
	
	public void OnPause()
	{
		Invoke ("show_add", 0.3f);
		// The pause labels hold a snapshot taken here and are not refreshed while paused. This
		// method does not change Time.timeScale.
		inPauseKills.text = ScoreManager.Instance.currentKills.ToString();
	
		inPauseBullets.text = GunHanddle.instance.CurrentGun.Clip.ToString();
		inPauseMaganize.text = GunHanddle.instance.CurrentGun.Magazine.ToString();
		
		Pausecoins.text = ""+ScoreManager.Instance.totalCoins;

		SoundManager.Instance.onButtonClick();
		
		GameManager.Instance.mainstate = GameManager.MainStates.PAUSE;
	}
	
	public void gameoverTimeScale()
	{
	}
	
	public void GameOver()
	{

		Invoke ("show_add", 0.3f);
		// Coins are saved first, whatever the value of what.
		PlayerPrefs.SetInt("Totalcoins",ScoreManager.Instance.totalCoins);
		
		
		if(what == 1)
		{
			
			GameManager.Instance.mainstate = GameManager.MainStates.GAMEOVERFILL;
			GameOvercoinszombieinvated.text = ""+ScoreManager.Instance.totalCoins;
			
			// UpdateKills is called before currentKills is read for the label. Keep this order
			// when editing either branch.
			ScoreManager.Instance.UpdateKills();
			
			
			GameOverKillszombieinvated.text = ScoreManager.Instance.currentKills.ToString();
			GameOverClipszombieinvated.text = GunHanddle.instance.CurrentGun.Clip.ToString();
			GameOverMagazinezombieinvated.text = GunHanddle.instance.CurrentGun.Magazine.ToString();
		}
		else if(what == 2)
		{
			
			// Same steps as the what == 1 branch, but it targets GAMEOVERKILL and the killallies
			// labels.
			GameManager.Instance.mainstate = GameManager.MainStates.GAMEOVERKILL;
			GameOvercoinskillallies.text = ""+ScoreManager.Instance.totalCoins;
			
			
			
			
			ScoreManager.Instance.UpdateKills();
			
			
			GameOverKillskillallies.text = ScoreManager.Instance.currentKills.ToString();
			GameOverClipskillallies.text = GunHanddle.instance.CurrentGun.Clip.ToString();
			GameOverMagazinekillallies.text = GunHanddle.instance.CurrentGun.Magazine.ToString();
		}
		
	}
	
	public void OnStore()
	{
		// STORE has no branch in Update, so the panels are switched below. mainMenuObj, gameHUDObj
		// and the pause, mission and game-over panels are not touched and keep whatever state they
		// had.
		GameManager.Instance.mainstate = GameManager.MainStates.STORE;
		Debug.Log("Store");
		SoundManager.Instance.onButtonClick();
		StoreObj.SetActive(true);
		StoreClickObj.SetActive(true);
		RecordClickObj.SetActive(false);
		WeaponsClickObj.SetActive(false);
		WeaponsObj.SetActive(false);
		Weapons2Obj.SetActive(false);
		Gun1Obj.SetActive(false);
		Gun2Obj.SetActive(false);
		Gun3Obj.SetActive(false);
		Gun4Obj.SetActive(false);
		howToPlayObj.SetActive(false);
		OptionsObj.SetActive(false);
		RecordObj.SetActive(false);
		quitObj.SetActive(false);
		
	}
	public void onWeaponsScreen()
	{
		Invoke ("show_add", 0.3f);
		// WEAPONS has no branch in Update. The first weapons page is shown over an active
		// mainMenuObj, which is why Escape from WEAPONS calls BackTOMenu.
		GameManager.Instance.mainstate = GameManager.MainStates.WEAPONS;
		Debug.Log ("weaponmain");
		SoundManager.Instance.onButtonClick();
		
		
		StoreObj.SetActive(false);
		WeaponsObj.SetActive(true);
		WeaponsClickObj.SetActive(true);
		RecordClickObj.SetActive(false);
		StoreClickObj.SetActive(false);
		Weapons2Obj.SetActive(false);
		gameHUDObj.SetActive(false);
		mainMenuObj.SetActive(true);
		Gun1Obj.SetActive(false);
		Gun2Obj.SetActive(false);
		Gun3Obj.SetActive(false);
		Gun4Obj.SetActive(false);
		pauseObj.SetActive(false);
		missionObj.SetActive(false);
		KillgameOverObj.SetActive(false);
		FillgameOverObj.SetActive(false);
		howToPlayObj.SetActive(false);
		OptionsObj.SetActive(false);
		RecordObj.SetActive(false);
		quitObj.SetActive(false);
		
	}
	public void onNext()
	{
		// Shows the second weapons page and keeps WeaponsClickObj on. mainstate is not changed, so
		// it stays WEAPONS when this is reached from onWeaponsScreen.
		Debug.Log ("Weapon");
		SoundManager.Instance.onButtonClick();
		
		StoreObj.SetActive(false);
		WeaponsObj.SetActive(false);
		Weapons2Obj.SetActive(true);
		WeaponsClickObj.SetActive(true);
		StoreClickObj.SetActive(false);
		RecordClickObj.SetActive(false);
		gameHUDObj.SetActive(false);
		mainMenuObj.SetActive(true);
		Gun1Obj.SetActive(false);
		Gun2Obj.SetActive(false);
		Gun3Obj.SetActive(false);
		Gun4Obj.SetActive(false);
		pauseObj.SetActive(false);
		missionObj.SetActive(false);
		KillgameOverObj.SetActive(false);
		FillgameOverObj.SetActive(false);
		howToPlayObj.SetActive(false);
		OptionsObj.SetActive(false);
		RecordObj.SetActive(false);
		quitObj.SetActive(false);	

	}
	
	public void OnPlay()
	
	{  
		// Does the same as OnHunting apart from the log line: it refreshes huntingcoins and sets
		// GUN1, so Update shows Gun1Obj.
		huntingcoins.text = ""+ScoreManager.Instance.totalCoins;
		
		SoundManager.Instance.onButtonClick();
				
		GameManager.Instance.mainstate = GameManager.MainStates.GUN1;
		
	}

	public void OnTilt()
	{
		
		// PlayerPrefs.Save writes the choice to storage at once instead of waiting for the
		// application to quit.
		PlayerPrefs.SetInt("Controls",0);
		PlayerPrefs.Save();
		TiltButton.SetActive(true);
		TouchButton.SetActive(false);

	}

	public void OnTOuch()
	{
		// Stores 1, the same value OnOptions treats as touch when the key is missing.
		PlayerPrefs.SetInt("Controls",1);
		TiltButton.SetActive(false);
		TouchButton.SetActive(true);

	}
	
	public void OnHunting()
	
	{   
		
		Debug.Log ("Gun Screen1");
		huntingcoins.text = ""+ScoreManager.Instance.totalCoins;
		SoundManager.Instance.onButtonClick();
				
		GameManager.Instance.mainstate = GameManager.MainStates.GUN1;
	}
	
	public void OnModern()
	{   	Debug.Log ("Gun Screen2");
		// OnModern, OnDelta and OnVictor differ only in their label and in the GUN2, GUN3 or GUN4
		// state they set. Update then shows the matching gun panel.
		Moderncoins.text = ""+ScoreManager.Instance.totalCoins;
		SoundManager.Instance.onButtonClick();
				
		GameManager.Instance.mainstate = GameManager.MainStates.GUN2;
	}

	public void OnDelta()
	{   	Debug.Log ("Gun Screen3");
		Deltacoins.text = ""+ScoreManager.Instance.totalCoins;
		SoundManager.Instance.onButtonClick();
				
		GameManager.Instance.mainstate = GameManager.MainStates.GUN3;
	}

	public void OnVictor()
	{   	Debug.Log ("Gun Screen4");
		Victorcoins.text = ""+ScoreManager.Instance.totalCoins;
		SoundManager.Instance.onButtonClick();
				
		GameManager.Instance.mainstate = GameManager.MainStates.GUN4;
	}

	public void EquipGun1()
	{	
		SoundManager.Instance.onButtonClick();
		
		// "CurrentGun" holds an index from 0 to 3, and EquipGun1 through EquipGun4 write 0, 1, 2
		// and 3 in that order. Gun index 0 needs no unlock.
		PlayerPrefs.SetInt("CurrentGun",0);
	  		
		GameManager.Instance.mainstate = GameManager.MainStates.MENU;
	}
	
	
	public void EquipGun2()
	
	{	
		SoundManager.Instance.onButtonClick();
		
		// GetInt without a default returns 0 for a missing key, so the gun counts as locked until
		// BuyModern writes 1.
		if(PlayerPrefs.GetInt("ModernLock")==1)
		{
			PlayerPrefs.SetInt("CurrentGun",1);
					
			GameManager.Instance.mainstate = GameManager.MainStates.MENU;
		}
		
		else
		{
			notpurchasedModern.SetActive(true);
			// MsgDeactive runs after 1.3 seconds and hides this notice, together with every other
			// notice it covers.
			Invoke("MsgDeactive",1.3f);
		}
	}

	public void EquipGun3()
	{
		SoundManager.Instance.onButtonClick();
		
		// Same rule as EquipGun2, but gated on "DeltaLock" and storing index 2.
		if(PlayerPrefs.GetInt("DeltaLock")==1)
		{
			PlayerPrefs.SetInt("CurrentGun",2);
						
			GameManager.Instance.mainstate = GameManager.MainStates.MENU;
		}
		
		else
		{
			notpurchasedDelta.SetActive(true);
			Invoke("MsgDeactive",1.3f);
		}
	}
	
	public void EquipGun4()
	{
		SoundManager.Instance.onButtonClick();

		// Same rule as EquipGun2, but gated on "VictorLock" and storing index 3.
		if(PlayerPrefs.GetInt("VictorLock")==1)
			
		{
			Debug.Log("purchaseSuccesdful");
			PlayerPrefs.SetInt("CurrentGun",3);
						
			GameManager.Instance.mainstate = GameManager.MainStates.MENU;
		}
		
		else
		{
			notpurchasedVictor.SetActive(true);
			Invoke("MsgDeactive",1.3f);
		}
		
	}

	public void BuyModern()
	{
		SoundManager.Instance.onButtonClick();
		// Costs 1000 coins. For example, with 1200 coins the flag is set to 1, the total drops to
		// 200 and is saved at once. With 999 coins only ModernFail is shown and nothing is
		// changed. MsgDeactive does not cover the success and fail panels.
		if(ScoreManager.Instance.totalCoins>= 1000)
		{
			PlayerPrefs.SetInt("ModernLock",1);
			ScoreManager.Instance.totalCoins-=1000;
			PlayerPrefs.SetInt("Totalcoins",ScoreManager.Instance.totalCoins);
			Moderncoins.text = ""+ScoreManager.Instance.totalCoins;
			ModernSuccess.SetActive(true);
		}
		else
		{
			ModernFail.SetActive(true);
		}
	}
	
	public void BuyDelta()
	{	
		SoundManager.Instance.onButtonClick();
		
		// Costs 5000 coins: 5200 leaves 200 and unlocks the gun, while 4999 shows DeltaFail and
		// changes nothing.
		if(ScoreManager.Instance.totalCoins>= 5000)
		{
			PlayerPrefs.SetInt("DeltaLock",1);
			ScoreManager.Instance.totalCoins-=5000;
			
			PlayerPrefs.SetInt("Totalcoins",ScoreManager.Instance.totalCoins);
			Deltacoins.text = ""+ScoreManager.Instance.totalCoins;
			DeltaSuccess.SetActive(true);
		}
		else
		{
			DeltaFail.SetActive(true);
		}
	}
	
	public void BuyVictor()
	{	
		SoundManager.Instance.onButtonClick();
		
		// Costs 15000 coins. The total is saved to "Totalcoins" straight after the deduction, so
		// the purchase and the new balance are stored together.
		if(ScoreManager.Instance.totalCoins>= 15000)
		{
			PlayerPrefs.SetInt("VictorLock",1);
			ScoreManager.Instance.totalCoins-=15000;
			
			PlayerPrefs.SetInt("Totalcoins",ScoreManager.Instance.totalCoins);
			Victorcoins.text = ""+ScoreManager.Instance.totalCoins;
			VictorSuccess.SetActive(true);
		}
		else
		{
			VictorFail.SetActive(true);
		}
	}
	
	public void StartLevel()

	{
		
		SoundManager.Instance.onButtonClick();

		// Update's GAME branch sees gameHUDObj inactive on the next frame and switches to the HUD.
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
			
	}
	
	public void BackTOMenu()
	{	Time.timeScale = 1.0f;
		GameManager.Instance.mainstate = GameManager.MainStates.MENU;
		
		SoundManager.Instance.onButtonClick();
		
		StoreObj.SetActive(false);
		WeaponsObj.SetActive(false);
		Weapons2Obj.SetActive(false);
		StoreClickObj.SetActive(false);
		RecordClickObj.SetActive(false);
		WeaponsClickObj.SetActive(false);
		gameHUDObj.SetActive(false);
		mainMenuObj.SetActive(true);
		Gun1Obj.SetActive(false);
		Gun2Obj.SetActive(false);
		Gun3Obj.SetActive(false);
		Gun4Obj.SetActive(false);
		pauseObj.SetActive(false);
		missionObj.SetActive(false);
		KillgameOverObj.SetActive(false);
		FillgameOverObj.SetActive(false);
		howToPlayObj.SetActive(false);
		OptionsObj.SetActive(false);
		RecordObj.SetActive(false);
		quitObj.SetActive(false);
		startObj.SetActive(false);
	}
	
	public void MsgDeactive()
	{
		// Hides every notice at once, whichever one was shown.
		notpurchasedModern.SetActive(false);
		notpurchasedDelta.SetActive(false);
		notpurchasedVictor.SetActive(false);
		AmmoFail.SetActive(false);
		nointernet.SetActive(false);
		noads.SetActive(false);
	}

	void Update()
	{
		
		
		// In GAME the HUD labels are refreshed every frame. This reads
		// GunHanddle.instance.CurrentGun on each frame, so a current gun must exist while the
		// state is GAME.
		if(GameManager.Instance.mainstate == GameManager.MainStates.GAME)
		{
		  	Kills.text = ScoreManager.Instance.currentKills.ToString();
			Ingamecoins.text = ""+ScoreManager.Instance.totalCoins;
			inGamebullets.text = GunHanddle.instance.CurrentGun.Clip.ToString();
			inGameMagazine.text = GunHanddle.instance.CurrentGun.Magazine.ToString();
			
	
		}
		
		// The shared main-menu coin label is kept live in the four states that show the main menu
		// panel.
		if(GameManager.Instance.mainstate == GameManager.MainStates.MENU ||GameManager.Instance.mainstate == GameManager.MainStates.WEAPONS ||GameManager.Instance.mainstate == GameManager.MainStates.STORE ||GameManager.Instance.mainstate == GameManager.MainStates.RECORD)
		{
			MainMenuCoins.text = ""+ScoreManager.Instance.totalCoins;
			
			
		} 


		// The unlock flags are polled every frame. This code only hides the buy buttons and lock
		// overlays, so once a flag is 1 they stay hidden for as long as this object exists.
		if(PlayerPrefs.GetInt("ModernLock")==1)
		{
			buyModern.SetActive(false);
			MSG1Lock.SetActive(false);
			MSG2Lock.SetActive(false);
		}
		if(PlayerPrefs.GetInt("DeltaLock")==1)
		{
			buyDelta.SetActive(false);
			D414G1Lock.SetActive(false);
			D414G2Lock.SetActive(false);
		}
		if(PlayerPrefs.GetInt("VictorLock")==1)
		{
			buyVictor.SetActive(false);
			V576GLock.SetActive(false);
		}
		
		
		// The else-if chain makes one Escape press cause at most one transition. For example, MENU
		// goes to QUIT on one press and QUIT goes back to MENU on the next, never both in the same
		// frame.
		if(Input.GetKeyDown(KeyCode.Escape) && (GameManager.Instance.mainstate == GameManager.MainStates.STORE ||GameManager.Instance.mainstate == GameManager.MainStates.WEAPONS||GameManager.Instance.mainstate == GameManager.MainStates.RECORD))
		{
			BackTOMenu();
		} 
		else if(Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.MENU)
		{
			
			// The QUIT branch below then shows quitObj on this same frame, because quitObj is
			// still inactive.
			GameManager.Instance.mainstate = GameManager.MainStates.QUIT;
		}
		else if(Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.QUIT)
		{
			
			GameManager.Instance.mainstate = GameManager.MainStates.MENU;
		}
		else if(Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.GAME)
		{
			// OnPause sets PAUSE again and also fills the pause labels and schedules show_add.
			GameManager.Instance.mainstate = GameManager.MainStates.PAUSE;
			OnPause();
		}
		else if(Input.GetKeyDown(KeyCode.Escape) && (GameManager.Instance.mainstate == GameManager.MainStates.GUN1 ||GameManager.Instance.mainstate == GameManager.MainStates.GUN2||GameManager.Instance.mainstate == GameManager.MainStates.GUN3 ||GameManager.Instance.mainstate == GameManager.MainStates.GUN4))
		{
			
			// The gun, how-to-play and options panels turned mainMenuObj off, so setting MENU
			// alone is enough: the MENU branch below rebuilds the menu.
			GameManager.Instance.mainstate = GameManager.MainStates.MENU;
		}
		else if(Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.HOWTOPLAY)
		{
			GameManager.Instance.mainstate = GameManager.MainStates.MENU;
		}
		else if(Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.OPTIONS)
		{
			GameManager.Instance.mainstate = GameManager.MainStates.MENU;
		}
		else if(Input.GetKeyDown(KeyCode.Escape))
		{
			// From either game-over state, Escape leaves through OnQuitInGame, which saves coins
			// and loads the menu scene.
			if(GameManager.Instance.mainstate == GameManager.MainStates.GAMEOVERFILL || GameManager.Instance.mainstate == GameManager.MainStates.GAMEOVERKILL)
			{
				OnQuitInGame();
			}
		}
		
		// Each branch below runs only while the current state's own panel is inactive, so the bulk
		// switching happens once, on entering a state. For example, after StartLevel sets GAME,
		// this frame turns the HUD on and the rest off. On the next frame gameHUDObj is active, so
		// the branch is skipped.
		if(GameManager.Instance.mainstate == GameManager.MainStates.GAME && gameHUDObj.activeSelf == false)
		{
					Time.timeScale = 1.0f;
					
					gameHUDObj.SetActive(true);
					mainMenuObj.SetActive(false);
					Gun1Obj.SetActive(false);
					Gun2Obj.SetActive(false);
					Gun3Obj.SetActive(false);
					Gun4Obj.SetActive(false);
					pauseObj.SetActive(false);
					missionObj.SetActive(false);
					KillgameOverObj.SetActive(false);
					FillgameOverObj.SetActive(false);
					howToPlayObj.SetActive(false);
					OptionsObj.SetActive(false);
					RecordObj.SetActive(false);
					quitObj.SetActive(false);
					startObj.SetActive(false);
		}
		else if(GameManager.Instance.mainstate == GameManager.MainStates.MENU && mainMenuObj.activeSelf == false)
		{
					// Time is reset to normal speed whenever the menu is rebuilt. The start object
					// is hidden here too.
					Time.timeScale = 1.0f;
			
					Debug.Log ("Menu");
					
					StoreObj.SetActive(false);
					WeaponsObj.SetActive(false);
					Weapons2Obj.SetActive(false);
					StoreClickObj.SetActive(false);
					RecordClickObj.SetActive(false);
					WeaponsClickObj.SetActive(false);
					gameHUDObj.SetActive(false);
					mainMenuObj.SetActive(true);
					Gun1Obj.SetActive(false);
					Gun2Obj.SetActive(false);
					Gun3Obj.SetActive(false);
					Gun4Obj.SetActive(false);
					pauseObj.SetActive(false);
					missionObj.SetActive(false);
					KillgameOverObj.SetActive(false);
					FillgameOverObj.SetActive(false);
					howToPlayObj.SetActive(false);
					OptionsObj.SetActive(false);
					RecordObj.SetActive(false);
					quitObj.SetActive(false);
					startObj.SetActive(false);
					
					
			
		}
		
		else if(GameManager.Instance.mainstate == GameManager.MainStates.GUN1 && Gun1Obj.activeSelf == false)
		{
					
					// GUN1 through GUN4 share this pattern: everything is turned off apart from
					// the one gun panel that matches the state.
					StoreObj.SetActive(false);
					WeaponsObj.SetActive(false);
					Weapons2Obj.SetActive(false);
					StoreClickObj.SetActive(false);
					RecordClickObj.SetActive(false);
					WeaponsClickObj.SetActive(false);
					gameHUDObj.SetActive(false);
					mainMenuObj.SetActive(false);
					Gun1Obj.SetActive(true);
					Gun2Obj.SetActive(false);
					Gun3Obj.SetActive(false);
					Gun4Obj.SetActive(false);
					pauseObj.SetActive(false);
					missionObj.SetActive(false);
					KillgameOverObj.SetActive(false);
					FillgameOverObj.SetActive(false);
					howToPlayObj.SetActive(false);
					OptionsObj.SetActive(false);
					RecordObj.SetActive(false);
					quitObj.SetActive(false);
	
		}
		else if(GameManager.Instance.mainstate == GameManager.MainStates.GUN2 && Gun2Obj.activeSelf == false)
		{
					StoreObj.SetActive(false);
					WeaponsObj.SetActive(false);
					Weapons2Obj.SetActive(false);
					StoreClickObj.SetActive(false);
					RecordClickObj.SetActive(false);
					WeaponsClickObj.SetActive(false);
					gameHUDObj.SetActive(false);
					mainMenuObj.SetActive(false);
					Gun1Obj.SetActive(false);
					Gun2Obj.SetActive(true);
					Gun3Obj.SetActive(false);
					Gun4Obj.SetActive(false);
					pauseObj.SetActive(false);
					missionObj.SetActive(false);
					KillgameOverObj.SetActive(false);
					FillgameOverObj.SetActive(false);
					howToPlayObj.SetActive(false);
					RecordObj.SetActive(false);
					quitObj.SetActive(false);
		}
		else if(GameManager.Instance.mainstate == GameManager.MainStates.GUN3 && Gun3Obj.activeSelf == false)
		{
					StoreObj.SetActive(false);
					WeaponsObj.SetActive(false);
					Weapons2Obj.SetActive(false);
					StoreClickObj.SetActive(false);
					RecordClickObj.SetActive(false);
					WeaponsClickObj.SetActive(false);
					gameHUDObj.SetActive(false);
					mainMenuObj.SetActive(false);
					Gun1Obj.SetActive(false);
					Gun2Obj.SetActive(false);
					Gun3Obj.SetActive(true);
					Gun4Obj.SetActive(false);
					pauseObj.SetActive(false);
					missionObj.SetActive(false);
					KillgameOverObj.SetActive(false);
					FillgameOverObj.SetActive(false);
					howToPlayObj.SetActive(false);
					OptionsObj.SetActive(false);
					RecordObj.SetActive(false);
					quitObj.SetActive(false);
		}
		
		else if(GameManager.Instance.mainstate == GameManager.MainStates.GUN4 && Gun4Obj.activeSelf == false)
		{
					StoreObj.SetActive(false);
					WeaponsObj.SetActive(false);
					Weapons2Obj.SetActive(false);
					StoreClickObj.SetActive(false);
					RecordClickObj.SetActive(false);
					WeaponsClickObj.SetActive(false);
					gameHUDObj.SetActive(false);
					mainMenuObj.SetActive(false);
					Gun1Obj.SetActive(false);
					Gun2Obj.SetActive(false);
					Gun3Obj.SetActive(false);
					Gun4Obj.SetActive(true);
					pauseObj.SetActive(false);
					missionObj.SetActive(false);
					KillgameOverObj.SetActive(false);
					FillgameOverObj.SetActive(false);
					howToPlayObj.SetActive(false);
					OptionsObj.SetActive(false);
					RecordObj.SetActive(false);
					quitObj.SetActive(false);
		}
		else if(GameManager.Instance.mainstate == GameManager.MainStates.PAUSE )
		{
					// This branch has no activeSelf check, so it reapplies the panel states on
					// every frame while paused. It leaves the store, weapons and start objects
					// alone.
					gameHUDObj.SetActive(false);
					mainMenuObj.SetActive(false);
					Gun1Obj.SetActive(false);
					Gun2Obj.SetActive(false);
					Gun3Obj.SetActive(false);
					Gun4Obj.SetActive(false);
					pauseObj.SetActive(true);
					missionObj.SetActive(false);
					KillgameOverObj.SetActive(false);
					FillgameOverObj.SetActive(false);
					howToPlayObj.SetActive(false);
					OptionsObj.SetActive(false);
					RecordObj.SetActive(false);
					quitObj.SetActive(false);
		}
		else if(GameManager.Instance.mainstate == GameManager.MainStates.GAMEOVERKILL && KillgameOverObj.activeSelf == false)
		{
					// Only the HUD, pause, mission and both game-over panels are set here. The
					// other panels keep their current state.
					gameHUDObj.SetActive(false);
					pauseObj.SetActive(false);
					missionObj.SetActive(false);
					KillgameOverObj.SetActive(true);
					FillgameOverObj.SetActive(false);
		}
		else if(GameManager.Instance.mainstate == GameManager.MainStates.GAMEOVERFILL && FillgameOverObj.activeSelf == false)
		{
					// Unlike the GAMEOVERKILL branch, this branch switches the full set of panels.
					gameHUDObj.SetActive(false);
					mainMenuObj.SetActive(false);
					Gun1Obj.SetActive(false);
					Gun2Obj.SetActive(false);
					Gun3Obj.SetActive(false);
					Gun4Obj.SetActive(false);
					pauseObj.SetActive(false);
					missionObj.SetActive(false);
					KillgameOverObj.SetActive(false);
					FillgameOverObj.SetActive(true);
					howToPlayObj.SetActive(false);
					OptionsObj.SetActive(false);
					RecordObj.SetActive(false);
					quitObj.SetActive(false);
		}
		else if(GameManager.Instance.mainstate == GameManager.MainStates.MISSION && missionObj.activeSelf == false)
		{ 		Missioncoins.text = ""+ScoreManager.Instance.totalCoins;
					// The MISSION branch also copies totalCoins into Missioncoins once, on entry.
					// No handler in this class sets MISSION.
					StoreObj.SetActive(false);
					WeaponsObj.SetActive(false);
					Weapons2Obj.SetActive(false);
					gameHUDObj.SetActive(false);
					mainMenuObj.SetActive(false);
					Gun1Obj.SetActive(false);
					Gun2Obj.SetActive(false);
					Gun3Obj.SetActive(false);
					Gun4Obj.SetActive(false);
					pauseObj.SetActive(false);
					missionObj.SetActive(true);
					KillgameOverObj.SetActive(false);
					FillgameOverObj.SetActive(false);
					howToPlayObj.SetActive(false);
					OptionsObj.SetActive(false);
					RecordObj.SetActive(false);
					quitObj.SetActive(false);
					startObj.SetActive(false);
		}
		else if(GameManager.Instance.mainstate == GameManager.MainStates.HOWTOPLAY && howToPlayObj.activeSelf == false)
		{
					// The how-to-play label was already filled by OnHowToPlay before the state
					// changed.
					StoreObj.SetActive(false);
					WeaponsObj.SetActive(false);
					Weapons2Obj.SetActive(false);
					StoreClickObj.SetActive(false);
					RecordClickObj.SetActive(false);
					WeaponsClickObj.SetActive(false);
					gameHUDObj.SetActive(false);
					mainMenuObj.SetActive(false);
					Gun1Obj.SetActive(false);
					Gun2Obj.SetActive(false);
					Gun3Obj.SetActive(false);
					Gun4Obj.SetActive(false);
					pauseObj.SetActive(false);
					missionObj.SetActive(false);
					KillgameOverObj.SetActive(false);
					FillgameOverObj.SetActive(false);
					howToPlayObj.SetActive(true);
					OptionsObj.SetActive(false);
					RecordObj.SetActive(false);
					quitObj.SetActive(false);
					startObj.SetActive(false);
		}
		else if(GameManager.Instance.mainstate == GameManager.MainStates.OPTIONS && OptionsObj.activeSelf == false)
		{
					// The Tilt and Touch buttons inside this panel were set by OnOptions before
					// the state changed.
					StoreObj.SetActive(false);
					WeaponsObj.SetActive(false);
					Weapons2Obj.SetActive(false);
					StoreClickObj.SetActive(false);
					RecordClickObj.SetActive(false);
					WeaponsClickObj.SetActive(false);
					gameHUDObj.SetActive(false);
					mainMenuObj.SetActive(false);
					Gun1Obj.SetActive(false);
					Gun2Obj.SetActive(false);
					Gun3Obj.SetActive(false);
					Gun4Obj.SetActive(false);
					pauseObj.SetActive(false);
					missionObj.SetActive(false);
					KillgameOverObj.SetActive(false);
					FillgameOverObj.SetActive(false);
					howToPlayObj.SetActive(false);
					OptionsObj.SetActive(true);
					RecordObj.SetActive(false);
					quitObj.SetActive(false);
					startObj.SetActive(false);
		}
		else if(GameManager.Instance.mainstate == GameManager.MainStates.QUIT && quitObj.activeSelf == false)
		{
					// Reached from MENU by Escape. A second Escape goes back to MENU, and OnQuit
					// closes the application.
					StoreObj.SetActive(false);
					WeaponsObj.SetActive(false);
					Weapons2Obj.SetActive(false);
					StoreClickObj.SetActive(false);
					RecordClickObj.SetActive(false);
					WeaponsClickObj.SetActive(false);
					gameHUDObj.SetActive(false);
					mainMenuObj.SetActive(false);
					Gun1Obj.SetActive(false);
					Gun2Obj.SetActive(false);
					Gun3Obj.SetActive(false);
					Gun4Obj.SetActive(false);
					pauseObj.SetActive(false);
					missionObj.SetActive(false);
					KillgameOverObj.SetActive(false);
					FillgameOverObj.SetActive(false);
					howToPlayObj.SetActive(false);
					OptionsObj.SetActive(false);
					RecordObj.SetActive(false);
					quitObj.SetActive(true);
					startObj.SetActive(false);
		}
		
		
		
		
		
	}

	/// <summary>
	/// The target of every Invoke("show_add", ...) call in this class. It forwards to
	/// ads_code.instance.AdMob_Unity_Heyzap.
	/// </summary>
	void show_add(){
		ads_code.instance.AdMob_Unity_Heyzap ();
	}
	public void Privacy()
	{
		ppanel.SetActive (true);

	}
	public void PrivacyClose()
	{
		ppanel.SetActive (false);
	}
}
