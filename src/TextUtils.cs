/// <summary>
/// Formats seconds as minutes:seconds, dropping the fraction; 94.5 gives 01:34.
/// </summary>
public static class TextUtils
{
	public static string TimeFormater(float seconds)
	{
		int total = (int)seconds;
		return string.Format("{0:00}:{1:00}", total / 60, total % 60);
	}
}
