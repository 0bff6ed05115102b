/*
 * Closes the quest dialog through MapsUIManager on release; pressing does nothing.
 */
using UnityEngine;

public class QuestCloseDialogButton : MonoBehaviour {
	
	void OnPress() {
		
	}
	
	void OnRelease() {
		MapsUIManager.Instance.CloseQuestDialog();	
	}
}
