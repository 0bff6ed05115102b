/*
 * Loads the quest XML for the current language, with English as the fallback, and parses it into
 * Quest objects holding Task lists. The current quest index is persisted in
 * GameData.CURRENT_QUEST. Init starts a coroutine that parses the XML and then resolves the
 * current quest, so GetCurrentQuest needs allQuests filled before it indexes into it. Task
 * completion is saved in GameData by quest index and task id and is reloaded whenever tasks are
 * checked.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;

public class QuestManager : MonoSingletonPersistent<QuestManager> {	
	private Quest currentQuest;
	private int questID;
	private List<Quest> allQuests = new List<Quest>();	
	
	public Task currentTask;
	public bool questLoaded = false;
	private List<Task> allTasks = new List<Task>();
	
	public TextAsset XMLDoc;	
	
	public override void Init() {
		XMLDoc = GetLocalizedXML();
		StartCoroutine("ParseXMLAndSetUpQuest");
	}
	
	private TextAsset GetLocalizedXML() {
		
		TextAsset txtAsset = null;
		switch(GameManager.Instance.language){
			case SystemLanguage.Chinese:
				txtAsset = Resources.Load("XML/Quest_Chinese", typeof(TextAsset)) as TextAsset;
				break;
			case SystemLanguage.Japanese:
				txtAsset = Resources.Load("XML/Quest_Japanese", typeof(TextAsset)) as TextAsset;
				break;
			case SystemLanguage.Russian:
				txtAsset = Resources.Load("XML/Quest_Russian", typeof(TextAsset)) as TextAsset;
				break;
			case SystemLanguage.English:
			default:
				txtAsset = Resources.Load("XML/Quest_English", typeof(TextAsset)) as TextAsset;
				break;
		}
				
		return txtAsset;
	}
	
	//debug, used for sample menus
	public void DebugNextQuest() {
		// Debug-only advance: past the last quest, it wraps to index 2 and counts one completion.
		// For example, with 5 quests, questID 4 becomes 5 and then 2.
		GameManager.questDescriptionIndex = 0;
		questID++;
		if(questID >= allQuests.Count) {
			questID = 2;
			GameData.QUEST_COMPLETE_COUNT++;
		}
		GameData.CURRENT_QUEST = questID;
		currentQuest = allQuests[questID];
		
	}
	
	public Quest GetCurrentQuest() {			
		questID = GameData.CURRENT_QUEST;
		// The saved index is used only when no quest is cached yet; afterwards, the cached quest
		// is the one checked for remaining tasks.
		if(currentQuest == null) currentQuest = allQuests[questID];
		if(!AnyMoreTasks()) {
			GameManager.questDescriptionIndex = 0;
			GameManager.hasReadQuestText = false;
			questID++;
			// Past the last quest, it wraps to index 1, not 0, and counts a completed cycle. For
			// example, with 4 quests, finishing index 3 moves to index 1.
			if(questID >= allQuests.Count) {
				questID = 1;
				GameData.QUEST_COMPLETE_COUNT++;
			}						
			currentQuest = allQuests[questID];
		}
		GameData.CURRENT_QUEST = questID;
		questLoaded = true;
		return currentQuest;
	}	
	
	public bool AnyMoreTasks() {		
		
		//populate the tasks
		foreach (Task i in currentQuest.tasks) {			
			// Overwrites every task's flag from GameData, keyed by this quest index and the task
			// id, before the check below.
			i.isComplete = GameData.GetTaskComplete(questID, i.id);
		}
		
		foreach (Task i in currentQuest.tasks) {
			if(!i.isComplete) {
				return true;
			}
		}
		// Completion is flagged only here, once every task has been found complete.
		currentQuest.complete = true;
		return false;
	}
	
	public Task GetCurrentTask() {
		// Falls back to the first task of the current quest; a quest with no tasks throws on
		// tasks[0].
		if(currentTask == null) currentTask = GetCurrentQuest().tasks[0];
		return currentTask;
	}
		
	public void TaskComplete(Task theTask) {
		theTask.isComplete = true;
		// Saves under questID, the index GetCurrentQuest last set.
		GameData.SaveTaskComplete(questID, theTask.id);
	}
	
	private IEnumerator ParseXMLAndSetUpQuest() {
		// ParseQuestXML contains no yield, so it runs fully when called. Yielding its null result
		// makes Unity wait one frame before the current quest is resolved.
		yield return ParseQuestXML();
		currentQuest = GetCurrentQuest();		
	}
	
	public void SetCurrentTask(Task task) {
		currentTask = task;
	}
	
	private IEnumerator ParseQuestXML() {	
		
		XDocument questXmlDoc = XDocument.Parse(XMLDoc.ToString());
        
        foreach ( XElement currentQuestItemXml in questXmlDoc.Descendants("quest") ) {
            Quest newQuest = new Quest();
            allQuests.Add(newQuest);
			//init the description text
            foreach ( XElement descriptionXML in currentQuestItemXml.Elements("description") ) {
                newQuest.description.Add(descriptionXML.Value);
            }
			
			// Task ids restart at 0 for each quest and match each task's position in its list,
			// which is what GameData keys completion on.
			int taskID = 0;
            foreach ( XElement taskXml in currentQuestItemXml.Elements("task") ) {
                Task newTask = new Task();
				newTask.id = taskID;
                taskID++;
                newQuest.tasks.Add(newTask);
                
                // Enum.Parse ignores case here. A missing element throws on .Value, and an unknown
                // name throws ArgumentException.
                newTask.taskType = (Task.TaskType)System.Enum.Parse(typeof(Task.TaskType), taskXml.Element("type").Value, true);
                                               
                newTask.location = (Arena.Location)System.Enum.Parse(typeof(Arena.Location), taskXml.Element("location").Value, true);
				
                newTask.enemy = (Enemy.Type)System.Enum.Parse(typeof(Enemy.Type), taskXml.Element("enemy").Value, true);
                
                newTask.difficulty = (Task.Difficulty)System.Enum.Parse(typeof(Task.Difficulty), taskXml.Element("difficulty").Value, true);                
            }
        }
		return null;
	}
}
