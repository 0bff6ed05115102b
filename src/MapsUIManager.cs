using UnityEngine;
using System.Collections;

/// <summary>
/// Puts a quest icon for each task of the current quest at the slot of that task's id, and shows
/// the quest's description a page at a time until it has been read.
/// </summary>
public class MapsUIManager : MonoSingleton<MapsUIManager>
{
	public GameObject questIcon;
	public Transform[] iconSlots;
	public GameObject questDialog;
	public TextMesh questDialogTxt;

	IEnumerator Start()
	{
		while (!QuestManager.Instance.questLoaded)
		{
			yield return null;
		}
		Quest quest = QuestManager.Instance.GetCurrentQuest();

		foreach (Task task in quest.tasks)
		{
			Transform slot = iconSlots[task.id];
			GameObject icon = Instantiate(questIcon, slot.position, Quaternion.identity) as GameObject;
			icon.transform.parent = slot;
			// QuestIcon's Setup reads the task, so it is assigned first.
			icon.GetComponent<QuestIcon>().task = task;
			icon.SendMessage("Setup");
		}

		questDialog.SetActive(!GameManager.hasReadQuestText);
		ShowPage(quest);
	}

	void ShowPage(Quest quest)
	{
		questDialogTxt.text = TextManager.WrapText(quest.description[GameManager.questDescriptionIndex], 30);
	}

	public void CloseQuestDialog()
	{
		Quest quest = QuestManager.Instance.GetCurrentQuest();
		if (GameManager.questDescriptionIndex + 1 < quest.description.Count)
		{
			GameManager.questDescriptionIndex++;
			ShowPage(quest);
			return;
		}
		questDialog.SetActive(false);
		GameManager.hasReadQuestText = true;
	}
}
