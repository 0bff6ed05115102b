/*
 * An answer button that holds one integer, shows it in a child text mesh and reports it to the
 * scene's ProblemManager when pressed. ShowCorectness switches its slates to the correct or wrong
 * look, and ResetToDefault restores the default look. Start must run before SetValue because Start
 * is where the text mesh is found.
 */
using UnityEngine;

public class AnswerOption : Button
{
	private ProblemManager problemManager;	
	private int MyValue;
	private TextMesh MyValueTxt;
	public GameObject defaultSlate;
	public GameObject correctSlate;
	public GameObject wrongSlate;
	public GameObject selectedSlate;
		
	void Start()
	{
		problemManager = FindObjectOfType (typeof(ProblemManager)) as ProblemManager;
		MyValueTxt = transform.FindChild("answer option txt").GetComponent<TextMesh>();
		ShowDefaultState();	
	}
	
	public override void OnPress ()
	{	
		// The answer is checked on press, before the base button handling runs.
		problemManager.CheckAnswer(MyValue);
		base.OnPress ();
	}
	
	public override void OnRelease ()
	{	
		base.OnRelease ();
	}
	
	public void SetValue(int newValue)
	{	
		this.MyValue=newValue;
		MyValueTxt.text=MyValue.ToString();
	}
	
	public void ShowCorectness(int CorrectValue)
	{ 	 
		if (MyValue==CorrectValue)
			ShowCorrectAnswer(3.0f); 
		else ShowWrongAnswer(3.0f);	
	}
	
	
	private void ShowWrongAnswer(float delay){
		
		ResetSlates();
		// A wrong answer also keeps the default slate visible underneath the wrong slate.
		wrongSlate.SetActive(true);
		defaultSlate.SetActive(true);
	}
	
	private void ShowCorrectAnswer(float delay){
		ResetSlates();
		correctSlate.SetActive(true);
	}
	
	public void ResetToDefault(){
		ShowDefaultState();
	}
	
	private void ShowDefaultState(){			
		ResetSlates();
		defaultSlate.SetActive(true);
	}
	
	/// <summary>
	/// Every state change starts from here so that at most the intended slates remain visible.
	/// </summary>
	private void ResetSlates(){
		defaultSlate.SetActive(false);
		correctSlate.SetActive(false);
		wrongSlate.SetActive(false);
		selectedSlate.SetActive(false);
	}	
}
