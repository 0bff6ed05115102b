/*
 * Drives the report card screen. Start simulates a tap on the addition menu button, fills the
 * played-time texts and translates the labels. SwitchToItemType hides all four operator grids and
 * shows one. The first time an operator is shown, it builds that grid and records the operator in
 * ReportManager. Each grid has 20 sections of 20 problems, with correct counts read from GameData,
 * and each section lays out its own line items.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ReportUI : MonoSingleton<ReportUI> {
	
	public MenuButton additionMenuBtn;
	public GameObject sectionObj;
	/// <summary>
	/// Horizontal spacing between consecutive sections within a grid.
	/// </summary>
	float horizontialOffset = 10.2f;
	
	GameObject activeGrid;
	public GameObject additionGrid;
	public GameObject subtractionGrid;
	public GameObject multiplicationGrid;
	public GameObject divisionGrid;
	
	/// <summary>
	/// Each grid is built only once; later switches just show it again.
	/// </summary>
	bool additionGridCreated;
	bool subtractionGridCreated;
	bool multiplicationGridCreated;
	bool divisionGridCreated;
	
	public TextMesh categoryTitleTxt;
	public TextMesh totalTimeTxt;
	
	public TextMesh todayTimeTxt;
	public TextMesh todayMinsTxt;
	
	public TextMesh pageTitleTxt;
	public TextMesh menuBtnTxt;
	public TextMesh timePlayedTitleTxt;
	public TextMesh timeTodayTitleTxt;
	public TextMesh totalTimeTitleTxt;
	public TextMesh playTxt;
	public TextMesh aDayTxt;
	public TextMesh dailyBonusTxt;
	public TextMesh legendTxt;
	// Use this for initialization
	void Start () {
		SetUpInitialView();
		
		TranslateTxt();
	}
	
	//for reporting for the first time
	public void SetUpInitialView() {
		additionMenuBtn.SimulateButtonTap();
		
		// Refreshes the GameManager time totals before they are read below.
		GameManager.SetupTime();
		
		TimeSpan totalTime = GameManager.timePlayedTotal;
		TimeSpan todayTime = GameManager.timePlayedToday;
		string totalTimeString = string.Empty;
		string todayTimeString = string.Empty;
		// The total counts whole days in its hours. For example, 1 day 2 h 5 min shows
		// "26 Hrs 5 Mins 0 Secs". Hours are shown only when nonzero.
		if((int)totalTime.TotalHours > 0)totalTimeString += ((int)totalTime.TotalHours).ToString()+" "+TextManager.GetText("Hrs")+" ";
		totalTimeString += totalTime.Minutes.ToString()+" "+TextManager.GetText("Mins")+" "+totalTime.Seconds.ToString()+" "+TextManager.GetText("Secs");
		
		// Today's figure uses the Hours component, 0 to 23. For example, 1 h 3 min 9 s shows "1
		// Hrs 3 Mins 9 Secs", while 0 h shows "3 Mins 9 Secs". Minutes and seconds are always
		// shown, even when zero.
		if(todayTime.Hours > 0)todayTimeString += todayTime.Hours.ToString()+" "+TextManager.GetText("Hrs")+" ";
		todayTimeString += todayTime.Minutes.ToString()+" "+TextManager.GetText("Mins")+" "+todayTime.Seconds.ToString()+" "+TextManager.GetText("Secs");
		
		totalTimeTxt.text = totalTimeString;		
		todayTimeTxt.text = todayTimeString;
	}
	
	public void TranslateTxt() {
		
		pageTitleTxt.text = TextManager.GetText("Report Card").ToUpper();
		menuBtnTxt.text = TextManager.GetText("Menu").ToUpper();
		timePlayedTitleTxt.text = TextManager.GetText("Time Played").ToUpper();
		timeTodayTitleTxt.text = TextManager.GetText("Time Today").ToUpper();
		totalTimeTitleTxt.text = TextManager.GetText("Total Time").ToUpper();
		playTxt.text = TextManager.GetText("Play").ToUpper();
		aDayTxt.text = TextManager.GetText("A Day").ToUpper();
		dailyBonusTxt.text = TextManager.GetText("Msg Battle Baddies For");
		// The translated text is wrapped to a width of 34 after lookup; the legend below uses 60.
		dailyBonusTxt.text = TextManager.WrapText(dailyBonusTxt.text, 34);
		legendTxt.text = TextManager.GetText("Report Legend");
		legendTxt.text = TextManager.WrapText(legendTxt.text, 60);
	}
	
	public void SwitchToItemType(string itemType) {
		// All grids are hidden first, so that exactly one is active after the switch.
		additionGrid.SetActive(false);
		subtractionGrid.SetActive(false);
		multiplicationGrid.SetActive(false);
		divisionGrid.SetActive(false);
		string catLabel = string.Empty;
		switch(itemType) {
			case "addition" :
			{	
				activeGrid = additionGrid;
				catLabel = TextManager.GetText("Addition").ToUpper();
				ReportManager.Instance.operatorType = Problem.Operator.ADDITION;
				if(!additionGridCreated)SetUpGrid(ReportManager.Instance.operatorType);
				// The flag is set after SetUpGrid runs, so a later call with the same type only
				// reactivates the grid.
				additionGridCreated = true;
				break;
			}
			case "subtraction" :
			{							
				catLabel = TextManager.GetText("Subtraction").ToUpper();
				activeGrid = subtractionGrid;
				ReportManager.Instance.operatorType = Problem.Operator.SUBTRACTION;
				if(!subtractionGridCreated)SetUpGrid(ReportManager.Instance.operatorType);
				subtractionGridCreated = true;
				break;
			}
			case "multiplication" :
				{
				catLabel = TextManager.GetText("Multiplication").ToUpper();
				activeGrid = multiplicationGrid;
				ReportManager.Instance.operatorType = Problem.Operator.MULTIPLICATION;
				if(!multiplicationGridCreated)SetUpGrid(ReportManager.Instance.operatorType);
				multiplicationGridCreated = true;
				break;
			}		
			case "division" :
			// Any unrecognised string shows the division grid.
			default :
			{
				catLabel = TextManager.GetText("Division").ToUpper();
				activeGrid = divisionGrid;
				ReportManager.Instance.operatorType = Problem.Operator.DIVISION;
				if(!divisionGridCreated)SetUpGrid(ReportManager.Instance.operatorType);
				divisionGridCreated = true;
				break;
			}			
		}
		activeGrid.SetActive(true);
		categoryTitleTxt.text = catLabel;
	}
	
	private void SetUpGrid(Problem.Operator operatorType) {
		GameObject grid = null;
		//pick the grid
		switch(operatorType){
			case Problem.Operator.ADDITION: 
			// The default case maps any other operator to the addition grid.
			default:
				grid = additionGrid;
				break;
			case Problem.Operator.SUBTRACTION: 
				grid = subtractionGrid;
				break;
			case Problem.Operator.MULTIPLICATION: 
				grid = multiplicationGrid;
				break;
			case Problem.Operator.DIVISION: 
				grid = divisionGrid;
				break;
		}		
		
		// Builds 400 problems per grid: section i fixes operand A at 1–20, and j runs operand B
		// over 1–20.
		for (int i = 1; i <= 20; ++i){ //sections
			List<Problem> problems = new List<Problem>();
			for(int j = 1; j <= 20; j++){ //problem on each sections
				Problem p = new Problem();
				p.operandA = i;
				p.operandB = j;
				p.type = operatorType;
				// The correct count is looked up by the problem's string, so it depends on
				// problemString being built from the operands and type set just above.
				p.problemCorrectAmount = GameData.GetProblemStat(p.problemString); 
				problems.Add(p);
			}
			 
			//position the group (section)
			Vector3 pos = grid.transform.position;
			// Sections sit 5 + 10.2·i to the right of the grid and 7 forward in z. For example, i
			// = 1 gives x + 15.2 and i = 20 gives x + 209.
			pos.x+=5;
			pos.x += horizontialOffset * i;
			pos.z+=7;
			
			GameObject section = Instantiate(sectionObj, pos, Quaternion.identity) as GameObject;
			Section s = section.GetComponent<Section>();
			s.Init(i, operatorType, problems);
			section.transform.parent = grid.transform;
			// The slider is set up with 20 on every pass of the loop, matching the number of
			// sections.
			grid.GetComponent<Slider>().Setup(20);
		}
	}
}
