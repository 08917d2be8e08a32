/*
 * Checks the main menu end to end: each test writes a saved game, builds a scene, drives it with
 * taps and named steps, then asserts on the menu that Showing reports, on component state, on
 * stored preferences and on the lines collected in Printed. Start leaves the launch ad up, while
 * StartAtMain adds the Unlocked line and closes the ad. Tap returns whether the button took the
 * tap. After a Tap the main menu is still reported until Settle lets its hide finish.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MainMenuTests : SceneTest
{
	[Fact]
	public void StartUpHidesExpiredPromosAndOpensCollectablesWhileNothingIsUnlocked()
	{
		// With no saved game nothing is unlocked, so the menu opens on Collectables and the launch
		// interstitial is dropped rather than shown.
		Scene scene = Start();
		MenuMain main = scene.MainMenu;

		Assert.Equal(1, PlayerPrefs.GetInt("menu_AppPreviouslyLaunched"));
		Assert.False(main.CupidButtonParentObject.activeSelf);
		Assert.False(main.EasterButtonParentObject.activeSelf);
		Assert.False(main.FootballerButtonParentObject.activeSelf);
		Assert.False(main.DebugButton.gameObject.activeSelf);
		Assert.Equal("Collectables", Showing(scene));
		// With nothing unlocked the collectable sits at y -180; with a collectable unlocked it
		// sits at zero.
		Assert.Equal(new Vector3(0.0f, -180.0f, 0.0f), main.collectable.localPosition);
		Assert.Contains("Ads: interstitial dropped", Printed.ToString());
		Assert.DoesNotContain("Ads: interstitial shown", Printed.ToString());
		Assert.Contains("Ads: manager created", Printed.ToString());
		Assert.Contains("Offer wall: no uncollected rewards", Printed.ToString());
	}

	[Theory]
	[InlineData(RuntimePlatform.LinuxPlayer, "PRESS SCREEN TO PLAY!", true)]
	[InlineData(RuntimePlatform.IPhonePlayer, "TAP SCREEN TO PLAY!", false)]
	public void PlatformSetsTheTapLabelAndWhetherBackAsksToQuit(RuntimePlatform platform, string tapLabel, bool asks)
	{
		// The platform is set before StartAtMain so that the scene is built under it.
		Application.platform = platform;
		Scene scene = StartAtMain();
		scene.Step("back");

		Assert.Equal(tapLabel, scene.MainMenu.TapToPlayLabel.text);
		// Linux asks before quitting on back; iPhone does not.
		Assert.Equal(asks, AVMsgBox.IsShowingDialog());
		AVMsgBox.Answer(AVMsgBoxResponse.NO);
	}

	[Fact]
	public void ScreenTapStartsTheRunAfterTheHide()
	{
		Scene scene = StartAtMain();
		scene.Tap("ScreenButton");
		// The tap alone only starts the hide, so the main menu is still reported here.
		Assert.Equal("Main Menu", Showing(scene));
		scene.Settle();

		Assert.Contains("Flurry: PlayGame {Location: Main Menu}", Printed.ToString());
		Assert.Contains("Audio: play MenuBongoTry", Printed.ToString());
		// EndsWith makes the level load the last line printed, after the analytics and audio
		// lines.
		Assert.EndsWith("Application: load level Game" + Environment.NewLine, Printed.ToString());
		// An empty string means no menu is showing once the game level loads.
		Assert.Equal("", Showing(scene));
	}

	[Theory]
	[InlineData("StoreButton", "Store")]
	[InlineData("OptionsButton", "Options")]
	[InlineData("MoreCoinsButton", "Costumes")]
	[InlineData("MissionsButton", "Missions")]
	[InlineData("DailyTaskButton", "Daily Tasks")]
	public void EachButtonOpensItsScreenAfterTheHide(string button, string screen)
	{
		Scene scene = StartAtMain();
		scene.Tap(button);
		Assert.Equal("Main Menu", Showing(scene));
		scene.Settle();

		Assert.Equal(screen, Showing(scene));
		Assert.Contains("Flurry: MainMenuNav", Printed.ToString());
		Assert.Contains("Audio: play MenuForward", Printed.ToString());
	}

	[Fact]
	public void SecondTapWhileMovingIsIgnored()
	{
		Scene scene = StartAtMain();
		// The second tap arrives while the Store hide is still moving, so it is dropped: Store
		// opens and nothing mentioning Options is printed.
		scene.Tap("StoreButton");
		scene.Tap("OptionsButton");
		scene.Settle();

		Assert.Equal("Store", Showing(scene));
		Assert.DoesNotContain("Options", Printed.ToString());
	}

	[Fact]
	public void LogoPlaysTheWobbleFromItsStart()
	{
		Scene scene = StartAtMain();
		// The scale is set to 2 first so the printed tween proves the wobble restarts from (1, 1,
		// 1), not from the current scale.
		scene.MainMenu.wobbleTween.transform.localScale = new Vector3(2.0f, 2.0f, 2.0f);
		scene.Step("LogoButtonHandler");

		Assert.True(scene.MainMenu.wobbleTween.enabled);
		Assert.Contains("scales from (1, 1, 1) to (1.2, 1.2, 1)", Printed.ToString());
	}

	[Fact]
	public void ButtonsTakeNoTapsWhileTheAdIsUp()
	{
		// Start(Unlocked) keeps the launch ad up, and Tap returns false until the close-ad step.
		Scene scene = Start(Unlocked);
		Assert.Contains("Ads: interstitial shown", Printed.ToString());
		Assert.False(scene.Tap("StoreButton"));

		scene.Step("close-ad");
		Assert.True(scene.Tap("StoreButton"));
	}

	[Theory]
	[InlineData(false, false, 1)]
	[InlineData(false, true, 2)]
	[InlineData(true, true, 1)]
	public void InterstitialIsAskedForAfterARunButNeverInTheTutorial(bool tutorial, bool afterRun, int asked)
	{
		// The launch accounts for one ask. Returning from Store after a run adds a second ask
		// unless the tutorial is on, giving the counts 1, 2 and 1.
		Scene scene = StartAtMain();
		scene.Step("StoreButton");
		GameData.IsInTutorial = tutorial;
		GameData.HasJustBeenInRun = afterRun;
		scene.Step("back");

		Assert.Equal(asked, TimesPrinted("Ads: interstitial asked for"));
	}

	[Fact]
	public void ShowFollowsPlayerDataAndReportsAchievements()
	{
		// Each saved-game line is key=value: the mission tag turns on MissionAlert, and each
		// listed achievement is reported at 100%.
		Scene scene = StartAtMain("ShowingNewMissionTag=1", "CompletedAchievements=first_run,coins");
		MenuMain main = scene.MainMenu;

		Assert.True(main.MissionAlert.gameObject.activeSelf);
		Assert.False(main.DailyTaskAlert.gameObject.activeSelf);
		Assert.False(main.StoreAlert.gameObject.activeSelf);
		Assert.False(main.Xmas12DaysButtonHandler.gameObject.activeSelf);
		// In a normal build PlayButton is hidden and play starts from ScreenButton.
		Assert.False(main.PlayButton.gameObject.activeSelf);
		Assert.Equal(Vector3.zero, main.collectable.localPosition);
		Assert.Contains("Social: report first_run at 100%", Printed.ToString());
		Assert.Contains("Social: report coins at 100%", Printed.ToString());
	}

	[Fact]
	public void WebPortalBuildPlaysFromPlayButton()
	{
		// The web portal flag is set before the build; it hides ScreenButton and its label, and
		// play starts from PlayButton instead.
		GameConstants.CompileForPridaraWebPortal = true;
		Scene scene = StartAtMain();

		Assert.False(scene.MainMenu.ScreenButton.gameObject.activeSelf);
		Assert.False(scene.MainMenu.TapToPlayLabel.gameObject.activeSelf);
		scene.Step("PlayButton");
		Assert.Contains("Application: load level Game", Printed.ToString());
	}

	[Theory]
	[InlineData("1.5.0", "What's New")]
	[InlineData("1.4.3", "What's New")]
	[InlineData("1.3.9", "Main Menu")]
	[InlineData("1.4.2", "Main Menu")]
	public void WhatsNewOpensOnShowWhenTheServerIsNewer(string server, string shows)
	{
		// Back from Collectables shows the main menu, whose show compares this server version. The
		// cases put the cut between 1.4.2 and 1.4.3.
		WhatsNewVersion = server;
		Scene scene = Start();
		scene.Step("back");

		Assert.Equal(shows, Showing(scene));
	}

	[Fact]
	public void WhatsNewOpensOnResumeOnceASession()
	{
		WhatsNewVersion = "1.5.0";
		Scene scene = StartAtMain();
		Assert.Equal("Main Menu", Showing(scene));

		// The first resume opens What's New. After it is closed, a second resume in the same
		// session leaves the main menu up.
		scene.Step("pause");
		scene.Step("resume");
		Assert.Equal("What's New", Showing(scene));
		scene.Step("back");
		scene.Step("pause");
		scene.Step("resume");
		Assert.Equal("Main Menu", Showing(scene));
	}

	[Fact]
	public void BackKeyAsksToQuitOnceAndYesQuits()
	{
		Scene scene = StartAtMain("Coins=7");
		// Two back presses bring up only one dialog, and while it is up the saved-game file still
		// holds Coins=7.
		scene.Step("back");
		scene.Step("back");
		Assert.Equal(1, TimesPrinted("Dialog: Are You Sure?"));
		Assert.Contains("Coins=7", System.IO.File.ReadAllText(PlayerPrefs.FilePath));

		scene.Step("no");
		Assert.Equal("Main Menu", Showing(scene));
		scene.Step("back");
		scene.Step("yes");
		Assert.EndsWith("Application: quit" + Environment.NewLine, Printed.ToString());
	}

	[Fact]
	public void VisitTimeReadsTheLastStoredTimeAndStoresNow()
	{
		DateTime lastVisit = new DateTime(2026, 1, 2, 3, 4, 5);
		Scene scene = StartAtMain("remiTffotuCofnIretsaE=" + lastVisit);
		// The visit stamp is private, so it is read by reflection.
		FieldInfo stamp = typeof(MenuMain).GetField("m_CurrentTimeStamp", BindingFlags.Instance | BindingFlags.NonPublic);

		// The stamp holds the stored time, and the stored value is then replaced by a later one.
		// LoadData on a key never stored yields DateTime.MinValue.
		Assert.Equal(lastVisit, stamp.GetValue(scene.MainMenu));
		Assert.True(DateTime.Parse(PlayerPrefs.GetString("remiTffotuCofnIretsaE")) > lastVisit);
		scene.MainMenu.LoadData("NeverStored");
		Assert.Equal(DateTime.MinValue, stamp.GetValue(scene.MainMenu));
	}

	[Fact]
	public void VisitTimeSavedUnderAnotherLocaleCountsAsNoneAndIsReplaced()
	{
		// A value whose first field is 13 cannot be read month-first, so it counts as no visit.
		// The menu still shows and the value is overwritten.
		Scene scene = StartAtMain("remiTffotuCofnIretsaE=13/12/2026 12:36:19");
		scene.Step("StoreButton");
		scene.Step("back");

		Assert.Equal("Main Menu", Showing(scene));
		Assert.NotEqual("13/12/2026 12:36:19", PlayerPrefs.GetString("remiTffotuCofnIretsaE"));
	}

	[Fact]
	public void DebugButtonGrantsCurrencyAndSelectsTheLastCharacter()
	{
		// DebugBuild must be set before Start, which passes it to Scene.Build.
		DebugBuild = true;
		Scene scene = StartAtMain("Gems=1");
		scene.Step("DebugButton");

		// Gems goes from 1 to 101, so the debug button adds 100. Coins are set to 250000, Cupid is
		// unlocked and Footballer is selected.
		Assert.Equal(101, PlayerData.Gems);
		Assert.Equal(250000, GameData.CoinsToSpend);
		Assert.Equal("250000", scene.Manager.CoinLabel.text);
		Assert.False(scene.Manager.GetCostumeMenu().Characters.IsCharacterLocked("Cupid"));
		Assert.Equal("Footballer", PlayerPrefs.GetString("SelectedCharacter"));
	}

	[Theory]
	[InlineData(4, "3")]
	[InlineData(7, "")]
	public void PromoLabelsShowTheDaysLeftUntilSevenAreDone(int days, string left)
	{
		// Four completed days leave "3", that is 7 - 4. Seven leave an empty label.
		Scene scene = StartAtMain("CupidDaysCompleted=" + days, "EasterDaysCompleted=" + days, "FootballDaysCompleted=" + days);

		Assert.Equal(left, scene.MainMenu.CupidDaysRemainingLabel.text);
		Assert.Equal(left, scene.MainMenu.EasterDaysRemainingLabel.text);
		Assert.Equal(left, scene.MainMenu.FootballerDaysRemainingLabel.text);
	}
}
