/*
 * Debug-only button: on release, adds 100 XP and refreshes shop stats.
 */
using UnityEngine;

public class BtnAddXP : Button 
{
	public override void OnPress(){}

	public override void OnRelease()
	{
		if (GameManager.Instance.debug)
		{
			PlayerStatus.Instance.xpPoints += 100;	
			ShopUI.Instance.SetPlayerStats();
		}
	}
}
