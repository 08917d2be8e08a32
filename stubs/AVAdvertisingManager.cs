// Stand-in for the ad service's plug-in (interstitials) and the offer wall. An interstitial that is
// asked for shows on a later frame, unless it is dropped first, and stays up until the host side
// closes it. The offer wall holds no uncollected rewards.
using System;
using UnityEngine;

public class AVAdvertisingManager : MonoBehaviour
{
	public static AVAdvertisingManager Instance;

	public event Action InterstitialPresentedAction;
	public event Action InterstitialDismissedAction;

	bool m_Requested;
	bool m_Showing;

	void Awake()
	{
		Instance = this;
	}

	public void CreateManager()
	{
		Console.WriteLine("Ads: manager created");
	}

	public void ShowInterstitial()
	{
		Console.WriteLine("Ads: interstitial asked for");
		m_Requested = true;
	}

	public void CancelAutoShowInterstitial()
	{
		if (m_Requested)
		{
			Console.WriteLine("Ads: interstitial dropped");
		}
		m_Requested = false;
	}

	void Update()
	{
		if (m_Requested && !m_Showing)
		{
			m_Requested = false;
			m_Showing = true;
			Console.WriteLine("Ads: interstitial shown");
			InterstitialPresentedAction?.Invoke();
		}
	}

	// The host's side: the player closes the ad.
	public void CloseInterstitial()
	{
		if (m_Showing)
		{
			m_Showing = false;
			Console.WriteLine("Ads: interstitial closed");
			InterstitialDismissedAction?.Invoke();
		}
	}
}

public static class MenuOfferWall
{
	public static void CheckForUncollectedRewards()
	{
		Console.WriteLine("Offer wall: no uncollected rewards");
	}
}
