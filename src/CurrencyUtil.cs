using UnityEngine;

/// <summary>
/// The player's coins, kept in PlayerPrefs under "coin".
/// </summary>
public class CurrencyUtil {

	public static void addCoin(int amount) {
		PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin", 0) + amount);
	}
}
