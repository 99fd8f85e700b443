using UnityEngine;

/// <summary>
/// Shows a short message, then closes itself.
/// </summary>
public class ToastDialogManager : MonoBehaviour {

	public static string message;

	public UILabel messageLabel;

	void Start () {
		messageLabel.text = message;
		Invoke ("closeToast", 2);
	}

	void closeToast () {
		Destroy (transform.root.gameObject);
	}
}
