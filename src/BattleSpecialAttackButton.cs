/*
 * Shows one special inventory item as a battle button with a title, an icon and a count. Pressing
 * a health item heals at once through BattleManager, but spends the item one second later;
 * usesPending holds those unspent presses so the press check subtracts them. Pressing an attack
 * item only toggles isActivated, which BattleManager.GetActiveSpecialAttackButtons reads, and
 * UseSpecial later spends it. The three slate objects show the button's state, with one enabled at
 * a time.
 */
using System.Collections;
using UnityEngine;

public class BattleSpecialAttackButton : Button
{
    public InventoryItemSpecial invItem;
    public int itemAmount;
    public bool isActivated;

    private PlayerController playerController;
    // Health items pressed whose delayed spend has not come yet.
    private int usesPending;

    public GameObject slateDefault;
    public GameObject slateActive;
    public GameObject slateDeactive;

    private TextMesh itemAmountTxt;
    private TextMesh itemTitleTxt;

    public void Init(InventoryItemSpecial item)
    {
        invItem = item;
        // Init has to run before any press, because OnPress and UpdateAmount use invItem and these
        // text fields.
        itemAmountTxt = transform.FindChild("item num txt").GetComponent<TextMesh>();
        itemTitleTxt = transform.FindChild("item title txt").GetComponent<TextMesh>();
        playerController = FindObjectOfType(typeof(PlayerController)) as PlayerController;

        itemTitleTxt.text = TextManager.GetText(invItem.title).ToUpper();
        AddIcon();
        DefaultIcon();
        UpdateAmount();
    }

    void AddIcon()
    {
        // Places the icon 0.1 in front of the button and 0.3 above it, parented to the button at
        // half scale.
        var pos = transform.position;
        pos.z -= 0.1f;
        pos.y += 0.3f;
        GameObject icon = Instantiate(invItem.icon, pos, Quaternion.identity) as GameObject;
        icon.transform.parent = transform;
        icon.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
    }

    #region BUTTON METHODS
    public override void OnPress()
    {
        base.OnPress();

        // Presses do nothing once the unspent item count is below 1.
        if (invItem.invCount - usesPending < 1)
            return;

        switch (invItem.specialType)
        {
            case InventoryItemSpecial.SpecialType.HEALTH:
                // A health item is not used when the player's health equals playerMaxHealth
                // exactly.
                if (BattleManager.Instance.GetPlayerHealth() == BattleManager.Instance.playerMaxHealth)
                    break;

                // The heal applies now, while ShowTouch spends the item after one second.
                StartCoroutine(ShowTouch(1));
                BattleManager.Instance.ApplyHealthSpecial(invItem);
                
                break;

            case InventoryItemSpecial.SpecialType.ATTACK:

                // Attack items only switch between the active and default slates here; nothing is
                // spent.
                if (isActivated)
                    DefaultIcon();
                else
                    ActivateIcon();
                
                break;
        }
    }

    public override void OnRelease()
    {
        base.OnRelease();
    }

    public void UseSpecial()
    {
        invItem.invCount--;
        // Every spend counts toward potionsUsed, whatever the item type.
        BattleManager.Instance.potionsUsed++;
        DefaultIcon();
        UpdateAmount();
    }
    #endregion

    #region ICONS
    void UpdateAmount()
    {
        itemAmountTxt.text = invItem.invCount.ToString();

        // When the count drops below 1 it is clamped to 0, and the button shows the deactivated
        // slate with isActivated false.
        if (invItem.invCount < 1)
        {
            invItem.invCount = 0;
            GhostIcon();
        }
    }

    void ActivateIcon()
    {
        ResetSlates();
        slateActive.SetActive(true);
        isActivated = true;
    }

    public void DefaultIcon()
    {
        ResetSlates();
        slateDefault.SetActive(true);
        isActivated = false;
    }

	void GhostIcon()
    {
        isActivated = false;
        ResetSlates();
        slateDeactive.SetActive(true);
    }

    /// <summary>
    /// Turns all three slates off so that each icon method can then enable exactly one.
    /// </summary>
    void ResetSlates()
    {
        slateActive.SetActive(false);
        slateDefault.SetActive(false);
        slateDeactive.SetActive(false);

    }
    #endregion

    IEnumerator ShowTouch(float delay)
    {
        // Counting the press as pending blocks extra presses: with invCount 1, a second press sees
        // 1 - 1 = 0 and returns until the spend.
        usesPending++;
        ActivateIcon();
        yield return new WaitForSeconds(delay);
        usesPending--;
        UseSpecial();
    }
}
