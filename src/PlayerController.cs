using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The player's figure in battle and in the shop. It wears the current gear and plays the attack,
/// hurt, die and win clips.
/// </summary>
public class PlayerController : MonoSingleton<PlayerController>
{
	public float health;
	public bool isDead;

	private List<GameObject> gearModels = new List<GameObject>();

	public override void Init()
	{
		health = PlayerStatus.Instance.healthPoints;
	}

	void Start()
	{
		ShowNewGear();
	}

	public void SetHealth(float amount)
	{
		health = amount;
	}

	/// <summary>
	/// The hit is the player's attack plus every active special, each spent as it is added.
	/// </summary>
	public IEnumerator Attack()
	{
		yield return StartCoroutine(Utility.PlayClip(animation, "attack"));

		float amount = PlayerStatus.Instance.attack;
		foreach (BattleSpecialAttackButton button in BattleManager.Instance.GetActiveSpecialAttackButtons())
		{
			amount += button.invItem.attackPower;
			button.UseSpecial();
		}
		GameManager.attacks++;

		yield return BattleManager.Instance.StartCoroutine(BattleManager.Instance.ApplyDamageToEnemy(amount));
	}

	public IEnumerator Hurt()
	{
		yield return StartCoroutine(Utility.PlayClip(animation, "hurt"));
	}

	public IEnumerator Die()
	{
		yield return StartCoroutine(Utility.PlayClip(animation, "die"));
	}

	public IEnumerator Win()
	{
		yield return StartCoroutine(Utility.PlayClip(animation, "win"));
	}

	public void ShowNewGear()
	{
		foreach (GameObject model in gearModels)
		{
			Destroy(model);
		}
		gearModels.Clear();

		AddGearModel(PlayerStatus.Instance.currentWeapon);
		AddGearModel(PlayerStatus.Instance.currentShield);
		AddGearModel(PlayerStatus.Instance.currentHelmet);
		AddGearModel(PlayerStatus.Instance.currentArmor);
	}

	void AddGearModel(InventoryItem item)
	{
		// The shield slot is empty until a shield is equipped.
		if (item == null)
			return;

		GameObject model = Instantiate(item.icon, transform.position, Quaternion.identity) as GameObject;
		model.transform.parent = transform;
		gearModels.Add(model);
	}
}
