/*
 * Holds a two-operand arithmetic problem and works out its answer and display string each time the
 * properties are read. Subtraction and division are written as the inverse of addition and
 * multiplication, so the answer is always operandB.
 */
using UnityEngine;

public class Problem : MonoBehaviour
{
	public int operandA,operandB;
    public Operator type;
    public enum Operator
    {
        ADDITION,
        SUBTRACTION,
        MULTIPLICATION,
        DIVISION
    }
	public int solution {get { return GetProblemSolution(); }}
	public string problemString {get { return GetProblemString(); }}
	public int problemCorrectAmount = -1;
	
	// Constructor
	public Problem NewProblem( int A, int B, Operator operatorType )
	{
		operandA = A;
		operandB = B;
		type = operatorType;
		return this;
	}
	//--- GET SOLUTION FOR PROBLEM
	private int GetProblemSolution()
	{		
		int solution = 0;
        switch ( type )
        {
            case Operator.ADDITION:
                solution = operandA + operandB;
                break;
            // For A=3 and B=4, the string is "7-3", so the answer is B, which is 4.
            case Operator.SUBTRACTION:
                solution = operandB;
                break;
            // For A=3 and B=4, the string is "12÷3", which again gives 4 with no remainder.
            case Operator.DIVISION:
                solution = operandB;
                break;
            // MULTIPLICATION falls to this default case.
            default:
                solution = operandA * operandB;
                break;
        }
		
		return solution;
	}
    //--- RETURN PROBLEM AS STRING
	private string GetProblemString()
	{
		string problem = string.Empty;
        switch (type)
        {
            case Operator.ADDITION:
                problem = operandA.ToString() + "+" + operandB.ToString();
                break;
            case Operator.SUBTRACTION:
                problem = ( operandA+operandB ).ToString() + "-" + operandA.ToString();
                break;
            case Operator.DIVISION:
                problem = (operandA * operandB).ToString() + "÷" + operandA.ToString();
                break;
            default:
                problem = operandA.ToString() + "×" + operandB.ToString();
                break;
        }
		return problem;
	}
    /// <summary>
    /// Uses the same symbols as GetProblemString, with "×" for MULTIPLICATION and any other value.
    /// </summary>
    public static string OperatorTypeToString(Operator operatorType)
    {
        string convert = string.Empty;
        switch (operatorType)
        {
            case Operator.ADDITION:
                convert = "+";
                break;
            case Operator.SUBTRACTION:
                convert = "-";
                break;
            case Operator.DIVISION:
                convert = "÷";
                break;
            default:
                convert = "×";
                break;
        }
        return convert;
    }
}
