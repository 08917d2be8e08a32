/*
 * Drives the main menu. Start wires each button's touch-up event to a handler and turns off all
 * menu colliders while an interstitial ad is up. It also hides seasonal promo buttons whose cutoff
 * has passed or whose character is already unlocked. Show places the collectable, may request an
 * interstitial, refreshes the alert badges and promo day counts, and may open the what's-new
 * screen when whatNew reports a newer version. Each navigation handler is gated on m_Animating and
 * runs AnimatedHide, which slides the title and seasonal buttons away and then, after
 * TWEEN_POSITION_TIME, invokes the target menu's display call.
 */
using System.Collections;
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class MenuMain : IMenu
{
	const float ADVERT_HEIGHT_OFFSET = -10.0f;

    /// <summary>
    /// Its versionCode is compared with GameConstants.VersionBase() in Show and OnApplicationPause;
    /// a null or empty versionCode skips both checks.
    /// </summary>
    public WhatsNewServerData whatNew;

	public UISprite TitleSprite;
	public UISprite StoreAlert;
	public UISprite DailyTaskAlert;
	public UISprite MissionAlert;
	public UISprite SubtitleSprite;

	public ButtonEventHandler DailyTaskButton;
	public ButtonEventHandler MissionsButton;
	public ButtonEventHandler MoreCoinsButton;
	public ButtonEventHandler OptionsButton;
	public ButtonEventHandler StoreButton;
	public ButtonEventHandler ScreenButton;
	public ButtonEventHandler LogoButtonHandler;
	public ButtonEventHandler Xmas12DaysButtonHandler;
	public ButtonEventHandler Cupid7DaysButtonHandler;
	public ButtonEventHandler Easter7DaysButtonHandler;
	public ButtonEventHandler Footballer7DaysButtonHandler;
	public ButtonEventHandler PlayButton;
	public ButtonEventHandler DebugButton;
	
	public GameObject ButtonsParent;
	public GameObject TitleParentObject;
	public GameObject XmasButtonParentObject;
	public GameObject CupidButtonParentObject;
	public GameObject EasterButtonParentObject;
	public GameObject FootballerButtonParentObject;
	public UILabel TapToPlayLabel;
    public UILabel XmasDaysRemainingLabel;
    public UILabel CupidDaysRemainingLabel;
    public UILabel EasterDaysRemainingLabel;
    public UILabel FootballerDaysRemainingLabel;

	public Transform collectable;

	//2014
	public DayPromoData footballDaysData;
	/// <summary>
	/// Start hides a seasonal button once DateTime.Now.Date is later than its cutoff, so the cutoff
	/// day itself still shows the button.
	/// </summary>
	public static DateTime cuttoffDateCupid = new DateTime(2014,2,24);
	public static DateTime cuttoffDateEasterBunny = new DateTime(2014, 5, 1);
	public static DateTime cuttoffDateFootballer = new DateTime(2014, 7, 14);

	//wobble logo
	public TweenScale wobbleTween;

	/// <summary>
	/// True until the first Show outside the tutorial, so that first visit requests an interstitial
	/// even without a finished run.
	/// </summary>
	private bool hasLaunched = true;
	/// <summary>
	/// Set by AnimatedHide for the whole tween; every navigation handler and the quit response
	/// check it, so a second tap mid-transition cannot start another hide or trigger a second menu
	/// change.
	/// </summary>
	private bool m_Animating = false;

	private DateTime m_CurrentTimeStamp;

	private int pressTimes;
	private int pressTimes1;
	private int pressTimes2;
	
	/// <summary>
	/// Stores the current local time, in the invariant culture, under a scrambled form of the given
	/// key, so the next LoadData call sees this visit's time whatever the device's locale by then.
	/// </summary>
	public void SaveData(string cutOffTime)
	{
		PlayerPrefs.SetString(AVUtility.ScrambleStringFlip(cutOffTime), System.DateTime.Now.ToString(CultureInfo.InvariantCulture));
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Reads the stored time into m_CurrentTimeStamp, or DateTime.MinValue when none is stored or it
	/// does not read as a time (one saved under another culture by an older build). It
	/// then always overwrites it with now, so each call yields the previous visit's time, not the
	/// first one.
	/// </summary>
	public void LoadData(string cutOffTime)
	{

		string dataString = PlayerPrefs.GetString(AVUtility.ScrambleStringFlip(cutOffTime), string.Empty);
		if (dataString != string.Empty)
		{
			// Reads the invariant culture that SaveData writes.
			DateTime.TryParse(dataString, CultureInfo.InvariantCulture, DateTimeStyles.None, out m_CurrentTimeStamp);
		}else
		{
			m_CurrentTimeStamp = DateTime.MinValue;
		}
		SaveData(cutOffTime);
	}

    void Start ()
    {
		// Records under "menu_AppPreviouslyLaunched" that the menu has started, saving at once.
		PlayerPrefs.SetInt("menu_AppPreviouslyLaunched", 1);
		PlayerPrefs.Save();
		
		// Handlers are added with +=, so Start must run only once per instance or each tap would
		// fire its handler twice.
		DailyTaskButton.onTouchUpInside += new BtnEventHandle(DailyTaskButtonOnClick);
		MissionsButton.onTouchUpInside += new BtnEventHandle(MissionsButtonOnClick);
		MoreCoinsButton.onTouchUpInside += new BtnEventHandle(MoreCoinsButtonOnClick);
		OptionsButton.onTouchUpInside += new BtnEventHandle(OptionsButtonOnClick);
		StoreButton.onTouchUpInside += new BtnEventHandle(StoreButtonOnClick);
		ScreenButton.onTouchUpInside += new BtnEventHandle(ScreenOnClick);
		LogoButtonHandler.onTouchUpInside += new BtnEventHandle(OnLogoClick);
		DebugButton.onTouchUpInside += new BtnEventHandle(DebugButtonOnClick);

		Cupid7DaysButtonHandler.onTouchUpInside += new BtnEventHandle(CupidButtonOnClick);
		Easter7DaysButtonHandler.onTouchUpInside += new BtnEventHandle(EasterButtonOnClick);
		Footballer7DaysButtonHandler.onTouchUpInside += new BtnEventHandle(FootballButtonOnClick);
		
		// While an interstitial is up, every menu button's collider is off, so taps cannot start a
		// transition behind the ad. The Xmas button, which Show always hides, is not in this list.
		AVAdvertisingManager.Instance.InterstitialPresentedAction += () => { 
			DailyTaskButton.collider.enabled = false;
			MissionsButton.collider.enabled = false;
			MoreCoinsButton.collider.enabled = false;
			OptionsButton.collider.enabled = false;
			StoreButton.collider.enabled = false;
			ScreenButton.collider.enabled = false;
			PlayButton.collider.enabled = false;
			LogoButtonHandler.collider.enabled = false;

			Cupid7DaysButtonHandler.collider.enabled = false;
			Easter7DaysButtonHandler.collider.enabled = false;
			Footballer7DaysButtonHandler.collider.enabled = false;
			
		};
		
		AVAdvertisingManager.Instance.InterstitialDismissedAction += () => { 
			DailyTaskButton.collider.enabled = true;
			MissionsButton.collider.enabled = true;
			MoreCoinsButton.collider.enabled = true;
			OptionsButton.collider.enabled = true;
			StoreButton.collider.enabled = true;
			ScreenButton.collider.enabled = true;
			PlayButton.collider.enabled = true;
			LogoButtonHandler.collider.enabled = true;

			Cupid7DaysButtonHandler.collider.enabled = true;
			Easter7DaysButtonHandler.collider.enabled = true;
			Footballer7DaysButtonHandler.collider.enabled = true;
		};
		
		// Only development builds show the debug button that grants currency and unlocks
		// characters.
		DebugButton.gameObject.SetActive(Debug.isDebugBuild);

		

		#region 2014 Seasonals.
		//2014
		MenuCostume mc = NMenuManager.Manager.GetCostumeMenu();

		// A seasonal button stays visible only while today is on or before its cutoff and its
		// character is still locked; either condition alone hides the parent. UpdateSpecialButtons
		// can then hide it once seven days are completed, but nothing here shows it again.
		if( (System.DateTime.Now.Date > cuttoffDateCupid) || 
		    (!mc.Characters.IsCharacterLocked(mc.Characters.Cupid.characterName))){
			CupidButtonParentObject.SetActive(false);
		
		}

		if( (System.DateTime.Now.Date > cuttoffDateEasterBunny) ||
		    (!mc.Characters.IsCharacterLocked(mc.Characters.EasterBunny.characterName))){
			EasterButtonParentObject.SetActive(false);
		}
		
		if( (System.DateTime.Now.Date > cuttoffDateFootballer) ||
		    (!mc.Characters.IsCharacterLocked(mc.Characters.Footballer.characterName))){
			FootballerButtonParentObject.SetActive(false);
		}
		#endregion

		NMenuManager nm = NMenuManager.Manager;
		CollectablesMenu cm = nm.GetCollectablesMenu();
		// When no collectable has been unlocked yet, the collectable menu is displayed straight
		// from Start.
		if (!cm.HasUnlocked())
		{
			NMenuManager.Manager.DisplayCollectableMenu();
		}

		UpdateSpecialButtons();
        
		// The play button shares ScreenOnClick with the full-screen tap target; Show keeps only
		// one of the two active, depending on GameConstants.CompileForPridaraWebPortal.
		PlayButton.onTouchUpInside += new BtnEventHandle(ScreenOnClick);

		// Puts the title, buttons and label in their hidden start state before the first Show
		// slides them in.
		ResetTransformsForAnimation();

		// Devices without a touchscreen get "press" wording instead of the tap prompt.
		if (!AVApplication.HasTouchscreen())
		{
			TapToPlayLabel.text = "PRESS SCREEN TO PLAY!";
		}

        AVAdvertisingManager.Instance.CreateManager();

		MenuOfferWall.CheckForUncollectedRewards ();
    }

	void OnLogoClick(System.Object sender, EventArgs e)
	{
		// Reset followed by Play(true) restarts the wobble from its start on every tap, even if an
		// earlier wobble is still running.
		wobbleTween.enabled = true;
		wobbleTween.Reset();
		wobbleTween.Play(true);
	}

    void ScreenOnClick(System.Object sender, EventArgs e)
	{
        if (!m_Animating)
        {
            Flurry.TrackEvent("MainMenuNav", "Play", "Button");
            Flurry.TrackEvent("PlayGame", "Main Menu", "Location");
			// The game starts only after the hide tween ends, while the sound below plays at once.
			StartCoroutine(AnimatedHide(() => { NMenuManager.Manager.PlayGame(); }));
			AudioManager.Manager.PlaySound(AudioManager.Manager.MenuBongoTry);
		}
	}
	
    void StoreButtonOnClick(System.Object sender, EventArgs e)
    {
        if (!m_Animating)
        {
            Flurry.TrackEvent("MainMenuNav", "Store", "Button");
			StartCoroutine(AnimatedHide(() => { NMenuManager.Manager.DisplayStoreMenu(); }));
			AudioManager.PlayMenuForward();
        }
	}
	
    void OptionsButtonOnClick(System.Object sender, EventArgs e)
    {
        if (!m_Animating)
        {
            Flurry.TrackEvent("MainMenuNav", "Options", "Button");
			StartCoroutine(AnimatedHide(() => { NMenuManager.Manager.DisplayOptionsMenu(); }));
			AudioManager.PlayMenuForward();
        }
	}
	
    void MoreCoinsButtonOnClick(System.Object sender, EventArgs e)
    {
        if (!m_Animating)
        {
            // This button is tracked and routed as costumes: it opens the costume panel, not a
            // coin purchase.
            Flurry.TrackEvent("MainMenuNav", "Costumes", "Button");
            Flurry.TrackEvent("OpenCostumes", "Main Menu", "Location");
			StartCoroutine(AnimatedHide(() => { NMenuManager.Manager.DisplayCostumePanel(); }));
			AudioManager.PlayMenuForward();
        }
	}
	
    void MissionsButtonOnClick(System.Object sender, EventArgs e)
    {
        if (!m_Animating)
        {
            Flurry.TrackEvent("MainMenuNav", "Missions", "Button");
            StartCoroutine(AnimatedHide(() => { NMenuManager.Manager.DisplayMissionsMenu(); }));
            AudioManager.PlayMenuForward();
        }
	}
	
    void DailyTaskButtonOnClick(System.Object sender, EventArgs e)
    {
        if (!m_Animating)
        {
            Flurry.TrackEvent("MainMenuNav", "Daily Task", "Button");
            StartCoroutine(AnimatedHide(() => { NMenuManager.Manager.DisplayDailyTaskMenu(); }));
            AudioManager.PlayMenuForward();
        }
	}

    void Xmas12DaysButtonOnClick(System.Object sender, EventArgs e)
    {
        if (!m_Animating)
        {
            Flurry.TrackEvent("MainMenuNav", "12 Days Xmas", "Button");
			StartCoroutine(AnimatedHide(() => { NMenuManager.Manager.DisplayXmas12DaysMenu(); }));
			AudioManager.PlayMenuForward();
        }
	}

	void CupidButtonOnClick(System.Object sender, EventArgs e)
	{
		if (!m_Animating)
		{
			Flurry.TrackEvent ("MainMenuNav", "7 Days Love", "Button");
			StartCoroutine(AnimatedHide(() => { NMenuManager.Manager.Display7DaysLoveMenu(); }));
			AudioManager.PlayMenuForward();
		}
	}

	void EasterButtonOnClick(System.Object sender, EventArgs e)
	{
		if (!m_Animating)
		{
			Flurry.TrackEvent ("MainMenuNav", "7 Days Easter", "Button");
			StartCoroutine(AnimatedHide(() => { NMenuManager.Manager.Display7DaysEasterMenu(); }));
			AudioManager.PlayMenuForward();
		}
	}

	void FootballButtonOnClick(System.Object sender, EventArgs e)
	{
		if (!m_Animating)
		{
			Flurry.TrackEvent ("MainMenuNav", "7 Days Football", "Button");
			StartCoroutine(AnimatedHide(() => { NMenuManager.Manager.DisplayFootballMenu(); }));
			AudioManager.PlayMenuForward();
		}
	}
	
	void IndiaButtonOnClick(System.Object sender, EventArgs e)
    {
        
	}
	
	void BunnyButtonOnClick(System.Object sender, EventArgs e)
    {
        if (!m_Animating)
        {
            Flurry.TrackEvent("MainMenuNav", "7 Days Easter", "Button");
            StartCoroutine(AnimatedHide(() => { NMenuManager.Manager.Display7DaysEasterMenu(); }));
            AudioManager.PlayMenuForward();
        }
	}
	
    void DebugButtonOnClick(System.Object sender, EventArgs e)
    {
		// Adds 100 gems and 250000 coins, then copies the new coin total into
		// GameData.CoinsToSpend so the spendable amount matches the balance before the display
		// refreshes.
		PlayerData.Gems += 100;
		
		PlayerData.Coins += 250000;
		GameData.CoinsToSpend = PlayerData.Coins;
       	NMenuManager.Manager.UpdateMenuCoinDisplay();
       	
		GranRunCharacters costObj = NMenuManager.Manager.GetCostumeMenu().Characters;
		// Calls UnlockSkinAndSelect on every entry of the Characters array, in array order.
		for (int i =0; i < costObj.Characters.Length; i++)
		{
			costObj.UnlockSkinAndSelect(costObj.Characters[i].characterName);
		}
	}

	/// <summary>
	/// Reloads each promo's progress. For each promo it either hides the parent, when seven or more
	/// days are completed, or shows the remaining count; for example, 3 completed days shows 4. It
	/// never reactivates a parent that Start hid by cutoff or unlock.
	/// </summary>
	void UpdateSpecialButtons()
	{
		CupidDaysData.LoadData();
		EasterBunnyDaysData.LoadData();
		footballDaysData.LoadData();
		

		if( CupidDaysData.NumberDaysCompleted >= 7 )
		{
			CupidButtonParentObject.SetActive( false );
		}
		else
		{
			CupidDaysRemainingLabel.text = (7-CupidDaysData.NumberDaysCompleted).ToString();
			CupidDaysRemainingLabel.gameObject.SetActive(true);
		}

		if( EasterBunnyDaysData.NumberDaysCompleted >= 7 )
		{
            EasterButtonParentObject.SetActive( false );
		}
		else
		{
			EasterDaysRemainingLabel.text = (7 - EasterBunnyDaysData.NumberDaysCompleted).ToString();
			EasterDaysRemainingLabel.gameObject.SetActive(true);
		}

		if(footballDaysData.NumberDaysCompleted >= 7)
		{
			FootballerButtonParentObject.SetActive(false);
		}
		else
		{
			FootballerDaysRemainingLabel.text = (7 - footballDaysData.NumberDaysCompleted).ToString();
			FootballerDaysRemainingLabel.gameObject.SetActive(true);
		}



	}


    

    void OnApplicationPause(bool pauseStatus)
    {
        // On resume (pauseStatus false), this runs the same what's-new check that ends Show, so a
        // newer server version can open the screen after backgrounding. Unlike Show, it ignores
        // whether an interstitial was just requested.
        if (!pauseStatus && !hasShownYet && !string.IsNullOrEmpty(whatNew.versionCode))
        {
            if (GameConstants.VersionBase() != whatNew.versionCode)
            {
                // Only the second and third dot-separated parts are compared, as integers, and the
                // first is ignored. Both strings need at least three numeric parts, or the
                // indexing or int.Parse throws. Example: ours 1.4.9 and theirs 1.5.0 gives 4 < 5,
                // so the screen opens; ours 1.4.10 and theirs 1.4.9 gives 9 > 10 false, so it does
                // not.
                var ourParts = GameConstants.VersionBase().Split('.');
                var theirParts = whatNew.versionCode.Split('.');
                var ourMiddles = int.Parse(ourParts[1]);
                var theirMiddles = int.Parse(theirParts[1]);
                var ourEnd = int.Parse(ourParts[2]);
                var theirEnd = int.Parse(theirParts[2]);
                if (ourMiddles < theirMiddles || ((ourMiddles == theirMiddles) && theirEnd > ourEnd))
                {
                    hasShownYet = true;
                    NMenuManager.Manager.DisplayWhatsNew();
                }
            }
        }
    }

    /// <summary>
    /// Shared by Show and OnApplicationPause, so the what's-new screen opens at most once per menu
    /// instance.
    /// </summary>
    private bool hasShownYet = false;

    public override void Show()
	{
        base.Show();

		CollectablesMenu cm = NMenuManager.Manager.GetCollectablesMenu();
		
		// An unlocked collectable sits at its origin; otherwise it is pushed 180 units down.
		if(cm.HasUnlocked())
		{
			collectable.localPosition = Vector3.zero;
		}
		else 
		{
			collectable.localPosition = new Vector3(0.0f, -180.0f, 0.0f);
		}

		bool hasShownRateUs = false;

		// An interstitial is requested on the first Show outside the tutorial and after any run
		// outside the tutorial. Clearing hasLaunched makes later visits need a finished run.
		// hasShownRateUs keeps the what's-new check below from running on the same Show as the ad
		// request.
		if ( (hasLaunched && !GameData.IsInTutorial) || ((GameData.HasJustBeenInRun)  && (!GameData.IsInTutorial)) )
		{
			hasLaunched = false;
			hasShownRateUs = true;
			AVAdvertisingManager.Instance.ShowInterstitial();
		}


		// Cleared after the check, so returning from a sub-menu does not count as returning from a
		// run.
		GameData.HasJustBeenInRun = false;
		StartCoroutine(AnimatedShow());

		if (!AVUtility.IsIOSDeviceGash())
		{

		}

		AchievementData.SendAchievementsToGameCenter();

		NGUITools.SetActive(StoreAlert.gameObject, false);
        NGUITools.SetActive(Xmas12DaysButtonHandler.gameObject, false);

        // Exactly one play target remains: with the build constant set, the full-screen tap area
        // and its label are hidden; otherwise the separate play button is hidden.
        if (GameConstants.CompileForPridaraWebPortal)
        {
			NGUITools.SetActive(ScreenButton.gameObject, false);
			NGUITools.SetActive(TapToPlayLabel.gameObject, false);
        }
        else
        {
	        NGUITools.SetActive(PlayButton.gameObject, false);
        }
		// Alert sprites are optional and skipped when null. The mission badge mirrors
		// PlayerData.ShowingNewMissionTag, which MenuMissions.Show clears.
		if (MissionAlert != null)
		{
			if (PlayerData.ShowingNewMissionTag)
			{
        		NGUITools.SetActive(MissionAlert.gameObject, true);
			}else
			{
        		NGUITools.SetActive(MissionAlert.gameObject, false);

			}
		}
		if (DailyTaskAlert != null)
		{
			if (PlayerData.ShowingNewDailyMissionTag)
			{
        		NGUITools.SetActive(DailyTaskAlert.gameObject, true);
			}else
			{
				NGUITools.SetActive(DailyTaskAlert.gameObject, false);

			}
		}
		if (SubtitleSprite != null)
		{
			NGUITools.SetActive(SubtitleSprite.gameObject, false);

		}

		CupidDaysData.LoadData();
		UpdateSpecialButtons();
		// Leaves the previously stored visit time for this key in m_CurrentTimeStamp and stamps
		// the key with now.
		LoadData("EasterInfoCutoffTimer");
	
        // Skipped whenever this Show requested an interstitial; the same version rule as
        // OnApplicationPause applies.
        if (!hasShownRateUs && !hasShownYet && !string.IsNullOrEmpty(whatNew.versionCode))
        {
            if (GameConstants.VersionBase() != whatNew.versionCode)
            {
                var ourParts = GameConstants.VersionBase().Split('.');
                var theirParts = whatNew.versionCode.Split('.');
                var ourMiddles = int.Parse(ourParts[1]);
                var theirMiddles = int.Parse(theirParts[1]);
                var ourEnd = int.Parse(ourParts[2]);
                var theirEnd = int.Parse(theirParts[2]);
                if (ourMiddles < theirMiddles || ((ourMiddles == theirMiddles) && theirEnd > ourEnd))
                {
                    hasShownYet = true;
                    NMenuManager.Manager.DisplayWhatsNew();
                }
            }
        }
    }

	public override void Hide()
	{
		base.Hide();
		// Cancels the advertising manager's automatic interstitial as the menu leaves.
		AVAdvertisingManager.Instance.CancelAutoShowInterstitial();
	}

    void Update()
    {
			
    }
	
	bool movingButtons;
	private IEnumerator MoveBottomButtons(Vector3 pos)
	{
		if (movingButtons)
		{
			yield break;
		}
		
		movingButtons = true;
		AVUtility.TweenPositionEaseInOut(ButtonsParent, TWEEN_POSITION_TIME, pos);
	
		yield return new WaitForSeconds(TWEEN_POSITION_TIME);
	
		movingButtons = false;
	}
	
	/// <summary>
	/// Resets everything to the hidden pose, starts all tweens together and returns at once.
	/// m_Animating is not set, so taps are accepted while the menu slides in. Only the Xmas and
	/// Cupid seasonal parents are tweened here.
	/// </summary>
	IEnumerator AnimatedShow()
	{
		ResetTransformsForAnimation();
		
		TweenAlpha.Begin(TapToPlayLabel.gameObject, TWEEN_POSITION_TIME, 1.0f);
		AVUtility.TweenPositionEaseInOut(TitleParentObject, TWEEN_POSITION_TIME, new Vector3(0.0f, -250.0f, 0.0f));
		
		AVUtility.TweenPositionEaseInOut(XmasButtonParentObject, TWEEN_POSITION_TIME, Vector3.zero);
		AVUtility.TweenPositionEaseInOut(CupidButtonParentObject, TWEEN_POSITION_TIME, Vector3.zero);
		AVUtility.TweenPositionEaseInOut(ButtonsParent, TWEEN_POSITION_TIME, Vector3.zero);
		
		yield break;
	}
	
	/// <summary>
	/// m_Animating stays set for the whole tween, and finishAction runs only after
	/// TWEEN_POSITION_TIME, so the next menu appears once the slide-out ends. ButtonsParent is
	/// tweened to zero, the same place AnimatedShow leaves it.
	/// </summary>
	IEnumerator AnimatedHide(Action finishAction)
	{
		m_Animating = true;
		TweenAlpha.Begin(TapToPlayLabel.gameObject, TWEEN_POSITION_TIME, 0.0f);
		AVUtility.TweenPositionEaseInOut(TitleParentObject, TWEEN_POSITION_TIME, new Vector3(0.0f, 142.0f, 0.0f));
		AVUtility.TweenPositionEaseInOut(ButtonsParent, TWEEN_POSITION_TIME, Vector3.zero);
		
		AVUtility.TweenPositionEaseInOut(XmasButtonParentObject, TWEEN_POSITION_TIME, new Vector3(-240.0f, 0.0f, 0.0f));
		AVUtility.TweenPositionEaseInOut(CupidButtonParentObject, TWEEN_POSITION_TIME, new Vector3(-240.0f, 0.0f, 0.0f));
		
		
		yield return new WaitForSeconds(TWEEN_POSITION_TIME);
		finishAction.Invoke();
		m_Animating = false;
	}
	
	/// <summary>
	/// Uses the same hidden poses that AnimatedHide tweens toward: title at y 142, seasonal parents
	/// at x −240 and a transparent label. A show after a hide therefore starts where the hide
	/// ended.
	/// </summary>
	void ResetTransformsForAnimation()
	{
		TapToPlayLabel.alpha = 0.0f;
		TitleParentObject.transform.localPosition = new Vector3(0.0f, 142.0f, 0.0f);
		ButtonsParent.transform.localPosition = Vector3.zero;
		XmasButtonParentObject.transform.localPosition = new Vector3(-240.0f, 0.0f, 0.0f);
		CupidButtonParentObject.transform.localPosition = new Vector3(-240.0f, 0.0f, 0.0f);
		
	}
	
	/// <summary>
	/// Ignored while any message box is open, so repeated back presses cannot stack quit dialogs.
	/// On platforms that cannot quit to desktop, the press does nothing. Player data is saved
	/// before the question, so it is stored whatever the answer.
	/// </summary>
	public override void OnBackButtonPressed()
	{
		if (AVMsgBox.IsShowingDialog())
		{
			// do nothing
			return;
		}
		
		if (AVApplication.CanQuitToDesktop())
		{
			PlayerData.SaveAll();
			AVMsgBox.Show("Are You Sure?", "Gran still needs you" +
				" to help her!" + Environment.NewLine + "Are you sure you want to quit?",
				AVMsgBoxType.YES_NO, OnQuitDialogResponse);	
		}
	}

	void OnQuitDialogResponse(AVMsgBoxResponse response)
	{
		// A yes answer pops the main menu after the hide tween; it is dropped if a transition is
		// already running.
		if (response == AVMsgBoxResponse.YES && !m_Animating)
		{
			StartCoroutine(AnimatedHide(() => { NMenuManager.Manager.PopMenu(); }));
			AudioManager.PlayMenuBack();
		}
	}
		
	public override string ToString()
	{
		return "Main Menu";
	}
}
