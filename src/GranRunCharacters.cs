using UnityEngine;

/// <summary>
/// The character roster: the default character, always unlocked, and the three promo characters.
/// Which ones are unlocked, and the selected one, are kept in PlayerPrefs.
/// </summary>
public class GranRunCharacters
{
	public CostumeCharacter[] Characters = new CostumeCharacter[]
	{
		new CostumeCharacter { characterName = "Classic" },
		new CostumeCharacter { characterName = "Cupid" },
		new CostumeCharacter { characterName = "EasterBunny" },
		new CostumeCharacter { characterName = "Footballer" },
	};

	public CostumeCharacter Cupid { get { return Characters[1]; } }
	public CostumeCharacter EasterBunny { get { return Characters[2]; } }
	public CostumeCharacter Footballer { get { return Characters[3]; } }

	public bool IsCharacterLocked(string characterName)
	{
		return characterName != Characters[0].characterName && PlayerPrefs.GetInt("CharacterUnlocked_" + characterName) == 0;
	}

	public void UnlockSkinAndSelect(string characterName)
	{
		PlayerPrefs.SetInt("CharacterUnlocked_" + characterName, 1);
		PlayerPrefs.SetString("SelectedCharacter", characterName);
		PlayerPrefs.Save();
	}
}
