/*
 * Shows one report line: sets the problem text and darkens the first correctAmt squares, clamped
 * to 0–3, leaving the others light.
 */
using UnityEngine;

public class LineItem : MonoBehaviour {
	public GameObject[] squares;
	public Material light;
	public Material dark;
	public TextMesh problemTxt;
	
	// Use this for initialization
	public void Init(string problemString, int correctAmt){
		problemTxt.text = problemString;
		
		if(correctAmt<0)correctAmt = 0;
		if(correctAmt>3)correctAmt =3;
		
		for (int i = 0; i < squares.Length; ++i){
			if(i <= correctAmt-1){
				squares[i].renderer.material = dark;
			}else{
				squares[i].renderer.material = light;
			}
		}
	}
}
