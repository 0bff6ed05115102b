using UnityEngine;
/// <summary>
/// Holds the operator chosen on the report card; ReportUI sets it when a tab is switched.
/// </summary>
public class ReportManager : MonoSingleton<ReportManager> {	
	public Problem.Operator operatorType = Problem.Operator.ADDITION;
	// Use this for initialization
	void Start () {
	
	}	
}
