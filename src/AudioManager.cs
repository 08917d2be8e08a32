using UnityEngine;

/// <summary>
/// Plays the menus' sounds through the engine's audio source on the same object.
/// </summary>
public class AudioManager : MonoBehaviour
{
	public static AudioManager Manager;

	public AudioClip MenuBongoTry;
	public AudioClip MenuForward;
	public AudioClip MenuBack;

	void Awake()
	{
		Manager = this;
	}

	public void PlaySound(AudioClip clip)
	{
		GetComponent<AudioSource>().PlayOneShot(clip);
	}

	public static void PlayMenuForward()
	{
		Manager.PlaySound(Manager.MenuForward);
	}

	public static void PlayMenuBack()
	{
		Manager.PlaySound(Manager.MenuBack);
	}
}
