/*
 * Shows one reward card. Init stores the item, sets the OK label, adds the item's icon and fills
 * the two title lines according to the item type. Pressing the card asks RewardsUI for the next
 * reward.
 */
using UnityEngine;

public class RewardsItemBtn : Button {
	
	public enum Type{GOLD,XP,UNLOCK,POTION};
	
	private InventoryItem invItem;
	
	public TextMesh titleAtxt;
	public TextMesh titleBtxt;
	public TextMesh nextBtn;
	
	/// <summary>
	/// Init must run before anything else, because AddIcon and SetupTitle both read invItem.
	/// </summary>
	public void Init(InventoryItem item) {
		invItem = item;
		TranslateTxt();
		AddIcon();
		SetupTitle();
	}
	
	private void TranslateTxt() {		
		nextBtn.text = TextManager.GetText("Ok").ToUpper();
	}
	
	private void AddIcon() {
		//position
		GameObject icon = Instantiate(invItem.icon, transform.position, Quaternion.identity) as GameObject;
		
		//parent icon to btn
		icon.transform.parent = transform;
		
		//center on btn
		icon.transform.position = new Vector3(icon.transform.position.x, icon.transform.position.y+0.6f, icon.transform.position.z);
	}
	
	private void SetupTitle() {
		string atxt = string.Empty;
		string btxt = string.Empty;
		
		// Gear types read as unlocked, potions and specials as collected. Gold and XP amounts come from
		// RewardsManager, not the item. Any other type leaves both lines blank.
		if(invItem.inventoryType == InventoryItem.InventoryType.ARMOR || 
			invItem.inventoryType == InventoryItem.InventoryType.HELMET || 
			invItem.inventoryType == InventoryItem.InventoryType.SHIELD || 
			invItem.inventoryType == InventoryItem.InventoryType.WEAPON){
				atxt = TextManager.GetText("Unlocked New Item").ToUpper();
				btxt = TextManager.GetText(invItem.title).ToUpper();
		}else if(invItem.inventoryType == InventoryItem.InventoryType.POTION || invItem.inventoryType == InventoryItem.InventoryType.SPECIAL){
				atxt = TextManager.GetText("You Collected").ToUpper();
				// POTION and SPECIAL both get "Potion" appended; for example, a title "Fire" shows
				// "FIRE POTION".
				btxt = TextManager.GetText(invItem.title).ToUpper()+" "+TextManager.GetText("Potion").ToUpper();
		}else if(invItem.inventoryType == InventoryItem.InventoryType.REWARDGOLD) {
				atxt = TextManager.GetText("You Earned").ToUpper();
				btxt = RewardsManager.Instance.GetGoldBonusAmount().ToString()+" "+TextManager.GetText("Gold").ToUpper();
		}else if(invItem.inventoryType == InventoryItem.InventoryType.REWARDXP) {
				atxt =TextManager.GetText("You Earned").ToUpper();
				// The XP amount comes from RewardsManager, and the item's translated title serves
				// as the unit label.
				btxt = RewardsManager.Instance.GetXpBonusAmount().ToString()+" "+TextManager.GetText(invItem.title).ToUpper();
		}else if(invItem.inventoryType == InventoryItem.InventoryType.REWARDGDAILYBONUS){
				atxt =TextManager.GetText("You Earned").ToUpper()+" "+TextManager.GetText("The").ToUpper()+" "+TextManager.GetText(invItem.title).ToUpper();
				// The daily bonus line reads the dailyBonusGold field, not a method as the gold
				// case does.
				btxt = RewardsManager.Instance.dailyBonusGold.ToString()+" "+TextManager.GetText("Gold").ToUpper();
		}		
		titleAtxt.text = atxt;
		titleBtxt.text = btxt;
	}
	
	public override void OnPress() {
		base.OnPress();
		// Any press advances to the next reward; the base Button handling runs first.
		RewardsUI.Instance.NextItem();
	}
	
	public override void OnRelease() {
		base.OnRelease();
	}
}
