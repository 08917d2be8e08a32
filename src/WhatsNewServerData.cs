/// <summary>
/// What the what's-new server says: the newest version.
/// </summary>
public class WhatsNewServerData
{
	public string versionCode;
}
