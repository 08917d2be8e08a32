/*
 * Runs the missions screen. Show refreshes the achievement, mission and multiplier labels, slides
 * the button row up from below and clears the new-mission flag that the main menu's badge reads.
 * Each button is ignored while this screen or the menu manager's mission tabs are animating.
 * Otherwise AnimatedHide slides the row down, waits for the manager's tab-hide coroutine and only
 * then navigates.
 */
using System.Collections;
using System.Collections.Generic;
using System;

public class MenuMissions : IMenu
{
	public ButtonEventHandler BackButton;
	public ButtonEventHandler AchievementsButton;
	public ButtonEventHandler PlayButton;
	public UnityEngine.GameObject ButtonParentObject;

	/// <summary>
	/// Set during both the show and hide tweens, so, unlike the main menu, buttons are ignored
	/// while the row slides in.
	/// </summary>
	private bool m_Animating = false;

	public UILabel AchievementsLabel;
	public UILabel MissionLabel;
	public UILabel TotalMultiplierLabel;

	void Start ()
	{
		BackButton.onTouchUpInside += new BtnEventHandle(BackButtonOnClick);
		AchievementsButton.onTouchUpInside += new BtnEventHandle(AchievementsButtonOnClick);
		PlayButton.onTouchUpInside += new BtnEventHandle(PlayButtonOnClick);
	}

	public override void Show()
	{
		base.Show();
		UpdateAllMissionTabs();
	
		StartCoroutine(AnimatedShow());

		// Cleared after the labels are drawn, so the main menu's mission badge stays off until the
		// flag is set again.
		PlayerData.ShowingNewMissionTag = false;
	}

	IEnumerator AnimatedShow()
	{
		m_Animating = true;
		
		ButtonParentObject.transform.localPosition = new UnityEngine.Vector3(0.0f, -240.0f, 0.0f);
		AVUtility.TweenPositionEaseInOut(ButtonParentObject, TWEEN_POSITION_TIME, UnityEngine.Vector3.zero);
		
		yield return new UnityEngine.WaitForSeconds(TWEEN_POSITION_TIME);
		
		m_Animating = false;
	}
	
	IEnumerator AnimatedHide(Action finishAction)
	{
		m_Animating = true;
		AVUtility.TweenPositionEaseInOut(ButtonParentObject, TWEEN_POSITION_TIME, new UnityEngine.Vector3(0.0f, -240.0f, 0.0f));
		// yield return on the nested coroutine makes finishAction wait until the manager's tabs
		// have finished hiding.
		yield return StartCoroutine(NMenuManager.Manager.AnimateHideMissionTabs());
		
		finishAction.Invoke();
		
		m_Animating = false;
	}
	
	public void UpdateAllMissionTabs()
	{
		AchievementsLabel.text = AchievementData.CompletedAchievements().ToString("N0");
		MissionLabel.text = Mission.CurrentMissionIndex.ToString ("N0");
		// The multiplier is completed achievements plus the current mission index, with "N0" group
		// separators; 12 achievements at mission 5 shows x17.
		TotalMultiplierLabel.text = "x" + (AchievementData.CompletedAchievements() + Mission.CurrentMissionIndex).ToString("N0");
	}
	
	void PlayButtonOnClick(Object sender, EventArgs e)
	{
		if (!NMenuManager.Manager.MissionsAnimating && !m_Animating)
		{
            Flurry.TrackEvent("PlayGame", "Missions", "Location");
            Flurry.TrackEvent("MissionNav", "Play", "Button");
			
			AudioManager.Manager.PlaySound(AudioManager.Manager.MenuBongoTry);
			// Pops this screen first, then starts the game from the menu underneath.
			StartCoroutine(AnimatedHide(() => {NMenuManager.Manager.PopMenu(); NMenuManager.Manager.PlayGame();}));
			
		}
	}
	
	void AchievementsButtonOnClick(Object sender, EventArgs e)
	{
		if (!NMenuManager.Manager.MissionsAnimating && !m_Animating)
		{
            Flurry.TrackEvent("MissionNav", "Achievements", "Button");
			AudioManager.PlayMenuForward();
			StartCoroutine(AnimatedHide(() => {NMenuManager.Manager.DisplayAchievementsMenu();}));
		}
	}
	
	void BackButtonOnClick(Object sender, EventArgs e)
	{
		if (!NMenuManager.Manager.MissionsAnimating && !m_Animating)
		{
            Flurry.TrackEvent("MissionNav", "Back", "Button");
			AudioManager.PlayMenuBack();
			StartCoroutine(AnimatedHide(() => {NMenuManager.Manager.PopMenu();}));
			
		}
	
	}

	public override void OnBackButtonPressed()
	{
		// The hardware back key takes the back button's path, including both animation guards; the
		// handler never reads the null sender and args.
		BackButtonOnClick(null, null);
	}
		
	public override string ToString()
	{
		return "Missions";
	}
}
