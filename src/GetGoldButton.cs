/*
 * On release, forwards a tap to the linked goldButton menu button.
 */
using UnityEngine;

public class GetGoldButton : Button
{

	public MenuButton goldButton;

	public override void OnPress()
	{
		base.OnPress();
	}

	public override void OnRelease()
	{
		base.OnRelease();
		goldButton.SimulateButtonTap();
	}
}
