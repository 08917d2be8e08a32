/// <summary>
/// One entry of the character roster.
/// </summary>
public class CostumeCharacter
{
	public string characterName;
}
