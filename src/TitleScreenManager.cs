/*
 * Applies completed purchases by product id: each known id sets one or more unlock flags in
 * GameData, and the change is written out.
 */
using UnityEngine;

public class TitleScreenManager : MonoSingleton<TitleScreenManager>
{
	public void IAPComplete(string productId)
	{
		UnlockProduct(productId);
	}

	/// <summary>
	/// Sets the GameData flags a product id unlocks, then saves. The shop's purchases use this too.
	/// </summary>
	public static void UnlockProduct(string productId)
	{
		// An unknown id matches no case and changes nothing, but the save below still runs.
		switch (productId)
		{
			case "com.cyrobex.math.subtraction":
				GameData.MATH_TYPE_UNLOCKED_SUBTRACTION = true;
				break;
			case "com.cyrobex.math.multiplication":
				GameData.MATH_TYPE_UNLOCKED_MULTIPLICATION = true;
				break;
			case "com.cyrobex.math.division":
				GameData.MATH_TYPE_UNLOCKED_DIVISION = true;
				break;
			// This bundle id sets all three operator flags at once.
			case "com.cyrobex.math.alloperators":
				GameData.MATH_TYPE_UNLOCKED_SUBTRACTION = true;
				GameData.MATH_TYPE_UNLOCKED_MULTIPLICATION = true;
				GameData.MATH_TYPE_UNLOCKED_DIVISION = true;
				break;
			case "com.cyrobex.math.coindoubler":
				GameData.HAS_COIN_DOUBLER = true;
				break;
		}
		GameData.Save();
	}
}
