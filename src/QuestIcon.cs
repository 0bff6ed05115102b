/*
 * Shows one quest task on the map. Setup picks a figurine by enemy type, defaulting to the spider,
 * and instantiates it as a child of this icon. A completed task shows the completion figurine
 * instead and cannot be pressed. Pressing an open task tints it yellow, stores it as the current
 * task and loads the Battle scene.
 */
using UnityEngine;

public class QuestIcon : Button {
	
	private Renderer iconRenderer;
	private bool isActivated = false;
	public Task task;
	private bool isComplete = false;
	
	public GameObject dragonFigurine;
	public GameObject banditFigurine;
	public GameObject goblinFigurine;
	public GameObject trollFigurine;
	public GameObject wolfFigurine;
	public GameObject spiderFigurine;
	public GameObject completeFigurine;
	
	GameObject enemyIcon;
	public GameObject baseImg;
		
	private void Setup() {
		isComplete = task.isComplete;
		SetUpIcon();
		// Starts the looping animation at a random point in its clip, so that several icons on the
		// map do not move in step.
		animation["QuestIcon"].time = Random.Range(0, animation["QuestIcon"].clip.length);
	}
	
	private void SetUpIcon() {		
		InstantiateIcon();
		iconRenderer = enemyIcon.renderer;
	}
	
	private void InstantiateIcon() {
		GameObject icon = null;	
		Vector3 iconLocation = transform.position;
		switch (task.enemy) {
			case Enemy.Type.BANDIT: 
				icon = banditFigurine;
				break;
			case Enemy.Type.DRAGON: 
				icon = dragonFigurine;
				break;
			case Enemy.Type.GOBLIN: 
				icon = goblinFigurine;
				break;
			case Enemy.Type.TROLL: 
				icon = trollFigurine;
				break;
			case Enemy.Type.WOLF: 
				icon = wolfFigurine;
				break;
			default: 
				icon = spiderFigurine;
				break;				
		}
		
		// For a completed task, the animation is stopped, the base image is hidden and the
		// figurine is pushed 0.1 further in z. The collider is removed so the icon takes no
		// presses.
		if(isComplete) {
			icon = completeFigurine;
			animation.Stop();
			baseImg.SetActive(false);
			iconLocation.z+= 0.1f;
			Destroy(gameObject.collider);
		
		}
		
		enemyIcon = Instantiate(icon, iconLocation, Quaternion.identity) as GameObject;
		enemyIcon.transform.parent = transform;
	}
	
	public override void OnPress() {
		base.OnPress();
		// A completed icon ignores presses, after the base Button handling has run.
		if(isComplete) return;		
		if(!isActivated)ActivateIcon();
		QuestManager.Instance.SetCurrentTask(task);
		GameManager.LoadLevel("Battle");
	}
	
	public override void OnRelease() {
		base.OnRelease();
	}
	
	private void ActivateIcon() {
		iconRenderer.material.color = Color.yellow;
		isActivated = true;
	}
}
