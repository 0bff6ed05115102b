/*
 * Wraps the Unibill store library: Init attaches handlers and starts the biller, purchases are
 * requested through PurchaseItem, and results arrive later in the On* callbacks. A purchase
 * requested before the biller reports ready is held in waitingForPurchase and replayed from
 * OnBillerReady. Completed and restored purchases are routed by the loaded scene name to the title
 * screen or shop managers, or written straight into GameData unlock flags. PurchaseItem and
 * RestoreTransactions show a wait alert that the callbacks later hide or replace.
 */
using UnityEngine;
using System;

public class IAPManager : MonoSingletonPersistent<IAPManager>
{

	PurchasableItem[] items;
	/// <summary>
	/// Store id of a purchase requested before the biller was ready; empty means none is pending,
	/// and only the latest request is kept.
	/// </summary>
	string waitingForPurchase = string.Empty;
	/// <summary>
	/// Static, so readiness is shared by every reference to the class; it stays false when Init
	/// returns early.
	/// </summary>
	public static bool isReady = false;

	public override void Init()
	{
		// Paid builds skip all billing setup, so no handlers are attached and isReady never
		// becomes true.
		if (GameManager.Instance.paid)
			return;

		// Without the inventory resource the manager disables its own GameObject instead of
		// starting the biller.
		if (Resources.Load("unibillInventory") == null)
		{
			Debug.LogError("You must define your purchasable inventory within the inventory editor!");
			gameObject.SetActive(false);
			return;
		}

		// Handlers are attached before Initialise so the ready callback cannot be missed;
		// OnDestroy detaches the same five.
		Unibiller.onBillerReady += OnBillerReady;
		Unibiller.onTransactionsRestored += OnTransactionsRestored;
		Unibiller.onPurchaseCancelled += OnCancelled;
		Unibiller.onPurchaseFailed += OnFailed;
		Unibiller.onPurchaseComplete += OnPurchased;
		Unibiller.Initialise();

		return;
	}



	private void OnBillerReady(UnibillState state)
	{	

		// SUCCESS_WITH_ERRORS also counts as usable. Replaying the pending id through PurchaseItem
		// now takes its ready branch, which clears waitingForPurchase.
		if (state == UnibillState.SUCCESS || state == UnibillState.SUCCESS_WITH_ERRORS)
		{
			isReady = true;			
			if (waitingForPurchase != string.Empty)
				PurchaseItem(waitingForPurchase);

			// for testing so we can buy the same item multiple times
			if(GameManager.Instance.debug) 
			{
				// Wiping stored transactions in debug builds lets non-consumables be bought again.
				Unibiller.clearTransactions();
			}
		}
		else if (state == UnibillState.CRITICAL_ERROR)
		{
			Debug.Log("OnBillerReady:" + state);
		}
	}


	private void OnTransactionsRestored (bool success)
	{
		if (success)
		{
			Debug.Log("Transactions restored.");
			
			// Once set, later RestoreTransactions calls return at once; on failure it stays false
			// so the user can retry.
			GameManager.DidRestorePurchases = true;

			Alert.Instance.ShowOKAlert(TextManager.GetText("Success").ToUpper(), TextManager.GetText("Alert Purchases Restored"));	
			
			// When purchasing from the shop, the shop handles setting the settings correctly, 
			// When the purchase is restored we set the settings here.
			if (Application.loadedLevelName == "TitleScreen")
			{
				// On the title screen each single-operator product is handed to
				// TitleScreenManager, while the all-operators bundle sets the three unlock flags
				// directly.
				if (Unibiller.GetPurchaseCount("com.cyrobex.math.subtraction") > 0) 
				TitleScreenManager.Instance.IAPComplete("com.cyrobex.math.subtraction");
				
				if (Unibiller.GetPurchaseCount("com.cyrobex.math.multiplication") > 0) 
				TitleScreenManager.Instance.IAPComplete("com.cyrobex.math.multiplication");
				
				if (Unibiller.GetPurchaseCount("com.cyrobex.math.division") > 0) 
				TitleScreenManager.Instance.IAPComplete("com.cyrobex.math.division");
				
				if (Unibiller.GetPurchaseCount("com.cyrobex.math.alloperators") > 0) 
				{
					GameData.MATH_TYPE_UNLOCKED_SUBTRACTION = true;
					GameData.MATH_TYPE_UNLOCKED_MULTIPLICATION = true;
					GameData.MATH_TYPE_UNLOCKED_DIVISION = true;
				}
			}

			// In the shop only the coin doubler goes through ShopManager; operator unlocks are
			// written straight to GameData. A restore in any other scene only shows the alert and
			// sets the flag.
			if (Application.loadedLevelName == "Shop")
			{
				if (Unibiller.GetPurchaseCount("com.cyrobex.math.coindoubler") > 0) 
					ShopManager.Instance.IAPComplete("com.cyrobex.math.coindoubler");


				if (Unibiller.GetPurchaseCount("com.cyrobex.math.subtraction") > 0) 
					GameData.MATH_TYPE_UNLOCKED_SUBTRACTION = true;
				
				if (Unibiller.GetPurchaseCount("com.cyrobex.math.multiplication") > 0) 
					GameData.MATH_TYPE_UNLOCKED_MULTIPLICATION = true;
				
				if (Unibiller.GetPurchaseCount("com.cyrobex.math.division") > 0) 
					GameData.MATH_TYPE_UNLOCKED_DIVISION = true;
				
				if (Unibiller.GetPurchaseCount("com.cyrobex.math.alloperators") > 0) 
				{
					GameData.MATH_TYPE_UNLOCKED_SUBTRACTION = true;
					GameData.MATH_TYPE_UNLOCKED_MULTIPLICATION = true;
					GameData.MATH_TYPE_UNLOCKED_DIVISION = true;
				}
			}

		}
		else
		{
			Alert.Instance.ShowOKAlert(TextManager.GetText("Failed").ToUpper(), TextManager.GetText("Alert Purchases Not Restored"));
		}
	}

	/// <summary>
	/// Routes the finished purchase by scene name, closes the wait alert opened in PurchaseItem,
	/// then saves all game data so the unlock persists.
	/// </summary>
	private void OnPurchased(PurchasableItem item)
	{

		if (Application.loadedLevelName == "TitleScreen")
			TitleScreenManager.Instance.IAPComplete(item.Id);

		
		if (Application.loadedLevelName == "Shop")
		ShopManager.Instance.IAPComplete(item.Id);


		// Hide the alert box
		Alert.Instance.HideAlert();


		GameData.SaveAll();
	
		Debug.Log("Purchase OK: " + item.Id);
		
		Debug.Log (string.Format("{0} has now been purchased {1} times.", item.name, Unibiller.GetPurchaseCount(item)));

	}

	private void OnCancelled(PurchasableItem item)
	{
		Debug.Log("Purchase cancelled: " + item.Id);
	}

	private void OnFailed(PurchasableItem item)
	{
		// The failure alert is suppressed when no app store is configured; the failure is still
		// logged.
		if (GameManager.Instance.appStore != GameManager.AppStore.None)
		Alert.Instance.ShowOKAlert(TextManager.GetText("Failed").ToUpper(), TextManager.GetText("Alert Purchase Failed"));
		
		Debug.Log("Purchase failed: " + item.Id);
	}

	public void PurchaseItem(string purchasableId)
	{
		Debug.Log("IAPMANAGER PurchaseItem " + purchasableId);
		
		Alert.Instance.ShowOKAlert(TextManager.GetText("Please Wait").ToUpper(), TextManager.GetText("Alert Communicating With Store"));
		// Check if the product is already owned.
		PurchasableItem item = Unibiller.GetPurchasableItemById(purchasableId);		
		// Only NonConsumable items with a purchase count above zero are refused, so consumables
		// can be bought repeatedly.
		if (Unibiller.GetPurchaseCount(purchasableId) > 0 && item.PurchaseType == PurchaseType.NonConsumable)
		{
			Alert.Instance.ShowOKAlert(TextManager.GetText("Alert").ToUpper(), TextManager.GetText("Alert Already Owned"));
			return;
		}

		// When not ready, the id is stored and OnBillerReady replays it, so a tap during startup
		// still buys once the biller succeeds; a later tap overwrites an earlier pending id.
		if (isReady) 
		{
			waitingForPurchase = string.Empty;
			Unibiller.initiatePurchase(purchasableId);
			Debug.Log("Purchase item: isReady " + purchasableId);
		}
		else 
		{
			waitingForPurchase = purchasableId;
			Debug.Log("Purchase item: not Ready, waitingForPurchase " + purchasableId);
		}
	}

	public void RestoreTransactions()
	{

		// Returns without contacting the store once a successful restore has set this flag.
		if (GameManager.DidRestorePurchases)
			return;

		Debug.Log("Restoring Transactions");	

		Alert.Instance.ShowOKAlert(TextManager.GetText("Please Wait").ToUpper(), TextManager.GetText("Alert Communicating With Store"));
		Unibiller.restoreTransactions();
   	}
   	
	/// <summary>
	/// Restores without the guard or the wait alert; results still arrive in
	/// OnTransactionsRestored.
	/// </summary>
	private void RestoreTransactionsQuiet()
	{

		Debug.Log("Restoring Transactions");	
		
		Unibiller.restoreTransactions();
   	}
   	
   	
   	/// <summary>
   	/// Looks up the item by store id and returns the localized price text that shop buttons show
   	/// for IAP items.
   	/// </summary>
   	public string ReturnTranslatedPrice(string purchableId)
   	{
		PurchasableItem item = Unibiller.GetPurchasableItemById(purchableId);
		Debug.Log("item.localizedPriceString " +item.Id + " " + item.localizedPriceString);
		return item.localizedPriceString;
   	}
   	

	/// <summary>
	/// Detaches the handlers attached in Init so the static Unibiller events no longer call into
	/// this destroyed object.
	/// </summary>
	void OnDestroy()
	{
		Unibiller.onBillerReady -= OnBillerReady;
		Unibiller.onTransactionsRestored -= OnTransactionsRestored;
		Unibiller.onPurchaseCancelled -= OnCancelled;
		Unibiller.onPurchaseFailed -= OnFailed;
		Unibiller.onPurchaseComplete -= OnPurchased;
		Debug.Log("Good Bye");
	}
}
