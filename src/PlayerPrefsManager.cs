using UnityEngine;

/// <summary>
/// Stored values over PlayerPrefs; a value of 3 means yes.
/// </summary>
public static class PlayerPrefsManager
{
	public static int GetUnlockPlayer (int i)
	{
		return PlayerPrefs.GetInt ("UnlockPlayer" + i);
	}

	public static void SetUnlockPlayer (int i, int value)
	{
		PlayerPrefs.SetInt ("UnlockPlayer" + i, value);
	}

	public static void SetCurrentlySelectedPlayer (int i)
	{
		PlayerPrefs.SetInt ("CurrentlySelectedPlayer", i);
	}

	public static int GetCash ()
	{
		return PlayerPrefs.GetInt ("Cash");
	}

	/// <summary>
	/// Adds amount to the stored cash.
	/// </summary>
	public static void SetCash (int amount)
	{
		PlayerPrefs.SetInt ("Cash", GetCash () + amount);
	}

	public static void DeductCash (int amount)
	{
		PlayerPrefs.SetInt ("Cash", GetCash () - amount);
	}

	public static int GetUnlockAllCharacters ()
	{
		return PlayerPrefs.GetInt ("UnlockAllCharacters");
	}

	public static void SetUnlockAllCharacters (int value)
	{
		PlayerPrefs.SetInt ("UnlockAllCharacters", value);
	}

	/// <summary>
	/// Kept under "ShowAds", the key that CharacterSelection.AdsOnBackButton reads.
	/// </summary>
	public static int GetAdsPurchased ()
	{
		return PlayerPrefs.GetInt ("ShowAds");
	}

	public static void SetAdsPurchased (int value)
	{
		PlayerPrefs.SetInt ("ShowAds", value);
	}

	public static int GetHaveIAP ()
	{
		return PlayerPrefs.GetInt ("HaveIAP");
	}
}
