using UnityEngine;
using System.Collections;

public class Utility
{
	public static string FormatTime(int time)
	{
		return time.ToString("00");
	}

	/// <summary>
	/// Plays the clip and waits its length; without that clip, a short fixed wait stands in for it.
	/// </summary>
	public static IEnumerator PlayClip(Animation animation, string clipName)
	{
		if (animation != null && animation[clipName] != null)
		{
			animation.Play(clipName);
			yield return new WaitForSeconds(animation[clipName].clip.length);
		}
		else
		{
			yield return new WaitForSeconds(0.5f);
		}
	}
}
