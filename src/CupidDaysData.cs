/// <summary>
/// The Cupid 7-day promo's progress: a static face over its DayPromoData.
/// </summary>
public static class CupidDaysData
{
	static DayPromoData m_Data = new DayPromoData { PromoName = "Cupid" };

	public static int NumberDaysCompleted { get { return m_Data.NumberDaysCompleted; } }

	public static void LoadData()
	{
		m_Data.LoadData();
	}
}
