/// <summary>
/// The game's only language is English, whose keys are their text.
/// </summary>
public static class XLocalization
{
	public static string Get(string key)
	{
		return key;
	}
}
