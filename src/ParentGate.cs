using UnityEngine;

/// <summary>
/// Stands between a child and a purchase: a multiplication a grown-up answers. The answer buttons
/// send CheckAnswer with their value.
/// </summary>
public class ParentGate : MonoSingleton<ParentGate>
{
	public GameObject gate;
	public TextMesh questionTxt;
	public MenuButton[] answerButtons;
	public TextMesh[] answerTxts;

	private string productId;
	private int solution;

	public override void Init()
	{
		gate.SetActive(false);
	}

	/// <summary>
	/// Operands run from 6 to 12. The wrong answers are the neighbouring multiples of the first
	/// operand, so they are all different and above 0.
	/// </summary>
	public void ShowParentGateProduct(string purchasableId)
	{
		productId = purchasableId;
		int operandA = Random.Range(6, 13);
		int operandB = Random.Range(6, 13);
		solution = operandA * operandB;
		questionTxt.text = operandA.ToString() + " × " + operandB.ToString() + " = ?";

		int solutionIndex = Random.Range(0, answerButtons.Length);
		for (int i = 0; i < answerButtons.Length; i++)
		{
			string value = (solution + (i - solutionIndex) * operandA).ToString();
			answerButtons[i].parameter = value;
			answerTxts[i].text = value;
		}
		gate.SetActive(true);
	}

	public void CheckAnswer(string answer)
	{
		gate.SetActive(false);
		if (answer == solution.ToString())
			IAPManager.Instance.PurchaseItem(productId);
	}
}
