using UnityEngine;

/// <summary>
/// Opens the game's Facebook page.
/// </summary>
public class GoogleDataSave {

	public static void OpenFacebookPage () {
		Application.OpenURL (GameConstants.facebookPageUrl);
	}
}
