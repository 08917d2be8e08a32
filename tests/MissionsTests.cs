/*
 * Checks the missions screen, reached by StartAtMissions, which runs StartAtMain and then steps
 * MissionsButton. Tests cover the totals shown on entry, the Play, Achievements and back routes,
 * and that input is dropped while the tabs hide.
 */
using UnityEngine;
using Xunit;

public class MissionsTests : SceneTest
{
	Scene StartAtMissions(params string[] savedGame)
	{
		Scene scene = StartAtMain(savedGame);
		scene.Step("MissionsButton");
		return scene;
	}

	[Fact]
	public void ShowSumsAchievementsAndMissionsAndClearsTheBadge()
	{
		// Twelve achievements plus mission index 5 give the x17 total multiplier.
		Scene scene = StartAtMissions("CompletedAchievements=a,b,c,d,e,f,g,h,i,j,k,l", "CurrentMissionIndex=5", "ShowingNewMissionTag=1");

		Assert.Equal("12", scene.Missions.AchievementsLabel.text);
		Assert.Equal("5", scene.Missions.MissionLabel.text);
		Assert.Equal("x17", scene.Missions.TotalMultiplierLabel.text);
		Assert.Equal(Vector3.zero, scene.Missions.ButtonParentObject.transform.localPosition);
		// Leaving the screen clears the badge that ShowingNewMissionTag turned on.
		scene.Step("BackButton");
		Assert.False(scene.MainMenu.MissionAlert.gameObject.activeSelf);
	}

	[Fact]
	public void PlayStartsTheRunOnceButtonsAndTabsHaveMoved()
	{
		Scene scene = StartAtMissions();
		scene.Tap("PlayButton");
		// Halfway through the tween time the level has not loaded yet. Only after the buttons and
		// tabs finish moving does Settle reach the load.
		Engine.RunFor(IMenu.TWEEN_POSITION_TIME / 2);
		Assert.DoesNotContain("load level", Printed.ToString());
		scene.Settle();

		Assert.Contains("Flurry: MissionNav {Button: Play}", Printed.ToString());
		Assert.Contains("Audio: play MenuBongoTry", Printed.ToString());
		Assert.Contains("Application: load level Game", Printed.ToString());
		Assert.Equal("", Showing(scene));
	}

	[Fact]
	public void AchievementsButtonOpensAchievements()
	{
		Scene scene = StartAtMissions();
		scene.Step("AchievementsButton");

		Assert.Equal("Achievements", Showing(scene));
		// EndsWith makes the forward sound the last line printed.
		Assert.EndsWith("Audio: play MenuForward" + System.Environment.NewLine, Printed.ToString());
	}

	[Theory]
	[InlineData("BackButton")]
	[InlineData("back")]
	public void BackReturnsToTheMainMenu(string step)
	{
		Scene scene = StartAtMissions();
		scene.Step(step);

		Assert.Equal("Main Menu", Showing(scene));
		Assert.Contains("Audio: play MenuBack", Printed.ToString());
	}

	[Fact]
	public void TapsAndBackAreIgnoredWhileTheTabsMove()
	{
		Scene scene = StartAtMissions();
		// The hide coroutine is started directly so the tabs are moving. Every tap and the back
		// step are then dropped, and Missions stays showing.
		scene.Manager.StartCoroutine(scene.Manager.AnimateHideMissionTabs());
		scene.Tap("BackButton");
		scene.Tap("AchievementsButton");
		scene.Tap("PlayButton");
		scene.Step("back");

		Assert.Equal("Missions", Showing(scene));
		Assert.DoesNotContain("MissionNav", Printed.ToString());
	}
}
