using UnityEngine;

public class Utility
{
	public static string FormatTime(int time)
	{
		return time.ToString("00");
	}
}
