using UnityEngine;

/// <summary>
/// A 7-day promo's progress, read from the saved game under its PromoName.
/// </summary>
public class DayPromoData
{
	public string PromoName;
	public int NumberDaysCompleted;

	public void LoadData()
	{
		NumberDaysCompleted = PlayerPrefs.GetInt(PromoName + "DaysCompleted");
	}
}
