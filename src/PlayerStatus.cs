/*
 * Exposes the player's stats as properties. Gold, XP and the four math levels read and write
 * GameData directly. Equipped gear is stored in GameData as item names, and each property read
 * resolves the name through InventoryManager.GetItemByName. Attack, health and defence are
 * recomputed from that gear on every read. Start fills in default armor, weapon and helmet when
 * those slots are empty. SetActiveItem both adds an item to the inventory and records its name as
 * the active one for its type.
 */
using UnityEngine;

public class PlayerStatus : MonoSingleton<PlayerStatus> {	
	public enum MathLevel{BASIC,INTERMEDIATE,ADVANCED,MASTER};
	
	/// <summary>
	/// The setter discards the value, so assigning attack, healthPoints or defence has no effect;
	/// they are always derived from gear.
	/// </summary>
	public int attack{
		get{return GetAttackAmount();}
		set{}
	}
	
	public int healthPoints{
		get{return GetHealthPoints();}
		set{}
	}
	
	public int defence{
		get{return GetDefenceAmount();}
		set{}
	}
	
	public int gold{
		get{return GameData.GOLD;}
		set{GameData.GOLD = value;}
	}
	
	public int xpPoints{
		get{return GameData.XP;}
		set{GameData.XP = value;}
	}
	
	public InventoryItem currentWeapon {
		get {return ReturnCurrentItem(InventoryItem.InventoryType.WEAPON);}
		set {SetActiveItem(value);}
	}
	
	public InventoryItem currentShield {
		get {return ReturnCurrentItem(InventoryItem.InventoryType.SHIELD);}
		set {SetActiveItem(value);}
	}
	
	public InventoryItem currentHelmet {
		get {return ReturnCurrentItem(InventoryItem.InventoryType.HELMET);}
		set {SetActiveItem(value);}
	}
	
	public InventoryItem currentArmor {
		get {return ReturnCurrentItem(InventoryItem.InventoryType.ARMOR);}
		set {SetActiveItem(value);}
	}	
	
	public MathLevel playerAdditionLevel{
		get{return GameData.PLAYER_ADDITION_LEVEL;}
		set{GameData.PLAYER_ADDITION_LEVEL = value;}
	}
	
	public MathLevel playerSubtractionLevel{
		get{return GameData.PLAYER_SUBTRACTION_LEVEL;}
		set{GameData.PLAYER_SUBTRACTION_LEVEL = value;}
	}
	
	public MathLevel playerMultiplicationLevel{
		get{return GameData.PLAYER_MULTIPLICATION_LEVEL;}
		set{GameData.PLAYER_MULTIPLICATION_LEVEL = value;}
	}
	
	public MathLevel playerDivisionLevel{
		get{return GameData.PLAYER_DIVISION_LEVEL;}
		set{GameData.PLAYER_DIVISION_LEVEL = value;}
	}	
	
	void Start () {
		SetUpDefaults();
	}
	
	/// <summary>
	/// There is no default shield, so until one is set, defence comes only from armor and helmet.
	/// </summary>
	private void SetUpDefaults() {
		if(currentArmor == null){
			SetActiveItem(InventoryManager.Instance.GetItemByName("Armor Leather"));
		}
		if(currentWeapon == null){
			SetActiveItem(InventoryManager.Instance.GetItemByName("Sword Wooden"));
		}
		if(currentHelmet == null){
			SetActiveItem(InventoryManager.Instance.GetItemByName("Helmet Hair"));
		}
	}
	
	private InventoryItem ReturnCurrentItem(InventoryItem.InventoryType type) {	
		InventoryItem invItem = null;
		switch(type){
			// ARMOR shares the default label, so any type not listed below resolves the stored
			// armor name.
			case InventoryItem.InventoryType.ARMOR: default: invItem = InventoryManager.Instance.GetItemByName(GameData.CURRENT_ARMOR); break;
			case InventoryItem.InventoryType.WEAPON: invItem = InventoryManager.Instance.GetItemByName(GameData.CURRENT_WEAPON); break;
			case InventoryItem.InventoryType.SHIELD: invItem = InventoryManager.Instance.GetItemByName(GameData.CURRENT_SHIELD); break;
			case InventoryItem.InventoryType.HELMET: invItem = InventoryManager.Instance.GetItemByName(GameData.CURRENT_HELMET); break;		
		}		
		return invItem;
	}
	
	/// <summary>
	/// With no weapon, attack is just the base amount; for example, base 3 with a weapon of power 4
	/// gives 7.
	/// </summary>
	private int GetAttackAmount() {
		//take base amount, add weapons
		int amount = GameManager.playerBaseAttackAmount;
		if(currentWeapon != null) amount += currentWeapon.attackPower;
		
		return amount;
	}
	
	/// <summary>
	/// Health is base health plus total defence; for example, base 20 with armor 5 and helmet 2
	/// gives 27.
	/// </summary>
	private int GetHealthPoints() {
		//take base amount, add armor, helmet, shields
		int amount = GameManager.playerBaseHealthPoints + GetDefenceAmount();
		return amount;
	}
	
	private int GetDefenceAmount() {
		int amount = 0;
		
		if(currentShield != null) amount += currentShield.defence;
		if(currentHelmet != null) amount += currentHelmet.defence;
		if(currentArmor != null) amount += currentArmor.defence;
		
		return amount;
	}
	
	
	/// <summary>
	/// Any type outside the four gear types is still added to the inventory, but no active name is
	/// recorded for it.
	/// </summary>
	public void SetActiveItem(InventoryItem item) {
		//unlock item	
		InventoryManager.Instance.AddItemToInventory(item);
		//set item to active
		switch(item.inventoryType){
			case InventoryItem.InventoryType.WEAPON: 
				GameData.CURRENT_WEAPON = item.name;
				break;
			case InventoryItem.InventoryType.SHIELD: 
				GameData.CURRENT_SHIELD = item.name; 
				break;
			case InventoryItem.InventoryType.HELMET: 
				GameData.CURRENT_HELMET = item.name; 
				break;				
			case InventoryItem.InventoryType.ARMOR: 
				GameData.CURRENT_ARMOR = item.name; 
				break;				
		}
	}
	
	/// <summary>
	/// Compares item with == against the item looked up by its stored name, so a match depends on
	/// GetItemByName returning an instance equal to the one passed in.
	/// </summary>
	public bool CompaireItemWithActive(InventoryItem item) {
		switch(item.inventoryType){
			case InventoryItem.InventoryType.WEAPON: 					
				if(currentWeapon == item) return true;
				else return false;
			case InventoryItem.InventoryType.SHIELD: 
				if(currentShield == item) return true;
				else return false;
			case InventoryItem.InventoryType.HELMET: 
				if(currentHelmet == item) return true;				
				else return false;			
			case InventoryItem.InventoryType.ARMOR: 
				if(currentArmor == item) return true;
				else return false;
			default: 
				return false;
		}	
	}
}
