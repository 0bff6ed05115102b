/*
 * Runs one turn-based battle. Init resets the shared GameManager counters, records the start time
 * and the player's health, and starts the battle music. It then waits in a coroutine until
 * QuestManager has a task, shows that task's enemy and arena, and starts the player's turn.
 * SetBattleState drives the loop: a player turn poses a problem, ProblemAttempted plays the
 * player's animation and hands over to the enemy turn, and the enemy's attack damages the player
 * and returns the turn. When either side reaches zero health, the win records are updated and
 * "Battle Over" loads the Rewards scene after a delay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattleManager : MonoSingleton<BattleManager>
{
    /// <summary>
    /// Set in Init and subtracted in BattleEnded, so the time added to GameManager runs from setup
    /// through the closing wait.
    /// </summary>
    private DateTime startTime;
    public bool timeRemaining = true;
    /// <summary>
    /// Taken from the player's health at Init, not from a stored maximum; it caps healing and sets
    /// the size of the health special.
    /// </summary>
    public float playerMaxHealth;
    /// <summary>
    /// Cleared by the first wrong answer and never set back here; it decides whether a win extends
    /// consecutivePerfectWins.
    /// </summary>
    private bool perfect = true;
    /// <summary>
    /// Written before the 0.1 s wait in SetBattleState, so it changes even when that state then
    /// does nothing because a side is dead.
    /// </summary>
    public string battleState;
    public Task currentTask;
    /// <summary>
    /// Rises by one per correct answer and falls by one per wrong answer; GetBattleEngagement maps
    /// it to a band.
    /// </summary>
    public int battleEngagementIndex;

    public enum BattleEngagement
    {
        HARD,
        EASY,
        JUSTRIGHT
    }

    #region GAMEMANAGER ALIASES

    /// <summary>
    /// These properties forward to static GameManager fields, so Init's resets and the increments
    /// below change the shared totals directly.
    /// </summary>
    public int correct
    {
        get { return GameManager.correct; }
        set { GameManager.correct = value; }
    }

    public int missed
    {
        get { return GameManager.missed; }
        set { GameManager.missed = value; }
    }

    public int attacks
    {
        get { return GameManager.attacks; }
        set { GameManager.attacks = value; }
    }

    public int potionsUsed
    {
        get { return GameManager.potionsUsed; }
        set { GameManager.potionsUsed = value; }
    }

    #endregion

    #region CHARACTER ALIASES

    /// <summary>
    /// The dead flags live on the Enemy and PlayerController singletons; the turn states read them
    /// to stop the loop after a death.
    /// </summary>
    public bool isEnemyDead
    {
        get { return Enemy.Instance.isDead; }
        set { Enemy.Instance.isDead = value; }
    }

    public bool isPlayerDead
    {
        get { return PlayerController.Instance.isDead; }
        set { PlayerController.Instance.isDead = value; }
    }
    #endregion

    public BattleEngagement battleEngagement
    {
        get { return GetBattleEngagement(); }
    }

    public override void Init()
    {
        startTime = DateTime.Now;
        potionsUsed = 0;
        attacks = 0;
        correct = 0;
        missed = 0;

        playerMaxHealth = GetPlayerHealth();

        AudioManager.Instance.PlayMusic(AudioManager.Instance.battleMusic);
        AudioManager.Instance.StopSoundLoop();

        StartCoroutine("SetUpBattleUI");
    }

    IEnumerator SetUpBattleUI()
    {
        // Polls once per frame until QuestManager has a current task; there is no timeout, so
        // without a task the battle never starts.
        while (QuestManager.Instance.GetCurrentTask() == null)
        {
            yield return null;
        }
        currentTask = QuestManager.Instance.GetCurrentTask();

        BattleUIManager.Instance.DisplayEnemy(currentTask.enemy);
        BattleUIManager.Instance.DisplayArena(currentTask.location);

        StartCoroutine("SetBattleState", "Player Turn");
    }

    IEnumerator SetBattleState(string state)
    {

        battleState = state;

        yield return new WaitForSeconds(0.1f);
        // The turn states return without acting once either side is dead, so a turn queued just
        // before a death cannot restart the loop.
        switch (state)
        {
            case "Player Turn":
                if (isEnemyDead || isPlayerDead)
                    break;

                timeRemaining = true;
                yield return new WaitForSeconds(1);
                ProblemManager.Instance.NewProblem();
                BattleUIManager.Instance.ShowProblemUI();

                break;

            case "Enemy Turn":

                if (isEnemyDead || isPlayerDead)
                    break;

                yield return new WaitForSeconds(2);
                BattleUIManager.Instance.HideProblemUI();
                yield return new WaitForSeconds(1);
                EnemyAttack();

                break;

            // "Battle Over" hides the problem UI and waits 6 s after the 0.1 s pause, which leaves
            // time for the death and win animations, then ends the battle.
            case "Battle Over":
                BattleUIManager.Instance.HideProblemUI();
                yield return new WaitForSeconds(6);
                BattleEnded();
                break;
        }
    }

    void BattleEnded()
    {
        var elapsed = DateTime.Now.Subtract(startTime);
        GameManager.AddTime(elapsed);

        // Loads the rewards scene by name, which replaces this scene.
        Application.LoadLevel("Rewards");
    }

    public void TimeUp()
    {
        timeRemaining = false;
    }

    /// <summary>
    /// Both branches play a player animation and then start the enemy turn; neither branch deals
    /// damage itself.
    /// </summary>
    public void ProblemAttempted(bool correctness)
    {
        if (correctness)
        {
            AudioManager.Instance.PlaySound(AudioManager.Instance.successSoundClip);
            StartCoroutine("PlayerAttackCo");
            battleEngagementIndex++;
            correct++;
        }
        else
        {
            AudioManager.Instance.PlaySound(AudioManager.Instance.failSoundClip);
            StartCoroutine("PlayerMissCo");
            battleEngagementIndex--;
            perfect = false;
            missed++;
        }
    }

    IEnumerator PlayerAttackCo()
    {
        yield return PlayerController.Instance.StartCoroutine("Attack");
        StartCoroutine("SetBattleState", "Enemy Turn");
    }

    IEnumerator PlayerMissCo()
    {
        yield return PlayerController.Instance.Attack();
        StartCoroutine("SetBattleState", "Enemy Turn");
    }

    #region PlayerTurn

    public void EnemyAttack()
    {
        StartCoroutine("EnemyAttackCo");
    }

    /// <summary>
    /// Waits for the enemy's Attack animation, then rolls a damage value between half and all of
    /// attackPower; with attackPower 10 a roll of 7.8 is floored to 7 in ApplyDamageToPlayer.
    /// </summary>
    IEnumerator EnemyAttackCo()
    {
        yield return Enemy.Instance.StartCoroutine("Attack");

        StartCoroutine(
            ApplyDamageToPlayer(UnityEngine.Random.Range(Enemy.Instance.attackPower / 2f, Enemy.Instance.attackPower)));
    }

    public void EnemyMiss()
    {
        StartCoroutine("EnemyMissCo");
    }

    /// <summary>
    /// The next player turn is queued before the enemy's animation is awaited, so the turn's 1.1 s
    /// of delays overlaps the animation.
    /// </summary>
    IEnumerator EnemyMissCo()
    {
        StartCoroutine("SetBattleState", "Player Turn");
        yield return Enemy.Instance.Attack();
    }

    #endregion

    #region APPLY DAMAGE
    /// <summary>
    /// Does nothing once the enemy is dead, so later hits are ignored. Damage is floored, and
    /// health below 1 becomes 0: with 5.5 health and 5.9 damage, 5 is dealt, 0.5 is left, and it is
    /// set to 0, which kills the enemy. EnemyDied records the win before "Battle Over" starts, and
    /// the Die and Win animations play during that state's wait.
    /// </summary>
    public IEnumerator ApplyDamageToEnemy(float amount)
    {
        if (isEnemyDead)
            yield break;

        var currentHealth = Enemy.Instance.health;
        amount = Mathf.Floor(amount);
        var newHealth = currentHealth - amount;

        if (newHealth < 1)
            newHealth = 0;

        Enemy.Instance.SetHealth(newHealth);
        BattleUIManager.Instance.SetEnemyHealth(newHealth);
        BattleUIManager.Instance.AddHPIndicatorToEnemy(amount);

        if (newHealth == 0)
        {
            EnemyDied();
            StartCoroutine("SetBattleState", "Battle Over");
            yield return Enemy.Instance.StartCoroutine("Die");
            yield return PlayerController.Instance.StartCoroutine("Win");
        }
        else
        {
            // A surviving enemy only plays Hurt; the next turn comes from the player's own attack
            // flow, not from here.
            Enemy.Instance.StartCoroutine("Hurt");
        }
    }

    /// <summary>
    /// Unlike the enemy version, this has no dead check. On survival it is what starts the next
    /// player turn. The indicator gets a negative amount.
    /// </summary>
    IEnumerator ApplyDamageToPlayer(float amount)
    {
        amount = Mathf.Floor(amount);

        var currentHealth = PlayerController.Instance.health;
        var newHealth = currentHealth - amount;

        if (newHealth < 1)
            newHealth = 0;

        PlayerController.Instance.SetHealth(newHealth);
        BattleUIManager.Instance.SetPlayerHealth(newHealth);
        BattleUIManager.Instance.AddHPIndicatorToPlayer(-amount);

        if (newHealth == 0)
        {
            PlayerDied();
            StartCoroutine("SetBattleState", "Battle Over");
            yield return PlayerController.Instance.StartCoroutine("Die");
            yield return Enemy.Instance.StartCoroutine("Win");
        }
        else
        {
            StartCoroutine("SetBattleState", "Player Turn");
            PlayerController.Instance.StartCoroutine("Hurt");
        }
    }
    #endregion

    /// <summary>
    /// Heals a fifth of playerMaxHealth, so a maximum of 50 heals 10.
    /// </summary>
    public void ApplyHealthSpecial(InventoryItemSpecial item)
    {
        Debug.Log("playerMaxHealth " + playerMaxHealth);
        BattleUIManager.Instance.AddHealthEffect(item);
        ApplyHealthToPlayer(playerMaxHealth/5);
    }

    /// <summary>
    /// Adds the amount without flooring and caps the result at playerMaxHealth: 45 + 10 with a
    /// maximum of 50 gives 50. The indicator still shows the full 10.
    /// </summary>
    public void ApplyHealthToPlayer(float amount)
    {
        var currentHealth = GetPlayerHealth();
        var newHealth = currentHealth + amount;

        if (newHealth > playerMaxHealth)
            newHealth = playerMaxHealth;

        PlayerController.Instance.SetHealth(newHealth);
        BattleUIManager.Instance.SetPlayerHealth(newHealth);
        BattleUIManager.Instance.AddHPIndicatorToPlayer(amount);
    }

    #region BATTLE ENGAGEMENT

    /// <summary>
    /// Below 0 is HARD, 0 to 2 is JUSTRIGHT, and 3 or more is EASY; 4 correct and 1 wrong gives 3,
    /// which is EASY.
    /// </summary>
    BattleEngagement GetBattleEngagement()
    {
        if (battleEngagementIndex < 0)
            return BattleEngagement.HARD;

        if (battleEngagementIndex > -1 && battleEngagementIndex < 3)
            return BattleEngagement.JUSTRIGHT;

        return BattleEngagement.EASY;
    }

    #endregion

    #region BATTLE ENDED
    void PlayerDied()
    {
        isPlayerDead = true;
        GameManager.wonLastBattle = false;
        GameManager.consecutivePerfectWins = 0;
    }

    void EnemyDied()
    {
        isEnemyDead = true;
        GameManager.wonLastBattle = true;
        // Grows only on a win with no wrong answer; an imperfect win leaves it unchanged, and only
        // PlayerDied resets it.
        GameManager.consecutivePerfectWins = perfect ? GameManager.consecutivePerfectWins+1 : GameManager.consecutivePerfectWins;
        QuestManager.Instance.TaskComplete(QuestManager.Instance.currentTask);
    }
    #endregion
    #region PUBLIC GET

    public float GetPlayerHealth()
    {
        return PlayerController.Instance.health;
    }

    public float GetEnemyHealth()
    {
        return Enemy.Instance.health;
    }

    /// <summary>
    /// Returns the buttons that have isActivated set, in BattleUIManager's order, or an empty list
    /// if none are.
    /// </summary>
    public List<BattleSpecialAttackButton> GetActiveSpecialAttackButtons()
    {
        var allBtns = BattleUIManager.Instance.battleSpecialAttackButtons;
        var active = new List<BattleSpecialAttackButton>();

        foreach (var btn in allBtns)
        {
            if (btn.isActivated)
                active.Add(btn);
        }

        return active;
    }
    #endregion
}
