using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sets a new problem each player turn and checks the first answer given to it.
/// </summary>
public class ProblemManager : MonoSingleton<ProblemManager>
{
	public TextMesh problemTxt;
	public AnswerOption[] answerOptions;

	private Problem problem;
	private bool waitingForAnswer;

	// The largest operand for each MathLevel, BASIC to MASTER.
	private int[] maximumOperands = { 5, 10, 15, 20 };

	public override void Init()
	{
		problem = GetComponent<Problem>();
	}

	public void NewProblem()
	{
		Problem.Operator operatorType = GetRandomOperator();
		int maximum = GetMaximumOperand(operatorType);
		problem.NewProblem(Random.Range(1, maximum + 1), Random.Range(1, maximum + 1), operatorType);
		problemTxt.text = problem.problemString;

		SetAnswerOptions(problem.solution);
		waitingForAnswer = true;
	}

	/// <summary>
	/// Addition is always among the operators; the others once unlocked, or all on a paid copy.
	/// </summary>
	private Problem.Operator GetRandomOperator()
	{
		bool paid = GameManager.Instance.paid;
		List<Problem.Operator> operators = new List<Problem.Operator>();
		operators.Add(Problem.Operator.ADDITION);
		if (paid || GameData.MATH_TYPE_UNLOCKED_SUBTRACTION)
			operators.Add(Problem.Operator.SUBTRACTION);
		if (paid || GameData.MATH_TYPE_UNLOCKED_MULTIPLICATION)
			operators.Add(Problem.Operator.MULTIPLICATION);
		if (paid || GameData.MATH_TYPE_UNLOCKED_DIVISION)
			operators.Add(Problem.Operator.DIVISION);

		return operators[Random.Range(0, operators.Count)];
	}

	/// <summary>
	/// HARD engagement takes 2 off the level's maximum and EASY adds 2. The result stays within the
	/// report card's 1 to 20.
	/// </summary>
	private int GetMaximumOperand(Problem.Operator operatorType)
	{
		PlayerStatus.MathLevel level;
		switch (operatorType)
		{
			case Problem.Operator.SUBTRACTION:
				level = GameData.PLAYER_SUBTRACTION_LEVEL;
				break;
			case Problem.Operator.MULTIPLICATION:
				level = GameData.PLAYER_MULTIPLICATION_LEVEL;
				break;
			case Problem.Operator.DIVISION:
				level = GameData.PLAYER_DIVISION_LEVEL;
				break;
			default:
				level = GameData.PLAYER_ADDITION_LEVEL;
				break;
		}

		int maximum = maximumOperands[(int)level];
		switch (BattleManager.Instance.battleEngagement)
		{
			case BattleManager.BattleEngagement.HARD:
				maximum -= 2;
				break;
			case BattleManager.BattleEngagement.EASY:
				maximum += 2;
				break;
		}

		return Mathf.Clamp(maximum, 1, 20);
	}

	/// <summary>
	/// The wrong values lie within 5 of the solution, above 0 and all different; the solution
	/// takes a random place among them.
	/// </summary>
	private void SetAnswerOptions(int solution)
	{
		List<int> values = new List<int>();
		while (values.Count < answerOptions.Length - 1)
		{
			int wrongValue = solution + Random.Range(-5, 6);
			if (wrongValue > 0 && wrongValue != solution && !values.Contains(wrongValue))
				values.Add(wrongValue);
		}
		values.Insert(Random.Range(0, values.Count + 1), solution);

		for (int i = 0; i < answerOptions.Length; i++)
		{
			answerOptions[i].ResetToDefault();
			answerOptions[i].SetValue(values[i]);
		}
	}

	/// <summary>
	/// Only the first answer to a problem counts. A right answer adds one to the problem's saved
	/// count and a wrong one sets it back to 0.
	/// </summary>
	public void CheckAnswer(int answer)
	{
		if (!waitingForAnswer)
			return;
		waitingForAnswer = false;

		bool correctness = answer == problem.solution;
		string problemString = problem.problemString;
		if (correctness)
			GameData.SetProblemStat(problemString, Mathf.Max(GameData.GetProblemStat(problemString), 0) + 1);
		else
			GameData.SetProblemStat(problemString, 0);

		foreach (AnswerOption option in answerOptions)
		{
			option.ShowCorectness(problem.solution);
		}

		if (correctness && BattleManager.Instance.timeRemaining)
			BattleUIManager.Instance.AddTimeBonus();

		BattleManager.Instance.ProblemAttempted(correctness);
	}
}
