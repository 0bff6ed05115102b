/*
 * Shows a modal alert, either with a single OK button or with a Yes/No pair, and plays a sound
 * when it opens. It does this by switching every descendant of this object on or off, then setting
 * the title text and the wrapped description text. ShowGoldAlert stores an action name in
 * completeMethod, and FireCompleteMethod later runs that action by matching the name. Init hides
 * the alert and fills the button labels with translated, upper-cased text.
 */
using UnityEngine;

public class Alert : MonoSingletonPersistent<Alert> {
	public GameObject background;
	public GameObject alertSlate;
	public GameObject okBtn;
	public GameObject yesBtn;
	public GameObject noBtn;
	public TextMesh alertTitleTxt;
	public TextMesh alertDescriptionTxt;	
	public AudioClip alertSound;
	
	public TextMesh okBtnTxt;
	public TextMesh yesBtnTxt;
	public TextMesh noBtnTxt;
	
	/// <summary>
	/// Holds the name of the action that FireCompleteMethod runs. Only ShowGoldAlert sets it.
	/// </summary>
	private string completeMethod = string.Empty;
	
	public override void Init(){
		HideAlert();
		TranslateTxt();	
		
	}
	
	private void TranslateTxt(){
		okBtnTxt.text = TextManager.GetText("Ok").ToUpper();
		yesBtnTxt.text = TextManager.GetText("Yes").ToUpper();
		noBtnTxt.text = TextManager.GetText("No").ToUpper();
			
	}
	
	public void ShowOKAlert(string title, string description){
		ShowUI();
		// ShowUI turns on all three buttons along with everything else, so they must all be
		// switched off before the needed one is turned back on.
		ResetButtons();
		okBtn.SetActive(true);
		SetText(title,description);
		AudioManager.Instance.PlaySound(alertSound);
		
	}
	
	public void ShowGoldAlert(string title, string description){
		ShowUI();
		ResetButtons();
		yesBtn.SetActive(true);
		noBtn.SetActive(true);
		SetText(title,description);
		completeMethod = "GoToGoldScreen";
		AudioManager.Instance.PlaySound(alertSound);
	}
	
	
	private void SetText(string title, string description){
		
		alertTitleTxt.text = title;
		// Only the description is wrapped, with 30 passed as the width, while the title is set
		// exactly as given.
		alertDescriptionTxt.text = TextManager.WrapText(description,30);
	}
	
	public void FireCompleteMethod(){
		// An empty or unknown name matches no case, so nothing happens and the alert stays open.
		switch(completeMethod){
		case "GoToGoldScreen":
			ShopUI.Instance.GoToGoldScreen();
			HideAlert();
			break;
		}
	}
	
	public void HideAlert(){
		HideUI();
	}
	
	private void ShowUI(){
		SetActiveChildren(this.gameObject, true);
	}
	
	private void HideUI(){
		SetActiveChildren(this.gameObject, false);
	}
	
	private void ResetButtons(){
		okBtn.SetActive(false);
		noBtn.SetActive(false);
		yesBtn.SetActive(false);
	}
	
	/// <summary>
	/// This recurses depth-first so nested children are switched too. The root object itself is
	/// never changed, so this component stays active.
	/// </summary>
	private void SetActiveChildren(GameObject theObject, bool state){		
		foreach(Transform child in theObject.transform){
			child.gameObject.SetActive(state);
			SetActiveChildren(child.gameObject, state);
		}
	}
}
