/*
 * Holds the battle enemy's health and attack values, places one of six figure prefabs under itself
 * by type, and plays four named animation clips as coroutines.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The enemy in battle. Its coroutines only animate; BattleManager deals its damage.
/// </summary>
public class Enemy : MonoSingleton<Enemy>
{
	public float health = 50;
	public float attackPower = 10;
	public bool isDead;

	public GameObject BANDIT;
	public GameObject DRAGON;
	public GameObject GOBLIN;
	public GameObject TROLL;
	public GameObject WOLF;
	public GameObject SPIDER;

	public enum Type
	{
		BANDIT,
		DRAGON,
		GOBLIN,
		TROLL,
		WOLF,
		SPIDER
	}

	public void SetHealth(float amount)
	{
		health = amount;
	}

	/// <summary>
	/// Copies the figure prefab's own world position and rotation under this object.
	/// </summary>
	public void AddEnemy(Enemy.Type type)
	{
		GameObject figure = null;
		switch (type)
		{
			case Enemy.Type.BANDIT:
				figure = BANDIT;
				break;
			case Enemy.Type.DRAGON:
				figure = DRAGON;
				break;
			case Enemy.Type.GOBLIN:
				figure = GOBLIN;
				break;
			case Enemy.Type.TROLL:
				figure = TROLL;
				break;
			case Enemy.Type.WOLF:
				figure = WOLF;
				break;
			// Any type not listed above, SPIDER included, falls through to the SPIDER figure.
			default:
				figure = SPIDER;
				break;
		}

		// The chosen field must be assigned; Scenes.Battle sets all six to labelled blank figures.
		GameObject enemyFigure = Instantiate(figure, figure.transform.position, figure.transform.rotation) as GameObject;
		enemyFigure.transform.parent = transform;
	}

	public IEnumerator Attack()
	{
		// Waits until the nested coroutine ends; the clip names match those Scenes.Battle adds to
		// the Enemy object: attack, hurt, die and win.
		yield return StartCoroutine(Utility.PlayClip(animation, "attack"));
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
}
