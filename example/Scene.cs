/*
 * Stands in for the scene and its host for the menus. Build makes each script and widget object
 * and fills the public fields the menus read. It then sends Awake to every script and only after
 * that Start, so the statics set in Awake, such as NMenuManager.Manager, exist before any Start
 * runs. Step turns one input line into a key press, a pause message, a dialog answer, an ad close
 * or a button tap, then runs engine time so tweens and coroutines finish. Describe reads what
 * shows back from the same object lists, and Build must come first because it resets the engine
 * that every later call drives.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the host's part for the menus: builds the scene's objects and fills their public fields as
/// the scene would, calls Awake and Start, delivers taps, the back key and the app's pause, runs
/// time forward and tells what shows.
/// </summary>
public class Scene
{
	/// <summary>
	/// Kept so callers can reach these scripts after Build; Ads is the one the close-ad step needs.
	/// </summary>
	public NMenuManager Manager;
	public MenuMain MainMenu;
	public MenuMissions Missions;
	public AVAdvertisingManager Ads;

	/// <summary>
	/// Objects that get the lifecycle and pause messages (the managers and the menus) in creation
	/// order, which is also the order those messages arrive in.
	/// </summary>
	readonly List<GameObject> m_Scripts = new List<GameObject>();
	/// <summary>
	/// Buttons, labels and sprites in creation order; Describe lists only from here, so an object
	/// made with Child alone never shows in its output.
	/// </summary>
	readonly List<GameObject> m_Widgets = new List<GameObject>();
	/// <summary>
	/// Every menu in creation order; Tap takes the first active one as the open menu, and Describe
	/// lists menus in this order.
	/// </summary>
	readonly List<IMenu> m_Menus = new List<IMenu>();

	public static Scene Build(bool debugBuild, string whatsNewVersion)
	{
		// Must run before any object is made, because AddComponent registers each script with the
		// engine and a later reset would drop them; it also makes PlayerPrefs read its file again.
		Engine.Reset();
		// Set before the Awake and Start calls below, so anything they read from it already holds.
		Debug.isDebugBuild = debugBuild;
		Scene s = new Scene();

		// Made first, so it comes first in the script list and gets Awake and Start before the
		// menus do.
		NMenuManager m = s.Manager = s.Script<NMenuManager>("Menu Manager");
		m.CoinLabel = s.Label("CoinLabel", m.gameObject);
		m.MissionTabs = s.Child("MissionTabs", m.gameObject);
		s.Ads = s.Script<AVAdvertisingManager>("Ads");
		AudioManager audio = s.Script<AudioManager>("Audio");
		// The sounds play through this source, which AudioManager.PlaySound fetches with
		// GetComponent; it is a Behaviour and not a MonoBehaviour, so it gets no messages.
		audio.gameObject.AddComponent<AudioSource>();
		audio.MenuBongoTry = new AudioClip { name = "MenuBongoTry" };
		audio.MenuForward = new AudioClip { name = "MenuForward" };
		audio.MenuBack = new AudioClip { name = "MenuBack" };

		MenuMain main = s.MainMenu = m.MainMenu = s.Menu<MenuMain>("Main Menu");
		GameObject mainObject = main.gameObject;
		// The version is null when no --whats-new argument was given.
		main.whatNew = new WhatsNewServerData { versionCode = whatsNewVersion };
		main.footballDaysData = new DayPromoData { PromoName = "Football" };
		GameObject buttons = main.ButtonsParent = s.Child("ButtonsParent", mainObject);
		main.DailyTaskButton = s.Button("DailyTaskButton", buttons);
		main.MissionsButton = s.Button("MissionsButton", buttons);
		main.MoreCoinsButton = s.Button("MoreCoinsButton", buttons);
		main.OptionsButton = s.Button("OptionsButton", buttons);
		main.StoreButton = s.Button("StoreButton", buttons);
		main.DailyTaskAlert = s.Sprite("DailyTaskAlert", main.DailyTaskButton.gameObject);
		main.MissionAlert = s.Sprite("MissionAlert", main.MissionsButton.gameObject);
		main.StoreAlert = s.Sprite("StoreAlert", main.StoreButton.gameObject);
		GameObject title = main.TitleParentObject = s.Child("TitleParentObject", mainObject);
		main.TitleSprite = s.Sprite("TitleSprite", title);
		main.SubtitleSprite = s.Sprite("SubtitleSprite", title);
		main.LogoButtonHandler = s.Button("LogoButtonHandler", title);
		// Disabled, so the frame loop in RunFor does not call it.
		main.wobbleTween = main.LogoButtonHandler.gameObject.AddComponent<TweenScale>();
		main.wobbleTween.enabled = false;
		main.wobbleTween.to = new Vector3(1.2f, 1.2f, 1.0f);
		main.ScreenButton = s.Button("ScreenButton", mainObject);
		main.TapToPlayLabel = s.Label("TapToPlayLabel", mainObject);
		main.TapToPlayLabel.text = "TAP SCREEN TO PLAY!";
		main.PlayButton = s.Button("PlayButton", mainObject);
		main.DebugButton = s.Button("DebugButton", mainObject);
		main.collectable = s.Child("Collectable", mainObject).transform;
		GameObject xmas = main.XmasButtonParentObject = s.Child("XmasButtonParentObject", mainObject);
		main.Xmas12DaysButtonHandler = s.Button("Xmas12DaysButtonHandler", xmas);
		main.XmasDaysRemainingLabel = s.Label("XmasDaysRemainingLabel", xmas);
		GameObject cupid = main.CupidButtonParentObject = s.Child("CupidButtonParentObject", mainObject);
		main.Cupid7DaysButtonHandler = s.Button("Cupid7DaysButtonHandler", cupid);
		main.CupidDaysRemainingLabel = s.Label("CupidDaysRemainingLabel", cupid);
		GameObject easter = main.EasterButtonParentObject = s.Child("EasterButtonParentObject", mainObject);
		main.Easter7DaysButtonHandler = s.Button("Easter7DaysButtonHandler", easter);
		main.EasterDaysRemainingLabel = s.Label("EasterDaysRemainingLabel", easter);
		GameObject football = main.FootballerButtonParentObject = s.Child("FootballerButtonParentObject", mainObject);
		main.Footballer7DaysButtonHandler = s.Button("Footballer7DaysButtonHandler", football);
		main.FootballerDaysRemainingLabel = s.Label("FootballerDaysRemainingLabel", football);

		MenuMissions missions = s.Missions = m.MissionsMenu = s.Menu<MenuMissions>("Missions");
		GameObject missionsObject = missions.gameObject;
		GameObject missionButtons = missions.ButtonParentObject = s.Child("ButtonParentObject", missionsObject);
		missions.BackButton = s.Button("BackButton", missionButtons);
		missions.AchievementsButton = s.Button("AchievementsButton", missionButtons);
		missions.PlayButton = s.Button("PlayButton", missionButtons);
		missions.AchievementsLabel = s.Label("AchievementsLabel", missionsObject);
		missions.MissionLabel = s.Label("MissionLabel", missionsObject);
		missions.TotalMultiplierLabel = s.Label("TotalMultiplierLabel", missionsObject);

		// These menus get no wiring of their own; the plain IMenu ones only show, hide and pop on
		// back.
		m.CostumeMenu = s.Menu<MenuCostume>("Costumes");
		m.CollectablesMenu = s.Menu<CollectablesMenu>("Collectables");
		m.StoreMenu = s.Menu<IMenu>("Store");
		m.OptionsMenu = s.Menu<IMenu>("Options");
		m.DailyTaskMenu = s.Menu<IMenu>("Daily Tasks");
		m.Xmas12DaysMenu = s.Menu<IMenu>("Xmas 12 Days");
		m.Love7DaysMenu = s.Menu<IMenu>("7 Days Love");
		m.Easter7DaysMenu = s.Menu<IMenu>("7 Days Easter");
		m.FootballMenu = s.Menu<IMenu>("7 Days Football");
		m.AchievementsMenu = s.Menu<IMenu>("Achievements");
		m.WhatsNewMenu = s.Menu<IMenu>("What's New");

		// Awake reaches every script, hidden menus included, and finishes for all of them before
		// any Start; NMenuManager's Start is what first shows the main menu, since Menu leaves
		// every menu hidden.
		s.SendToScripts("Awake", null, false);
		s.SendToScripts("Start", null, false);
		return s;
	}

	/// <summary>
	/// Gives each script its own root object and lists it for SendToScripts.
	/// </summary>
	T Script<T>(string name) where T : MonoBehaviour, new()
	{
		GameObject go = new GameObject(name);
		m_Scripts.Add(go);
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Every menu starts hidden and is left to the manager to show; registering it lets Tap and
	/// Describe find it.
	/// </summary>
	T Menu<T>(string name) where T : IMenu, new()
	{
		T menu = Script<T>(name);
		menu.gameObject.SetActive(false);
		m_Menus.Add(menu);
		return menu;
	}

	/// <summary>
	/// The child counts as shown only while every ancestor is active, because activeInHierarchy
	/// walks up the parents.
	/// </summary>
	GameObject Child(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	// A button, label or sprite, named after its field.
	T Widget<T>(string name, GameObject parent) where T : MonoBehaviour, new()
	{
		// Made through Child, so hiding a parent also hides the widget from Tap and Describe.
		GameObject go = Child(name, parent);
		m_Widgets.Add(go);
		return go.AddComponent<T>();
	}

	ButtonEventHandler Button(string name, GameObject parent)
	{
		ButtonEventHandler button = Widget<ButtonEventHandler>(name, parent);
		// Tap refuses a button with no enabled collider, so every button gets one, enabled by
		// default.
		button.gameObject.AddComponent<Collider>();
		return button;
	}

	UILabel Label(string name, GameObject parent)
	{
		return Widget<UILabel>(name, parent);
	}

	UISprite Sprite(string name, GameObject parent)
	{
		return Widget<UISprite>(name, parent);
	}

	void SendToScripts(string message, object value, bool activeOnly)
	{
		foreach (GameObject go in m_Scripts)
		{
			// With activeOnly set, scripts on hidden objects, such as closed menus, miss the
			// message.
			if (!activeOnly || go.activeInHierarchy)
			{
				go.SendMessage(message, value);
			}
		}
	}

	/// <summary>
	/// Runs time past the menus' tweens.
	/// </summary>
	public void Settle()
	{
		// 3 × 0.5 s = 1.5 s, about 75 frames of 0.02 s, so a tween of TWEEN_POSITION_TIME, or a
		// routine chaining up to three such waits, completes before the next step.
		Engine.RunFor(3 * IMenu.TWEEN_POSITION_TIME);
	}

	/// <summary>
	/// Taps a button field of the open menu. It reaches the button only while the button's object
	/// shows and its collider is enabled, as a touch would.
	/// </summary>
	public bool Tap(string buttonField)
	{
		// PlayButton is a field of both the main and the missions menu, so a name is resolved
		// against this open menu only.
		IMenu open = m_Menus.Find(menu => menu.gameObject.activeSelf);
		// GetField finds public instance fields only, matched case-sensitively; a name that is no
		// field gives null.
		FieldInfo field = open == null ? null : open.GetType().GetField(buttonField);
		ButtonEventHandler button = field == null ? null : field.GetValue(open) as ButtonEventHandler;
		// Each refusal returns false and prints nothing here: no open menu, no such field, a field
		// that holds no button, a hidden button or ancestor, or a disabled collider.
		if (button == null || !button.gameObject.activeInHierarchy || !button.collider.enabled)
		{
			return false;
		}
		// Reaches ButtonEventHandler.OnClick, which raises onTouchUpInside to whatever the menu
		// subscribed.
		button.gameObject.SendMessage("OnClick");
		return true;
	}

	/// <summary>
	/// One step: back (the device back key), pause, resume, yes or no (answers the open dialog),
	/// close-ad, or the name of a button field of the open menu. Then runs time past the tweens.
	/// </summary>
	public void Step(string line)
	{
		switch (line)
		{
			// Only queued: NMenuManager.Update sees it in the first frame of the Settle below, and
			// the engine clears it after that frame, so one back reaches OnBackButtonPressed once.
			case "back": Engine.PressKey(KeyCode.Escape); break;
			// Only active scripts get it, so hidden menus miss both pause and resume.
			case "pause": SendToScripts("OnApplicationPause", true, true); break;
			case "resume": SendToScripts("OnApplicationPause", false, true); break;
			// With no dialog open, the answer is dropped.
			case "yes": AVMsgBox.Answer(AVMsgBoxResponse.YES); break;
			case "no": AVMsgBox.Answer(AVMsgBoxResponse.NO); break;
			case "close-ad": Ads.CloseInterstitial(); break;
			default:
				// Any other word is taken as a button field name; an unknown one only prints a
				// note.
				if (!Tap(line))
				{
					Console.WriteLine("(no button of the open menu takes a tap as " + line + ")");
				}
				break;
		}
		// Runs even after a refused tap or a dropped answer, so every step moves time by 1.5 s.
		Settle();
	}

	/// <summary>
	/// The menus that show, then the buttons and sprites that show and the labels' texts.
	/// </summary>
	public string Describe()
	{
		List<string> menus = new List<string>();
		foreach (IMenu menu in m_Menus)
		{
			// Uses activeInHierarchy, so a menu is listed only while it shows.
			if (menu.gameObject.activeInHierarchy)
			{
				menus.Add(menu.gameObject.name);
			}
		}
		List<string> widgets = new List<string>();
		foreach (GameObject go in m_Widgets)
		{
			UILabel label = go.GetComponent<UILabel>();
			// Buttons and sprites count whenever they show; a label also needs alpha above zero
			// and non-empty text, so a faded or blank label is left out.
			if (go.activeInHierarchy && (label == null || (label.alpha > 0.0f && label.text.Length > 0)))
			{
				// For example the tap-to-play label gives: TapToPlayLabel "TAP SCREEN TO PLAY!".
				widgets.Add(label == null ? go.name : go.name + " \"" + label.text + "\"");
			}
		}
		// Two lines, menus then widgets, each separated by commas; an empty list leaves just its
		// prefix.
		return "menus: " + string.Join(", ", menus) + Environment.NewLine + "shows: " + string.Join(", ", widgets);
	}
}
