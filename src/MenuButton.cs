/*
 * On release, sends the named message with its parameter to the target; SimulateButtonTap runs
 * press, then release.
 */
using UnityEngine;

public class MenuButton : Button
{
	public GameObject target;
	public string message;
	public string parameter;

	public override void OnRelease()
	{
		base.OnRelease();
		target.SendMessage(message, parameter);
	}

	public void SimulateButtonTap()
	{
		OnPress();
		OnRelease();
	}
}
