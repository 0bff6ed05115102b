/*
 * Shows the rewards screen one item at a time from RewardsManager's list. Setup shows the
 * pre-battle XP and gold, picks a random title for the battle result and shows the first item.
 * Each NextItem call replaces the shown item with the next one, and for XP, gold and daily bonus
 * items it moves the matching counter to its post-battle value. After the last item it reveals the
 * option buttons and a stats object.
 */
using UnityEngine;
using System.Collections.Generic;

public class RewardsUI : MonoSingleton<RewardsUI>
{
    /// <summary>
    /// Index of the next reward to show; it only grows.
    /// </summary>
    private int nextRewardNum;
    private RewardsItemBtn currentRewardObject;
    
    public GameObject rewardItemBtn;
    public GameObject rewardOptionButtons;
	public GameObject replayBtn;
	public GameObject goldStatus;
	public GameObject XPStatus;
	public GameObject statsItem;
    
    public TextMesh xpTxt;
    public TextMesh goldTxt;
    public TextMesh RewardTitleTxt;
	public TextMesh replayBtnTxt;
	public TextMesh shoppeBtnTxt;
	public TextMesh mapBtnTxt;
	
	List<string> winTxt = new List<string>();
	List<string> loseTxt = new List<string>();


    /// <summary>
    /// Forwards to RewardsManager's list, so both classes read and write one shared list.
    /// </summary>
    public List<InventoryItem> rewardItems {     
        get 
        {
            return RewardsManager.Instance.rewardItems;
        }
        set  
        {
            RewardsManager.Instance.rewardItems = value;
        }
    }



    public void Setup()
    {
        SetupStats();
        SetupTitleText();
        NextItem();
        TranslateTxt();
    }
								
    private void SetupStats()
    {
        xpTxt.text = RewardsManager.Instance.previousXP.ToString();
        goldTxt.text = RewardsManager.Instance.previousGold.ToString();
    }
									
    /// <summary>
    /// Both lists are appended to on every call; Setup calls this once.
    /// </summary>
    private void SetupTitleText() 
    {
        winTxt.Add(TextManager.GetText("Great Job").ToUpper());
        winTxt.Add(TextManager.GetText("Keep It Up").ToUpper());
        winTxt.Add(TextManager.GetText("You Did It").ToUpper());

        loseTxt.Add(TextManager.GetText("Nice Try").ToUpper());
        loseTxt.Add(TextManager.GetText("You Can Do It").ToUpper());
        loseTxt.Add(TextManager.GetText("Not Bad").ToUpper());

        List<string> topLine = new List<string>();

        
        if (GameManager.wonLastBattle) {
            topLine.AddRange(winTxt);
        }
        else
        {
            topLine.AddRange(loseTxt);
        }
        
        // The integer Random.Range excludes the upper bound, so titleIndex always indexes into topLine.
        int titleIndex = UnityEngine.Random.Range(0, topLine.Count);
        RewardTitleTxt.text = topLine[titleIndex];
    }


    public void NextItem()
    {

        // Only one reward object exists at a time; the previous one is destroyed before the next
        // is created or the options appear.
        if (currentRewardObject != null)
        {
            Destroy(currentRewardObject.gameObject);
        }

		AudioManager.Instance.PlaySound(AudioManager.Instance.rewardSound);
        
        if (nextRewardNum < rewardItems.Count)
        {
            Vector3 pos = this.transform.position;
            // The reward takes this object's x and y, with z forced to 10.
            pos.z = 10;
            GameObject rewardBtnObj = Instantiate(rewardItemBtn, pos, Quaternion.identity) as GameObject;
            currentRewardObject = rewardBtnObj.GetComponent<RewardsItemBtn>();
            
            currentRewardObject.Init(rewardItems[nextRewardNum]);
            
            if (rewardItems[nextRewardNum].inventoryType == InventoryItem.InventoryType.REWARDXP)
            {
                UpdateXP();
            }
            
            
            if (rewardItems[nextRewardNum].inventoryType == InventoryItem.InventoryType.REWARDGOLD)
            {
                UpdateGold();
            }
            
            // Shows newGold plus dailyBonusGold, which matches the total SetPlayerGold stored: 40
            // plus 20 displays 60.
            if (rewardItems[nextRewardNum].inventoryType == InventoryItem.InventoryType.REWARDGDAILYBONUS)
            {
                UpdateDailyBonusGold();
            }
            
            nextRewardNum++;
        }
        else
        {
            // Reached on the call after the last item, so five rewards need six calls: Setup's one
            // and five more.
            ShowOptionsButtons();
			ShowTimeFrame();
        }
    }
    


    
    private void ShowOptionsButtons()
    {

        // After a win the replay button is hidden before the options animation plays.
        if (GameManager.wonLastBattle)
        {
           
            replayBtn.SetActive(false);
            
        }

        rewardOptionButtons.animation.Play();
    }
   
   
    private void ShowTimeFrame()
    {
         Vector3 pos = this.transform.position;
        // Placed 0.5 above this object at the same z of 10 used for reward items.
        pos.y += 0.5f;
         pos.z = 10;
        Instantiate(statsItem, pos, Quaternion.identity);
    }
   
    
    private void UpdateGold()
    {
        goldTxt.text =  RewardsManager.Instance.newGold.ToString();
        goldStatus.animation.Play();
    }
    
    
    private void UpdateDailyBonusGold()
    {
        goldTxt.text = (RewardsManager.Instance.newGold + RewardsManager.Instance.dailyBonusGold).ToString();
        goldStatus.animation.Play();
    }
    

	private void UpdateXP()
    {
		xpTxt.text = RewardsManager.Instance.newXP.ToString();
		XPStatus.animation.Play();
    }
    
    
    private void TranslateTxt()
    {
        replayBtnTxt.text = TextManager.GetText("Replay").ToUpper();
        shoppeBtnTxt.text = TextManager.GetText("Shoppe").ToUpper();
        mapBtnTxt.text = TextManager.GetText("Map").ToUpper();
    }
}
