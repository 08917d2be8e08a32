/// <summary>
/// The costumes menu, holding the character roster.
/// </summary>
public class MenuCostume : IMenu
{
	public GranRunCharacters Characters = new GranRunCharacters();
}
