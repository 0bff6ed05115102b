/*
 * Lays out one report section: a title with its number and operator, and its problems as LineItem
 * rows in columns of ten. Init must receive the problems, because it sets the base position and
 * creates the rows.
 */
using UnityEngine;
using System.Collections.Generic;

public class Section : MonoBehaviour {
	public TextMesh sectionTitle;
	public LineItem lineItem;
	private List<Problem> problems;
	
	private Vector3 basePosition;
	private float offsetX = 5;
	private float offsetY = -0.65f;
	
	// Use this for initialization
	public void Init (int num, Problem.Operator operatorType, List<Problem> probs) {
		sectionTitle.text = FormatTitle(num, operatorType);
		problems = probs;
		
		basePosition = transform.position;
		// Rows start 8 to the left and 3.2 above the section's origin.
		basePosition.x -= 8;
		basePosition.y += 3.2f;
		
		AddProblems();
	}
	
	private string FormatTitle(int num, Problem.Operator operatorType) {
		string str = string.Empty;
		switch(operatorType){
				case Problem.Operator.ADDITION:
				default:
					// Addition and multiplication put the number first, while subtraction and
					// division put the operator first; any other operator falls to the addition
					// format.
					str = num.ToString()+" "+Problem.OperatorTypeToString(operatorType);
					break;
				case Problem.Operator.MULTIPLICATION:
					str = num.ToString()+" "+Problem.OperatorTypeToString(operatorType);
					break;
				case Problem.Operator.SUBTRACTION:
					str = Problem.OperatorTypeToString(operatorType)+" "+num.ToString();
					break;
				case Problem.Operator.DIVISION:					
					str = Problem.OperatorTypeToString(operatorType)+" "+num.ToString();
					break;
			}
		return str;
	}
	
	private void AddProblems() {
		
		int gapCount = 1;
		float horPosOffset = 1;
		
		foreach (Problem p in problems) {
			Vector3 pos = basePosition;
			pos.y += offsetY * gapCount;
			
			pos.x += offsetX * horPosOffset;
			LineItem line  = Instantiate(lineItem, pos, Quaternion.identity) as LineItem;
			line.Init(p.problemString, p.problemCorrectAmount);
			line.transform.parent = transform;
			 
			// After every tenth row, a new column starts 5 further right. For example, problem 11
			// has gapCount 1 and column 2, so it sits at base x + 10 and base y − 0.65.
			if(gapCount ==10){
				gapCount = 0;
				horPosOffset++;
			 }
			gapCount++;
		}
	}
}
