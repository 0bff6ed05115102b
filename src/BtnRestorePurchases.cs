/*
 * A button that asks IAPManager to restore store purchases on press.
 */
using UnityEngine;

public class BtnRestorePurchases : Button 
{

	public override void OnPress()
	{
		base.OnPress();
		IAPManager.Instance.RestoreTransactions();
	}

	public override void OnRelease()
	{
		base.OnRelease();	
	}	
		

}
