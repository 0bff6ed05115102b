/*
 * Shop entry for one InventoryItem. Init sets the localized title and labels, derives an ItemState
 * from ownership, equip status, lock and item type, and adds the icon. SetButtonState shows one of
 * eight action sub-buttons and fills the cost, count and stat text for that state. OnRelease
 * dispatches on the same state to buying, in-app purchase, equipping or a not-enough-XP alert.
 * Child text meshes are found by path on first use and then cached.
 */
using UnityEngine;

public class ShopItemButton : Button
{

	public InventoryItem invItem;
	
	Renderer iconRenderer;
	Renderer iconBGRenderer;
	
	public GameObject btnBuy;
	public GameObject btnLocked;
	public GameObject btnEquip;
	public GameObject btnActive;
	public GameObject btnSpecialBuyActive;
	public GameObject btnSpecialBuy;
	public GameObject btnIAP;
	public GameObject btnIAPOwned;
	
	TextMesh titleTxt;		
	TextMesh countTxt;
	TextMesh costTxt;
	TextMesh attackTxt;
	TextMesh defenceTxt;
	TextMesh xpTxt;
	Transform itemAttack;
	Transform itemDefence;
	
	
	bool isLocked;
	bool isOwned;
	bool isActivated;
	bool isCurrentPlayerItem;
	
	/// <summary>
	/// Found once in Awake by type; used for current-item checks, equipping and refreshing player
	/// stats.
	/// </summary>
	ShopUI ShopUI;
	
	public ItemState itemState;
	
	public TextMesh[] buyBtnTxts;
	public TextMesh equipBtnTxt;	
	public TextMesh coinDoublerTxt;	
	

//Setup
	void Awake()
	{
		ShopUI = FindObjectOfType(typeof (ShopUI)) as ShopUI;

		// These two children are what HideStats switches off for special and IAP items.
		itemAttack = transform.Find("Item Attack");
		itemDefence = transform.Find("Item Defence");

	}


	/// <summary>
	/// invItem must be assigned, for example through SetItem, before this runs, since every step
	/// reads it.
	/// </summary>
	public void Init()
	{		
		SetTitleText(invItem.title);			
		TranslateTxt();
		SetButtonType();
		AddIcon();
	}

	private void TranslateTxt()
	{
		foreach(TextMesh t in buyBtnTxts)
		{
			t.text = TextManager.GetText("Buy").ToUpper();
		}

		equipBtnTxt.text = TextManager.GetText("Equip").ToUpper();
		
		if (invItem.name == "coindoubler")
		{
			coinDoublerTxt.text = TextManager.GetText("Coin Doubler Description");
		}		
	}	

	/// <summary>
	/// Checks run in priority order: SPECIAL and IAP items follow their own rules first. After that
	/// an owned item not in use is EQUIP, an owned item in use or the current player item is
	/// ACTIVE, then LOCKED, else BUY. So an owned, unequipped item shows EQUIP even when its XP
	/// threshold is not met.
	/// </summary>
	public void SetButtonType()
	{
		isActivated = ShopUI.IsCurrentInventory(invItem);
		isCurrentPlayerItem = isActivated;
		
		if (invItem.invCount > 0)
		{
			isOwned = true;
		}
		
		isLocked = invItem.checkedLocked();

		
		if (invItem.inventoryType == InventoryItem.InventoryType.SPECIAL)
		{
			if (isOwned)
			{		
				SetButtonState(ItemState.SPECIALACTIVE);
			}
			else
			{
				SetButtonState(ItemState.SPECIAL);
			}
			
		}
		
		else if (invItem.inventoryType == InventoryItem.InventoryType.IAP)
		{
		
			// Only the coin doubler has an owned state, read from GameData; every other IAP item
			// shows the store button.
			if (GetName() == "coindoubler" && GameData.HAS_COIN_DOUBLER)
			{
				SetButtonState(ItemState.IAPOWNED);
			}
			else
			{
				SetButtonState(ItemState.IAP);
			}
		}
		
	
		else if (isOwned && !isActivated)
		{	
			SetButtonState(ItemState.EQUIP);
		}
		else if (isOwned && isActivated || isCurrentPlayerItem)
		{	
			SetButtonState(ItemState.ACTIVE);
		}
		else if (isLocked) 
		{
			SetButtonState(ItemState.LOCKED);
		}
		else if (!isLocked && !isOwned)
		{
			SetButtonState(ItemState.BUY);
		}
	}
	
	void AddIcon()
	{
		// The icon sits 0.1 lower in z than the button and is parented to it so it moves with the
		// button.
		var zdepth = transform.position.z - 0.1f; 
		GameObject iconObj = Instantiate(invItem.icon, 
		new Vector3(transform.position.x, transform.position.y, zdepth ),   
		Quaternion.identity) as GameObject;

		iconObj.transform.parent = transform;
	}


//Actions

	public void SetButtonState(ItemState state)
	{	
		itemState = state;

		// All eight sub-buttons are switched off first, so only the one for the new state stays
		// visible.
		ResetBtns();

		switch(state)
		{
			
			case ItemState.ACTIVE:
				btnActive.SetActive(true);
				SetCostText(string.Empty);
				SetCountText(string.Empty);
				SetStatsText();
				break;

			case ItemState.BUY:
				btnBuy.SetActive(true);
				SetCostText(invItem.cost.ToString());
				SetCountText(string.Empty);
				SetStatsText();
				break;
				
			case ItemState.LOCKED:
				btnLocked.SetActive(true);
				SetCostText(string.Empty);
				SetCountText(string.Empty);
				SetStatsText();				
				SetXPText();
				break;
				
			case ItemState.SPECIAL:
				btnSpecialBuy.SetActive(true);
				SetCountText(invItem.invCount.ToString());
				SetCostText(invItem.cost.ToString());
				HideStats();
				break;
				
			case ItemState.SPECIALACTIVE:
				btnSpecialBuyActive.SetActive(true);
				SetCountText(invItem.invCount.ToString());
				SetCostText(invItem.cost.ToString());
				HideStats();
				break;
				
			case ItemState.IAP:
				btnIAP.SetActive(true);
				SetCountText(string.Empty);
				SetCostText(invItem.cost.ToString());
				HideStats();
				break;
			
			case ItemState.IAPOWNED:
				btnIAPOwned.SetActive(true);
				SetCountText(string.Empty);
				HideCost();
				HideStats();
				break;
				
			// EQUIP has no case of its own and lands here.
			default:
				btnEquip.SetActive(true);
				SetCostText(string.Empty);
				SetCountText(string.Empty);
				SetStatsText();
				break;
		}
	}
	
	void ResetBtns()
	{
		btnBuy.SetActive(false);
		btnActive.SetActive(false);
		btnLocked.SetActive(false);
		btnEquip.SetActive(false);
		btnSpecialBuyActive.SetActive(false);
		btnSpecialBuy.SetActive(false);
		btnIAP.SetActive(false);
		btnIAPOwned.SetActive(false);
		
	}
	
	void HideStats()
	{
		itemAttack.gameObject.SetActive(false);
		itemDefence.gameObject.SetActive(false);
	}
	
	void HideCost()
	{
		// Shares the cached costTxt with SetCostText, so whichever runs first does the lookup.
		if (costTxt == null)
		{	
			costTxt = transform.FindChild("Cost txt").GetComponent<TextMesh>();
		}
		costTxt.text = string.Empty;
	}


	public override void OnPress(){
		base.OnPress();
		
		if (isActivated || isCurrentPlayerItem)
			return;
	}

	public override void OnRelease(){
		base.OnRelease();
		
		// The current player item ignores taps, except a SPECIALACTIVE item, which can be bought
		// again.
		if (itemState != ItemState.SPECIALACTIVE && isCurrentPlayerItem)
			return;
		
		if (itemState == ItemState.SPECIAL)
		{					
			ShopManager.Instance.BuyItem(invItem);
		}
		else if (itemState == ItemState.SPECIALACTIVE)
		{					
			ShopManager.Instance.BuyItem(invItem);
		}
		else if (itemState == ItemState.IAP)
		{

			// The store id is the fixed prefix plus the item name; with the parent gate enabled
			// the id goes to the gate instead of straight to purchase.
			if (GameManager.useParentGate)
			{
				ParentGate.Instance.ShowParentGateProduct("com.cyrobex.math." + invItem.name);
			}
			else
			{
				IAPManager.Instance.PurchaseItem("com.cyrobex.math." + invItem.name);
			}
		}
		
		else if (itemState == ItemState.EQUIP)
		{
			ShopUI.SetPlayerCurrentItem(invItem);
			PlayerController.Instance.ShowNewGear();
		}
		else if (itemState == ItemState.LOCKED)
		{
			Alert.Instance.ShowOKAlert(TextManager.GetText("Alert").ToUpper(), TextManager.GetText("Alert Not Enough XP"));
		}
		else if (itemState == ItemState.BUY)
		{
			ShopManager.Instance.BuyItem(invItem);
		}		

		
		// Runs after every action that got past the early return, so the shown stats reflect the
		// change.
		ShopUI.SetPlayerStats();
		
	}
	
	void ActivateIcon()
	{
		isActivated = true;
	}
	
	void DeActivateIcon()
	{
		isActivated = false;
	}

//set Text
	public void SetTitleText(string newtext)
	{
		if (titleTxt == null)
		{	
			titleTxt = transform.FindChild("Title txt").GetComponent<TextMesh>();
		}
			titleTxt.text = TextManager.GetText(newtext);
		
	}
	

	public void SetStatsText()
	{
		if (attackTxt == null)
		{	
			attackTxt = transform.FindChild("Item Attack/Attack txt").GetComponent<TextMesh>();
		}
		
		if (defenceTxt == null)
		{	
			defenceTxt = transform.FindChild("Item Defence/Defence txt").GetComponent<TextMesh>();
		}
		
		attackTxt.text = invItem.attackPower.ToString();
		defenceTxt.text = invItem.defence.ToString();
	}

	public void SetCountText(string count)
	{
		if (countTxt == null)
		{	
			countTxt = transform.FindChild("Count txt").GetComponent<TextMesh>();
		}
			countTxt.text = count;
	}

	public void SetCostText(string cost)
	{
		if (costTxt == null)
		{	
			costTxt = transform.FindChild("Cost txt").GetComponent<TextMesh>();
		}
		
		
		// For IAP items the passed cost is replaced by the store's localized price for the
		// prefixed id, so invItem.cost is never shown for them.
		if (invItem.inventoryType == InventoryItem.InventoryType.IAP)
		{
			cost = IAPManager.Instance.ReturnTranslatedPrice("com.cyrobex.math." + invItem.name);
			cost = ConvertToCurrency(cost);
		}
		
		costTxt.text = cost;
	}
	
	public void SetXPText()
	{
		if (xpTxt == null)
		{	
			// Unlike the other texts, this one lives under the locked sub-button; SetButtonState
			// fills it only in the LOCKED case.
			xpTxt = transform.Find("Btn Locked/XP txt").GetComponent<TextMesh>();
		}
			xpTxt.text = invItem.xpUnlock.ToString();
	}
	
	
	
	string ConvertToCurrency (string cost)
	{
		return cost;
	}
	
	
//Setter	
	public void SetItem(InventoryItem item)
	{
		invItem = item;
	}
	
	public string GetName()
	{
		return invItem.name;
	}

//Generic

	public enum ItemState
	{
		BUY,
		LOCKED, 
		EQUIP,
		ACTIVE,
		SPECIAL,
		SPECIALACTIVE,
		IAP,
		IAPOWNED	
	}
	
}
