using UnityEngine;

/// <summary>
/// Confirm dialog. Screens subscribe to the static events and set the text right before they open
/// it; confirm and close raise their event, then drop every listener of both and close the dialog.
/// </summary>
public class AlertDialogManager : MonoBehaviour {

	public delegate void OnClickEvent ();

	public static event OnClickEvent AlertDialogConfirmButtonClicked;
	public static event OnClickEvent AlertDialogCancelButtonClicked;

	public static string descriptionText;
	public static bool enableCloseButton;

	public UILabel descriptionLabel;
	public GameObject closeButton;

	void Start () {
		descriptionLabel.text = descriptionText;
		closeButton.SetActive (enableCloseButton);
	}

	public void confirmButtonClicked () {
		if (AlertDialogConfirmButtonClicked != null)
			AlertDialogConfirmButtonClicked ();
		closeDialog ();
	}

	public void closeButtonClicked () {
		if (AlertDialogCancelButtonClicked != null)
			AlertDialogCancelButtonClicked ();
		closeDialog ();
	}

	void closeDialog () {
		AlertDialogConfirmButtonClicked = null;
		AlertDialogCancelButtonClicked = null;
		Destroy (transform.root.gameObject);
	}
}
