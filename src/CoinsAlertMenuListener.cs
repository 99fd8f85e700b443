using UnityEngine;

/// <summary>
/// Tells how many coins an item needs when the player has too few.
/// </summary>
public class CoinsAlertMenuListener : MonoBehaviour {

	public static int itemCost;
	public static string itemName;

	public UILabel messageLabel;

	void Start () {
		messageLabel.text = "You need " + itemCost + " coins to unlock " + itemName;
	}

	public void closeButtonClicked () {
		Destroy (transform.root.gameObject);
	}
}
