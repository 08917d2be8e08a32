using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the scene's menus and a stack of the open ones. Opening a menu hides the one on top;
/// popping shows the one under it, and popping the last one quits.
/// </summary>
public class NMenuManager : MonoBehaviour
{
	public static NMenuManager Manager;

	public MenuMain MainMenu;
	public MenuMissions MissionsMenu;
	public MenuCostume CostumeMenu;
	public CollectablesMenu CollectablesMenu;
	public IMenu StoreMenu;
	public IMenu OptionsMenu;
	public IMenu DailyTaskMenu;
	public IMenu Xmas12DaysMenu;
	public IMenu Love7DaysMenu;
	public IMenu Easter7DaysMenu;
	public IMenu FootballMenu;
	public IMenu AchievementsMenu;
	public IMenu WhatsNewMenu;

	public UILabel CoinLabel;
	public GameObject MissionTabs;
	public bool MissionsAnimating = false;

	private Stack<IMenu> m_OpenMenus = new Stack<IMenu>();

	void Awake()
	{
		Manager = this;
	}

	void Start()
	{
		DisplayMenu(MainMenu);
	}

	void Update()
	{
		// The device back key goes to the open menu.
		if (Input.GetKeyDown(KeyCode.Escape) && m_OpenMenus.Count > 0)
		{
			m_OpenMenus.Peek().OnBackButtonPressed();
		}
	}

	void DisplayMenu(IMenu menu)
	{
		if (m_OpenMenus.Count > 0)
		{
			m_OpenMenus.Peek().Hide();
		}
		m_OpenMenus.Push(menu);
		menu.Show();
	}

	public void PopMenu()
	{
		m_OpenMenus.Pop().Hide();
		if (m_OpenMenus.Count > 0)
		{
			m_OpenMenus.Peek().Show();
		}
		else
		{
			Application.Quit();
		}
	}

	/// <summary>
	/// Closes the open menus and starts the run by loading the game's level.
	/// </summary>
	public void PlayGame()
	{
		while (m_OpenMenus.Count > 0)
		{
			m_OpenMenus.Pop().Hide();
		}
		Application.LoadLevel("Game");
	}

	public MenuCostume GetCostumeMenu()
	{
		return CostumeMenu;
	}

	public CollectablesMenu GetCollectablesMenu()
	{
		return CollectablesMenu;
	}

	public void DisplayCollectableMenu()
	{
		DisplayMenu(CollectablesMenu);
	}

	public void DisplayStoreMenu()
	{
		DisplayMenu(StoreMenu);
	}

	public void DisplayOptionsMenu()
	{
		DisplayMenu(OptionsMenu);
	}

	public void DisplayCostumePanel()
	{
		DisplayMenu(CostumeMenu);
	}

	public void DisplayMissionsMenu()
	{
		DisplayMenu(MissionsMenu);
	}

	public void DisplayDailyTaskMenu()
	{
		DisplayMenu(DailyTaskMenu);
	}

	public void DisplayXmas12DaysMenu()
	{
		DisplayMenu(Xmas12DaysMenu);
	}

	public void Display7DaysLoveMenu()
	{
		DisplayMenu(Love7DaysMenu);
	}

	public void Display7DaysEasterMenu()
	{
		DisplayMenu(Easter7DaysMenu);
	}

	public void DisplayFootballMenu()
	{
		DisplayMenu(FootballMenu);
	}

	public void DisplayAchievementsMenu()
	{
		DisplayMenu(AchievementsMenu);
	}

	public void DisplayWhatsNew()
	{
		DisplayMenu(WhatsNewMenu);
	}

	public void UpdateMenuCoinDisplay()
	{
		CoinLabel.text = PlayerData.Coins.ToString();
	}

	/// <summary>
	/// Moves the mission tabs away; MissionsAnimating is set until they have.
	/// </summary>
	public IEnumerator AnimateHideMissionTabs()
	{
		MissionsAnimating = true;
		AVUtility.TweenPositionEaseInOut(MissionTabs, IMenu.TWEEN_POSITION_TIME, new Vector3(0.0f, -240.0f, 0.0f));

		yield return new WaitForSeconds(IMenu.TWEEN_POSITION_TIME);

		MissionsAnimating = false;
	}
}
