/*
 * When the button is released, it asks the Alert singleton to run the method named by methodName.
 */
using UnityEngine;

public class AlertButton : Button
{
	public string methodName = string.Empty;

	
	public override void OnPress ()
	{
		base.OnPress ();
	}
	
	public override void OnRelease ()
	{
		base.OnRelease ();
		Alert.Instance.SendMessage(methodName);	
	}
	
}
