/*
 * Drives the on-screen battle interface: Init finds the scene's health texts, health meters,
 * problem panel and timer by object path, fills them from BattleManager and builds one button per
 * special inventory item. Health and indicator methods then update the text, resize the meters or
 * spawn short-lived floating numbers at the player or enemy position. The problem panel is shown
 * and hidden by playing named animations on it, and showing it also starts the timer. Init has to
 * run before any other method, since every looked-up reference is null until it does.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class BattleUIManager : MonoSingleton<BattleUIManager>
{
    /// <summary>
    /// Gets one entry per button built in LoadSpecials, in the same order as the special items
    /// list.
    /// </summary>
    public List<BattleSpecialAttackButton> battleSpecialAttackButtons = new List<BattleSpecialAttackButton>();
	
	//---STATS
	private TextMesh playerHealthTxt;
	private TextMesh enemyHealthTxt;
	private HealthBar playerHealthBar;
	private HealthBar enemyHealthBar;
	
	//---INDICATORS
	public GameObject hitPointIndicator;
    public GameObject bonusIndicator;

    private GameObject problemUI;
    private TimerBar timerBar;

    private GameObject specialsMenu;
    public GameObject battleSpecialAttackButton;

    private List<InventoryItem> specialsList;

    private Enemy enemy;


	public override void Init()
    {
        problemUI = GameObject.Find("Problem UI");

        // Takes the first active TimerBar in the scene; ShowProblemUI depends on it.
        timerBar = (TimerBar)FindObjectOfType(typeof(TimerBar));

        playerHealthTxt = GameObject.Find("player health/health txt").GetComponent<TextMesh>();
        enemyHealthTxt = GameObject.Find("enemy health/health txt").GetComponent<TextMesh>();
        playerHealthBar = GameObject.Find("player health/health meter").GetComponent<HealthBar>();
        enemyHealthBar = GameObject.Find("enemy health/health meter").GetComponent<HealthBar>();

        // The health bars record the starting health here, and later values are drawn as a
        // percentage of it, so this must come before any SetPlayerHealth or SetEnemyHealth call.
        SetPlayerHealthStart(BattleManager.Instance.GetPlayerHealth());
        SetEnemyHealthStart(BattleManager.Instance.GetEnemyHealth());

        // SetEnemyHealthStart does not write the enemy text, so it is set here.
        enemyHealthTxt.text = BattleManager.Instance.GetEnemyHealth().ToString();
        playerHealthTxt.text = BattleManager.Instance.GetPlayerHealth().ToString();



        //--SPECIALS
        specialsMenu = GameObject.Find("Specials Menu");
        // Every item in this list is cast to InventoryItemSpecial in LoadSpecials, and a cast that
        // fails throws.
        specialsList = InventoryManager.Instance.GetList("specialItems");

        LoadSpecials();

        TranslateTxt();

        
    }
    public void DisplayEnemy( Enemy.Type type )
    {
        Enemy.Instance.AddEnemy(type);
    }
    public void DisplayArena(Arena.Location location)
    {
        Arena.Instance.AddArena(location);
        cameraStartAnimation(location);

    }
    void cameraStartAnimation(Arena.Location location)
    {
        Animation anim = Camera.main.GetComponent<Animation>();
        anim.Play("camera arena start");
    }
    #region SPECIAL ITEMS

    /// <summary>
    /// Lays the buttons out in a row to the right of the specials menu, starting one step away.
    /// With a spacing of 2.3, the first button sits at x + 2.3 and the second at x + 4.6, all 0.1
    /// below the menu and at z -0.1.
    /// </summary>
    public void LoadSpecials()
    {
        



        Vector3 startPos = specialsMenu.transform.position;
        float spacing = 2.3f;
        int buttonNumber = 1;
        foreach (InventoryItemSpecial specialItem in specialsList)
        {

            float positionX = startPos.x + spacing*buttonNumber;
            float positionY = startPos.y-0.1f;
            Vector3 buttonPosition = new Vector3(positionX, positionY, -0.1f);


            // The parent is set after instantiating, so the world position worked out above is
            // kept.
            GameObject specialButton = Instantiate(battleSpecialAttackButton, buttonPosition, Quaternion.identity) as GameObject;
            specialButton.transform.parent = specialsMenu.transform;

            BattleSpecialAttackButton specialAttackButton = specialButton.GetComponent<BattleSpecialAttackButton>();
            
            // Passes the special item to the button's Init before the button is added to the list.
            specialAttackButton.Init(specialItem);
            AddToButtonList(specialAttackButton);

            specialButton.transform.parent = specialsMenu.transform;

            buttonNumber++;
            
        }
    }
    /// <summary>
    /// endBtnTxt is a public field that has to be assigned in the scene, because Init never looks
    /// it up.
    /// </summary>
    private void TranslateTxt()
    {
        endBtnTxt.text = TextManager.GetText("End").ToUpper();
        TextManager.Instance.RequestCharactersInTexture("*");
    }
    void AddToButtonList(BattleSpecialAttackButton button)
    {
        battleSpecialAttackButtons.Add(button);
        
    }

    #endregion

    #region HEALTH AND STUFF

    /// <summary>
    /// Unlike SetEnemyHealthStart, this also writes the number into the text.
    /// </summary>
    public void SetPlayerHealthStart( float amount )
    {
        playerHealthBar.SetUp(amount);
        playerHealthTxt.text = amount.ToString();
    }
    public void SetPlayerHealth(float amount)
    {
        playerHealthTxt.text = amount.ToString();
        playerHealthBar.SetHealthBarSize(amount);
    }
    /// <summary>
    /// Spawns the item's effect at the player, keeps the rotation of the effect prefab and plays
    /// the item's sound.
    /// </summary>
    public void AddHealthEffect(InventoryItemSpecial item)
    {
        Instantiate(item.specialEffect, PlayerController.Instance.transform.position, item.specialEffect.transform.rotation);
        AudioManager.Instance.PlaySound(item.audioClip);
        
    }
    public void SetEnemyHealthStart(float amount)
    {
        enemyHealthBar.SetUp(amount);
    }
    public void SetEnemyHealth(float amount)
    {
        enemyHealthTxt.text = amount.ToString();
        enemyHealthBar.SetHealthBarSize(amount);
    }

    #endregion

    #region INDICATORS

    /// <summary>
    /// Positive amounts turn green and get a "+" sign, so 5 shows "+5". A negative amount already
    /// prints its own minus sign, so -5 shows "-5", and zero shows "0" with the default colour.
    /// </summary>
    public void AddHPIndicatorToPlayer(float amount)
    {
        Vector3 position = PlayerController.Instance.transform.position;
        string addSymbol = string.Empty;
        GameObject hpIndicator = Instantiate(hitPointIndicator, position, Quaternion.identity) as GameObject;
        if ( amount > 0)
        {
            // Reaches HPIndicatorController.BeGreen on the new object.
            hpIndicator.SendMessage("BeGreen");
            addSymbol = "+";
        }
        hpIndicator.transform.FindChild("hp txt").GetComponent<TextMesh>().text = addSymbol + amount.ToString();
    }
    public void AddHPIndicatorToEnemy(float amount)
    {
        Vector3 position = Enemy.Instance.transform.position;
        GameObject hpIndicator = Instantiate(hitPointIndicator, position, Quaternion.identity) as GameObject;
        // A minus sign is always put in front, so an amount of 5 shows "-5".
        hpIndicator.transform.FindChild("hp txt").GetComponent<TextMesh>().text = "-" + amount.ToString();
    }
    public void AddTimeBonus()
    {
        Vector3 position = new Vector3( 0, -0.4f, -7f );
        Instantiate(bonusIndicator, position, Quaternion.identity);
    }
    #endregion

    public void HideProblemUI()
    {

            // Stopping first cuts off any show animation still playing, so the hide animation
            // starts cleanly.
            problemUI.animation.Stop();
            problemUI.animation.Play("Problem Hide");

    }
    public void ShowProblemUI()
    {
        problemUI.animation.Stop();
        if( !BattleManager.Instance.isEnemyDead || !BattleManager.Instance.isPlayerDead )
            problemUI.animation.Play("Problem Show");

        // The timer starts whether or not the show animation was played.
        timerBar.StartTimer();
    }




    public TextMesh endBtnTxt;
}
