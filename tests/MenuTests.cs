/*
 * Drives the menu scene through the example's click and wait commands, and a few direct calls. The
 * cases check PlayerPrefs keys, which objects are shown and the values that tweens move. Each case
 * starts from GameTest's empty prefs and freshly loaded menu. Where a case changes prefs that the
 * menu reads when it is built, it calls Example.Start again to rebuild the scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	private static string TextOf(string name)
	{
		return Find(name).GetComponent<Text>().text;
	}

	[Fact]
	public void StartSeedsKeysAndNextReopensTheVehicles()
	{
		// Range(1, 7) gives V1L to V7L; these keys and the others are expected to be created at 0
		// on first start, while V0L is expected to be 1.
		var seeded = new[] { "ASD119", "Control", "Sound", "VS", "MS", "ML", "Mission", "PlayerCoins" }
			.Concat(Enumerable.Range(1, 7).Select(i => "V" + i + "L"));
		Assert.All(seeded, key => Assert.True(PlayerPrefs.HasKey(key) && PlayerPrefs.GetInt(key) == 0, key));
		Assert.Equal(1, PlayerPrefs.GetInt("V0L"));
		Assert.True(Shown("MainMenu"));

		// With Next set to 1, a rebuilt menu is expected to open on vehicle selection and clear
		// Next. It should also restore V0L to 1 and keep the 700 coins.
		PlayerPrefs.SetInt("Next", 1);
		PlayerPrefs.SetInt("V0L", 0);
		PlayerPrefs.SetInt("PlayerCoins", 700);
		Example.Start();
		Assert.True(Shown("VehicleSelection"));
		Assert.False(Shown("MainMenu"));
		Assert.Equal(0, PlayerPrefs.GetInt("Next"));
		Assert.Equal(1, PlayerPrefs.GetInt("V0L"));
		Assert.Equal(700, PlayerPrefs.GetInt("PlayerCoins"));
	}

	[Fact]
	public void PlayOpensTheVehiclesThenDropsMenuAndBlackScreen()
	{
		// The menu load is expected to put timeScale back to 1 even if it was left at 0.
		Time.timeScale = 0;
		Example.Start();
		Assert.Equal(1, Time.timeScale);
		Run("wait 0.3");
		Assert.False(Shown("BlackScreen"));

		Run("click Play");
		Assert.True(Shown("VehicleSelection"));
		Assert.True(Shown("MainMenu"));
		Assert.True(Shown("BlackScreen"));
		// "wait 0.1" is 7 frames with the one Run adds: the main menu should be gone while the
		// black screen remains, and 10 frames later the black screen should be gone too.
		Run("wait 0.1");
		Assert.False(Shown("MainMenu"));
		Assert.True(Shown("BlackScreen"));
		Run("wait 0.15");
		Assert.False(Shown("BlackScreen"));
	}

	[Fact]
	public void DialogsOpenAndCloseAndYesQuits()
	{
		Run("click SettingsButton");
		Assert.True(Shown("Settings"));
		Run("click CloseSettings", "click ShopButton");
		Assert.False(Shown("Settings"));
		Assert.True(Shown("Shop"));
		Run("click CloseShop", "click ExitButton");
		Assert.False(Shown("Shop"));
		Assert.True(Shown("ExitDialog"));
		Run("click No");
		Assert.False(Shown("ExitDialog"));
		Assert.False(Application.quitRequested);
		Run("click ExitButton", "click Yes");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void ClickPlaysClipZeroAndPurchaseClipOneOnTheNextFrame()
	{
		PlayerPrefs.SetInt("PlayerCoins", 500);
		Run("click Play", "click Right");
		// Each button writes its click sound before its own call, so after "click Right" the click
		// is the last line.
		Assert.EndsWith("Playing click", output.ToString().TrimEnd());

		// A direct call skips the button's click sound; the buy clip is expected only once a frame
		// runs.
		Find("VehicleSelection").GetComponent<VehicalSelection>().OnclickBuy();
		Assert.DoesNotContain("Playing buy", output.ToString());
		Engine.Frame();
		Assert.Contains("Playing buy", output.ToString());
	}

	[Fact]
	public void BrowsingShowsLockPriceAndStats()
	{
		// V2L marks vehicle 2 as owned, so it shows no lock although its price, 1000, is still
		// shown.
		PlayerPrefs.SetInt("V2L", 1);
		Run("click Play", "click Right");
		Assert.False(Shown("Vehicle0"));
		Assert.True(Shown("Vehicle1"));
		Assert.True(Shown("Lock") && Shown("UnlockButton"));
		Assert.Equal("500", TextOf("Price"));
		Run("click Right");
		Assert.True(Shown("Vehicle2"));
		Assert.False(Shown("Lock") || Shown("UnlockButton"));
		Assert.Equal("1000", TextOf("Price"));
		Run("click Left");
		Assert.True(Shown("Lock"));

		var pick = Find("VehicleSelection").GetComponent<VehicalSelection>();
		Run("wait 3");
		// After 181 frames the bars should have reached vehicle 1's stats; for example, Speed
		// should be 0.4 within 0.389 to 0.416.
		Assert.InRange(pick.Speed.fillAmount, pick.SpeedArr[1] - 0.011f, pick.SpeedArr[1] + 0.016f);
		Assert.InRange(pick.Acceleration.fillAmount, pick.ACCArr[1] - 0.011f, pick.ACCArr[1] + 0.016f);
		Assert.InRange(pick.Hand.fillAmount, pick.HandArr[1] - 0.011f, pick.HandArr[1] + 0.016f);
		Assert.InRange(pick.Power.fillAmount, pick.PowerArr[1] - 0.011f, pick.PowerArr[1] + 0.016f);

		Run("click Left", "click Left");
		Assert.True(Shown("Vehicle0"));
		Assert.False(Shown("Lock"));
		Assert.Equal("0", TextOf("Price"));
		Run("wait 3");
		// Going back to vehicle 0, the speed bar should come down to 0.3 and not pass below it.
		Assert.InRange(pick.Speed.fillAmount, pick.SpeedArr[0], pick.SpeedArr[0] + 0.016f);
	}

	[Fact]
	public void BuyingTakesCoinsAtOrAboveThePriceOnly()
	{
		// 1500 coins buy vehicle 1 for 500 and vehicle 2 for exactly 1000, leaving 0. Vehicle 3 at
		// 1500 should then show Insufficient and take nothing.
		PlayerPrefs.SetInt("PlayerCoins", 1500);
		Run("click Play", "click Right", "click UnlockButton");
		Assert.Equal(1000, PlayerPrefs.GetInt("PlayerCoins"));
		Assert.Equal("1000", TextOf("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("V1L"));
		Assert.False(Shown("Lock"));

		Run("click Right", "click UnlockButton");
		Assert.Equal(0, PlayerPrefs.GetInt("PlayerCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("V2L"));

		Run("click Right", "click UnlockButton");
		Assert.True(Shown("Insufficient"));
		Assert.True(Shown("Lock"));
		Assert.Equal(0, PlayerPrefs.GetInt("PlayerCoins"));
		Assert.Equal(0, PlayerPrefs.GetInt("V3L"));
	}

	[Fact]
	public void WatchingTheVideoAddsTwoThousandCoins()
	{
		// The stub ADManager reports the video as watched at once, so 300 + 2000 = 2300.
		PlayerPrefs.SetInt("PlayerCoins", 300);
		Run("click Play", "click FreeCoins");
		Assert.True(Shown("VideoOffer"));
		Run("click Watch");
		Assert.Equal(2300, PlayerPrefs.GetInt("PlayerCoins"));
		Assert.Equal("2300", TextOf("Coins"));
	}

	[Fact]
	public void NextAndBackMoveBetweenScreens()
	{
		// "wait 0.2" lets the Play transition finish before the next click.
		Run("click Play", "wait 0.2", "click VehicleBack");
		Assert.True(Shown("MainMenu"));
		Assert.False(Shown("VehicleSelection"));

		Run("click Play", "wait 0.2", "click Right", "click VehicleNext");
		// One Right picks vehicle index 1, which VS is expected to hold.
		Assert.Equal(1, PlayerPrefs.GetInt("VS"));
		Assert.True(Shown("LevelSelection"));
		Assert.False(Shown("VehicleSelection"));
		Run("click LevelBack");
		Assert.True(Shown("VehicleSelection"));
		Run("click VehicleNext", "click LevelHome");
		Assert.True(Shown("MainMenu"));
		Assert.False(Shown("LevelSelection"));
	}

	[Fact]
	public void MissionPickerLocksAboveTheUnlockedMissionAndPages()
	{
		// Mission 3 unlocked: buttons 0 to 3 should be enabled with their Lock child (child 1)
		// hidden, and buttons 4 to 19 disabled with it shown.
		PlayerPrefs.SetInt("Mission", 3);
		Run("click Play", "click VehicleNext", "wait 0.2");
		var buttons = Find("LevelSelection").GetComponent<LevelSelection>().Buttons;
		for (int i = 0; i < 20; i++)
		{
			Assert.Equal(i <= 3, buttons[i].GetComponent<Button>().enabled);
			Assert.Equal(i > 3, buttons[i].transform.GetChild(1).gameObject.activeSelf);
		}

		Run("click PageRight", "wait 0.3");
		Assert.False(Shown("Panel1"));
		Assert.True(Shown("Panel2"));
		// After paging, the buttons on the page shown should be at scale 1 and those on the other
		// page at 0.
		Assert.All(buttons, b => Assert.Equal(b.transform.parent.gameObject.name == "Panel2" ? 1 : 0, b.transform.localScale.x));
		Run("click PageLeft", "wait 0.3");
		Assert.True(Shown("Panel1"));
		Assert.False(Shown("Panel2"));
		Assert.All(buttons, b => Assert.Equal(b.transform.parent.gameObject.name == "Panel1" ? 1 : 0, b.transform.localScale.x));
	}

	[Fact]
	public void PlayingAMissionSavesItAndLoadsItsScene()
	{
		Run("click Play", "click VehicleNext", "click Mission0");
		Assert.Equal(0, PlayerPrefs.GetInt("MS"));
		Assert.Equal(1, Engine.Scene);
		Assert.True(Shown("Player"));
		Assert.Contains("Ad: interstitial shown", output.ToString());

		PlayerPrefs.SetInt("Mission", 19);
		Example.Start();
		// Mission16 sits on Panel2 because its index is at least 10; this pick is expected to save
		// MS 16 but return to the main menu, with scene 0 kept.
		Run("click Play", "click VehicleNext", "wait 0.2", "click PageRight", "click Mission16");
		Assert.Equal(16, PlayerPrefs.GetInt("MS"));
		Assert.Equal(0, Engine.Scene);
		Assert.True(Shown("MainMenu"));
		Assert.False(Shown("LevelSelection"));
	}

	[Fact]
	public void SettingsSetControlAndSound()
	{
		Run("click SettingsButton", "click Steering");
		Assert.True(Shown("SteeringTick"));
		Assert.False(Shown("TouchTick") || Shown("TiltTick"));
		// Control is expected as 0 for Touch (TouchScreen), 1 for Steering (SteeringWheel) and 2
		// for Tilt (Gyro).
		Assert.Equal(1, PlayerPrefs.GetInt("Control"));
		Assert.Equal(RCC_Settings.MobileController.SteeringWheel, RCC_Settings.Instance.mobileController);
		Run("click Tilt");
		Assert.True(Shown("TiltTick"));
		Assert.Equal(2, PlayerPrefs.GetInt("Control"));
		Assert.Equal(RCC_Settings.MobileController.Gyro, RCC_Settings.Instance.mobileController);
		Run("click Touch");
		Assert.True(Shown("TouchTick"));
		Assert.Equal(0, PlayerPrefs.GetInt("Control"));
		Assert.Equal(RCC_Settings.MobileController.TouchScreen, RCC_Settings.Instance.mobileController);

		// SoundOff should set the volume to 0 and store Sound 1; SoundOn reverses both.
		Run("click SoundOff");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.True(Shown("SoundOn"));
		Run("click SoundOn");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
	}

	[Fact]
	public void StoredSettingsApplyWhenThePanelFirstOpens()
	{
		RCC_Settings.Instance.mobileController = RCC_Settings.MobileController.TouchScreen;
		PlayerPrefs.SetInt("Control", 2);
		PlayerPrefs.SetInt("Sound", 1);
		Example.Start();
		// Settings starts hidden, so its component wakes only on this click; the stored Control 2
		// and Sound 1 are expected to apply then.
		Run("click SettingsButton");
		Assert.True(Shown("TiltTick"));
		Assert.False(Shown("TouchTick"));
		Assert.Equal(RCC_Settings.MobileController.Gyro, RCC_Settings.Instance.mobileController);
		Assert.Equal(0, AudioListener.volume);
	}
}
