/*
 * Drives Host one typed line at a time and checks the resulting GUIManager panels and texts, saved
 * prefs and printed output. Each test starts from empty prefs with no PlayerPrefs.txt and a chosen
 * coin total, loads the menu scene and runs one empty frame before its own lines. Console output
 * is redirected into the test's writer, so Count can tally what the scripts printed. Prefs, Time,
 * Input and the instance fields are static, so the assembly turns off parallel test runs.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	/// <summary>
	/// xUnit builds a new test object per test, so each test has its own writer; a Theory that
	/// calls Start twice keeps adding to the same one.
	/// </summary>
	private StringWriter output = new StringWriter();

	private Host Start(int coins, params string[] lines)
	{
		PlayerPrefs.DeleteAll();
		// DeleteAll empties only the in-memory prefs. An earlier test's saved file is removed as
		// well, because some tests check the file's contents or whether it exists.
		File.Delete("PlayerPrefs.txt");
		// Set before LoadLevel so that ScoreManager.Awake reads it into totalCoins.
		PlayerPrefs.SetInt("Totalcoins", coins);
		// A quit in an earlier test would otherwise leave this static flag set.
		Application.quitRequested = false;
		Console.SetOut(output);
		Host host = new Host();
		host.LoadLevel("main menui");
		host.Frame("");
		return Play(host, lines);
	}

	private Host Play(Host host, params string[] lines)
	{
		foreach(string line in lines)
		{
			host.Frame(line);
		}
		return host;
	}

	private Host StartMission(int gun)
	{
		Host host = Start(0);
		// Saved after the menu scene loads, and read only when myScene's GunHanddle runs Awake.
		// OnStartMission asks for myScene, which Host loads at the end of that frame, so
		// StartLevel is clicked in the new scene.
		PlayerPrefs.SetInt("CurrentGun", gun);
		return Play(host, "OnStartMission", "StartLevel");
	}

	private int Count(string printed)
	{
		// Splitting on the text gives one more piece than there are matches; for example, two
		// matches give three pieces.
		return output.ToString().Split(printed).Length - 1;
	}

	[Fact]
	public void MainMenuAtStartShowsSavedCoins()
	{
		Host host = Start(1200);
		Assert.True(host.gui.mainMenuObj.activeSelf);
		Assert.Equal("1200", host.gui.MainMenuCoins.text);
	}

	[Fact]
	public void HowToPlayShowsItsPanelAndCoins()
	{
		Host host = Start(300, "OnHowToPlay");
		Assert.True(host.gui.howToPlayObj.activeSelf);
		Assert.False(host.gui.mainMenuObj.activeSelf);
		Assert.Equal("300", host.gui.howtoplaycoins.text);
	}

	[Fact]
	public void OptionsShowTheSavedControls()
	{
		Host host = Start(0, "OnOptions");
		Assert.True(host.gui.OptionsObj.activeSelf);
		Assert.True(host.gui.TouchButton.activeSelf);
		Assert.False(host.gui.TiltButton.activeSelf);
		// Prefs set directly show on the next OnOptions; with no Controls saved, the touch button
		// is the one shown.
		PlayerPrefs.SetInt("Controls", 0);
		Play(host, "OnOptions");
		Assert.True(host.gui.TiltButton.activeSelf);
		Assert.False(host.gui.TouchButton.activeSelf);
	}

	[Fact]
	public void TiltIsSavedAtOnceAndTouchAtTheNextSaveOrQuit()
	{
		Host host = Start(0, "OnTilt");
		// OnTilt writes the file at once. OnTOuch changes only the in-memory value, which reaches
		// the file when OnQuit saves.
		Assert.Contains("Controls=0", File.ReadAllLines("PlayerPrefs.txt"));
		Play(host, "OnTOuch");
		Assert.True(host.gui.TouchButton.activeSelf);
		Assert.Contains("Controls=0", File.ReadAllLines("PlayerPrefs.txt"));
		Play(host, "OnQuit");
		Assert.Contains("Controls=1", File.ReadAllLines("PlayerPrefs.txt"));
	}

	[Fact]
	public void RecordsShowBestKillsAndCoins()
	{
		Host host = Start(40, "OnRecords");
		Assert.Equal("0", host.gui.KillOnRecord.text);
		// Changed without any click, so the new best shows only after OnRecords runs again.
		PlayerPrefs.SetInt("bestkills", 9);
		Play(host, "OnRecords");
		Assert.True(host.gui.RecordObj.activeSelf);
		Assert.Equal("9", host.gui.KillOnRecord.text);
		Assert.Equal("40", host.gui.CoinOnRecord.text);
	}

	[Fact]
	public void StoreOpensOverTheMenu()
	{
		Host host = Start(0, "OnStore");
		Assert.True(host.gui.StoreObj.activeSelf);
		Assert.True(host.gui.mainMenuObj.activeSelf);
	}

	[Fact]
	public void WeaponsPagesHideTheLocksOfAnOwnedGun()
	{
		Host host = Start(0, "onWeaponsScreen");
		Assert.True(host.gui.WeaponsObj.activeSelf);
		// Ownership of Delta comes from prefs and the locks are turned on by hand, so onNext must
		// hide just the owned gun's buy button and lock while Modern's stays.
		PlayerPrefs.SetInt("DeltaLock", 1);
		host.gui.buyDelta.SetActive(true);
		host.gui.D414G2Lock.SetActive(true);
		host.gui.buyModern.SetActive(true);
		Play(host, "onNext");
		Assert.True(host.gui.Weapons2Obj.activeSelf);
		Assert.False(host.gui.WeaponsObj.activeSelf);
		Assert.False(host.gui.buyDelta.activeSelf);
		Assert.False(host.gui.D414G2Lock.activeSelf);
		Assert.True(host.gui.buyModern.activeSelf);
	}

	[Fact]
	public void GunScreensShowTheCoinTotal()
	{
		Host host = Start(1200, "OnPlay");
		Assert.True(host.gui.Gun1Obj.activeSelf);
		Assert.Equal("1200", host.gui.huntingcoins.text);
		Play(host, "OnVictor");
		Assert.True(host.gui.Gun4Obj.activeSelf);
		Assert.False(host.gui.Gun1Obj.activeSelf);
		Assert.Equal("1200", host.gui.Victorcoins.text);
	}

	[Theory]
	[InlineData("BuyModern", 1000, "ModernLock")]
	[InlineData("BuyDelta", 5000, "DeltaLock")]
	[InlineData("BuyVictor", 15000, "VictorLock")]
	public void BuyingAGunTakesItsPriceOrFailsWithNothingChanged(string buy, int price, string owned)
	{
		// One coin short: the panel named after the method minus "Buy", plus "Fail", must show,
		// and nothing changes. For example, BuyDelta gives "Delta" and so DeltaFail. With exactly
		// the price, the Success panel shows and the total drops to 0.
		Host host = Start(price - 1, buy);
		Assert.True(((GameObject)typeof(GUIManager).GetField(buy.Substring(3) + "Fail").GetValue(host.gui)).activeSelf);
		Assert.Equal(price - 1, ScoreManager.Instance.totalCoins);
		Assert.Equal(0, PlayerPrefs.GetInt(owned));
		host = Start(price, buy);
		Assert.True(((GameObject)typeof(GUIManager).GetField(buy.Substring(3) + "Success").GetValue(host.gui)).activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("Totalcoins"));
		Assert.Equal(1, PlayerPrefs.GetInt(owned));
		Assert.Equal("0", host.gui.MainMenuCoins.text);
	}

	[Fact]
	public void EquippingAnOwnedGunSavesItAndGoesBackToTheMenu()
	{
		// Buying with exactly 1000 coins, then equipping, saves index 1; EquipGun1 later saves 0.
		Host host = Start(1000, "BuyModern", "OnModern", "EquipGun2");
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentGun"));
		Assert.True(host.gui.mainMenuObj.activeSelf);
		Assert.False(host.gui.Gun2Obj.activeSelf);
		Play(host, "OnPlay", "EquipGun1");
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentGun"));
	}

	[Fact]
	public void EquippingAGunNotOwnedShowsItsMessageFor1Point3Seconds()
	{
		Host host = Start(0, "OnVictor", "EquipGun4");
		Assert.True(host.gui.notpurchasedVictor.activeSelf);
		Assert.True(host.gui.Gun4Obj.activeSelf);
		// A default of -1 shows CurrentGun was never saved, which GetInt without a default would
		// hide behind 0.
		Assert.Equal(-1, PlayerPrefs.GetInt("CurrentGun", -1));
		// The message timer is set during the EquipGun4 frame at time t and is due at t+1.3.
		// Frames end at t+0.5, t+1.0 and t+1.5, so the message is still up after this frame and
		// gone after the next.
		Play(host, "");
		Assert.True(host.gui.notpurchasedVictor.activeSelf);
		host.Frame("");
		Assert.False(host.gui.notpurchasedVictor.activeSelf);
	}

	[Theory]
	[InlineData("OnStore")]
	[InlineData("OnDelta")]
	[InlineData("OnHowToPlay")]
	[InlineData("OnOptions")]
	public void EscapeGoesBackToTheMenu(string screen)
	{
		Host host = Start(0, screen, "Escape");
		Assert.Equal(GameManager.MainStates.MENU, GameManager.Instance.mainstate);
		Assert.True(host.gui.mainMenuObj.activeSelf);
		// OnDelta's screen is Gun3Obj, so any of these four panels still showing fails the test.
		Assert.False(host.gui.StoreObj.activeSelf || host.gui.Gun3Obj.activeSelf || host.gui.howToPlayObj.activeSelf || host.gui.OptionsObj.activeSelf);
		Play(host, screen, "BackTOMenu");
		Assert.True(host.gui.mainMenuObj.activeSelf);
		Assert.False(host.gui.StoreObj.activeSelf || host.gui.Gun3Obj.activeSelf || host.gui.howToPlayObj.activeSelf || host.gui.OptionsObj.activeSelf);
	}

	[Fact]
	public void EscapeOnTheMenuOpensQuitAndAgainGoesBack()
	{
		// On the menu, Escape opens the quit panel, and a second Escape closes it again.
		Host host = Start(0, "Escape");
		Assert.True(host.gui.quitObj.activeSelf);
		Assert.False(host.gui.mainMenuObj.activeSelf);
		host.Frame("Escape");
		Assert.True(host.gui.mainMenuObj.activeSelf);
		Assert.False(host.gui.quitObj.activeSelf);
	}

	[Fact]
	public void QuitWritesThePrefsAndEndsTheProgram()
	{
		Host host = Start(700);
		// Nothing reaches disk before quitting, since SetInt changes only memory.
		Assert.False(File.Exists("PlayerPrefs.txt"));
		host.Frame("OnQuit");
		Assert.True(Application.quitRequested);
		Assert.Contains("Totalcoins=700", File.ReadAllLines("PlayerPrefs.txt"));
	}

	[Fact]
	public void StartingAMissionShowsTheMissionPanelThenTheHUD()
	{
		Host host = Start(250, "OnStartMission");
		// The load is printed during the OnStartMission frame. The mission panel is checked after
		// one more frame has run Update in myScene.
		Assert.Equal(1, Count("load scene: myScene"));
		host.Frame("");
		Assert.True(host.gui.missionObj.activeSelf);
		Assert.Equal("250", host.gui.Missioncoins.text);
		host.Frame("StartLevel");
		Assert.True(host.gui.gameHUDObj.activeSelf);
		Assert.False(host.gui.missionObj.activeSelf);
	}

	[Fact]
	public void HUDShowsKillsCoinsAndTheEquippedGun()
	{
		Host host = StartMission(1);
		// Gun 1 starts with 7 rounds and 3 magazines, so one shot leaves 6 and 3.
		Play(host, "currentKills=4", "onShoot");
		Assert.Equal("4", host.gui.Kills.text);
		Assert.Equal("0", host.gui.Ingamecoins.text);
		Assert.Equal("6", host.gui.inGamebullets.text);
		Assert.Equal("3", host.gui.inGameMagazine.text);
	}

	[Fact]
	public void AnEmptyClipIsRefilledFromAMagazineAndNoRoundsFireNothing()
	{
		Host host = StartMission(0);
		Gun gun = GunHanddle.instance.CurrentGun;
		// Gun 0 has Clip 5, Magazine 2. Four shots leave 1; the fifth empties the clip and refills
		// it to 5, leaving Magazine 1. Of the next twelve, five refill again (Magazine 0), five
		// empty the clip for good, and two find Clip 0 and do nothing.
		Play(host, "onShoot", "onShoot", "onShoot", "onShoot");
		Assert.Equal(1, gun.Clip);
		host.Frame("onShoot");
		Assert.Equal(5, gun.Clip);
		Assert.Equal(1, gun.Magazine);
		for(int i = 0; i < 12; i++)
		{
			host.Frame("onShoot");
		}
		Assert.Equal(0, gun.Clip);
		Assert.Equal(0, gun.Magazine);
		Assert.Equal("0", host.gui.inGamebullets.text);
	}

	[Fact]
	public void PauseShowsThePanelAndResumeTheHUD()
	{
		Host host = StartMission(2);
		// Gun 2 starts with 10 rounds and 3 magazines, so one shot gives the 9 and 3 shown on
		// pause.
		Play(host, "onShoot", "currentKills=2", "OnPause");
		Assert.True(host.gui.pauseObj.activeSelf);
		Assert.False(host.gui.gameHUDObj.activeSelf);
		Assert.Equal("2", host.gui.inPauseKills.text);
		Assert.Equal("9", host.gui.inPauseBullets.text);
		Assert.Equal("3", host.gui.inPauseMaganize.text);
		Assert.Equal("0", host.gui.Pausecoins.text);
		host.Frame("OnResume");
		Assert.True(host.gui.gameHUDObj.activeSelf);
		Assert.False(host.gui.pauseObj.activeSelf);
		// During play, Escape pauses rather than going back.
		host.Frame("Escape");
		Assert.True(host.gui.pauseObj.activeSelf);
		Assert.Equal(GameManager.MainStates.PAUSE, GameManager.Instance.mainstate);
	}

	[Fact]
	public void RestartReloadsTheGameAndLeavingSavesCoins()
	{
		Host host = StartMission(0);
		// OnRestart reloads myScene, so its load is printed a second time. The new ScoreManager
		// reads coins from prefs (0 here), so totalCoins is set again before leaving saves it.
		Play(host, "totalCoins=90", "OnRestart");
		Assert.Equal(2, Count("load scene: myScene"));
		Assert.Equal(GameManager.MainStates.MISSION, GameManager.Instance.mainstate);
		Play(host, "totalCoins=90", "OnQuitInGame", "");
		Assert.Equal(90, PlayerPrefs.GetInt("Totalcoins"));
		Assert.Equal(GameManager.MainStates.MENU, GameManager.Instance.mainstate);
		Assert.Equal("90", host.gui.MainMenuCoins.text);
	}

	[Theory]
	[InlineData(1, "FillgameOverObj", "zombieinvated")]
	[InlineData(2, "KillgameOverObj", "killallies")]
	public void GameOverShowsTheFillOrKillPanelAndEscapeLeaves(int what, string panel, string texts)
	{
		Host host = StartMission(3);
		// Gun 3 starts with 12 rounds and 4 magazines, so after one shot the game-over texts read
		// 11 and 4. what=1 picks the Fill panel and what=2 the Kill panel, each with its own
		// text-name suffix.
		Play(host, "totalCoins=60", "currentKills=5", "onShoot", "what=" + what, "GameOver");
		Assert.True(((GameObject)typeof(GUIManager).GetField(panel).GetValue(host.gui)).activeSelf);
		Assert.False(host.gui.gameHUDObj.activeSelf);
		Assert.Equal("60", ((UnityEngine.UI.Text)typeof(GUIManager).GetField("GameOvercoins" + texts).GetValue(host.gui)).text);
		Assert.Equal("5", ((UnityEngine.UI.Text)typeof(GUIManager).GetField("GameOverKills" + texts).GetValue(host.gui)).text);
		Assert.Equal("11", ((UnityEngine.UI.Text)typeof(GUIManager).GetField("GameOverClips" + texts).GetValue(host.gui)).text);
		Assert.Equal("4", ((UnityEngine.UI.Text)typeof(GUIManager).GetField("GameOverMagazine" + texts).GetValue(host.gui)).text);
		Assert.Equal(60, PlayerPrefs.GetInt("Totalcoins"));
		Play(host, "Escape", "");
		Assert.True(host.gui.mainMenuObj.activeSelf);
		Assert.Equal("60", host.gui.MainMenuCoins.text);
	}

	[Fact]
	public void BestKillsAreKeptOnlyWhenBeaten()
	{
		Host host = StartMission(0);
		Play(host, "currentKills=5", "what=2", "GameOver");
		Assert.Equal(5, PlayerPrefs.GetInt("bestkills"));
		// After a restart, 3 kills leave the saved best at 5, while the game-over text still shows
		// 3.
		Play(host, "OnRestart", "", "StartLevel", "currentKills=3", "what=1", "GameOver");
		Assert.Equal(5, PlayerPrefs.GetInt("bestkills"));
		Assert.Equal("3", host.gui.GameOverKillszombieinvated.text);
	}

	[Fact]
	public void AnAdIsAskedForOnce0Point3SecondsAfterAScreen()
	{
		Host host = Start(0);
		// Called outside any frame, so the ad timer is only set. The next frame's end fires it,
		// and later frames do not repeat it.
		host.gui.OnOptions();
		Assert.Equal(0, Count("ad: interstitial asked for"));
		Play(host, "");
		Assert.Equal(1, Count("ad: interstitial asked for"));
		Play(host, "", "", "");
		Assert.Equal(1, Count("ad: interstitial asked for"));
	}

	[Fact]
	public void MoreAppsOpensTheAddressAndShareGivesTitleAndAddress()
	{
		// Both buttons only print here, so the check counts the printed lines.
		Start(0, "MoreApps", "share");
		Assert.Equal(1, Count("open URL: https://play.google.com/store/apps/developer?id=MileVio"));
		Assert.Equal(1, Count("share: City Sniper: Zombie Invasion https://play.google.com/store/apps/details?id=com.milevio.city.sniper.zombie"));
	}

	[Fact]
	public void PrivacyShowsAndHidesItsPanel()
	{
		Host host = Start(0, "Privacy");
		Assert.True(host.gui.ppanel.activeSelf);
		host.Frame("PrivacyClose");
		Assert.False(host.gui.ppanel.activeSelf);
	}
}
