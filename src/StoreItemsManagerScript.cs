using UnityEngine;

/// <summary>
/// The store items the player owns, kept in PlayerPrefs.
/// </summary>
public class StoreItemsManagerScript {

	public static bool isUnlimitedEnergyUnlocked () {
		return PlayerPrefs.GetInt ("unlimitedEnergy") == 1;
	}

	public static bool isPerfectSnatchUnlocked () {
		return PlayerPrefs.GetInt ("perfectSnatch") == 1;
	}
}
