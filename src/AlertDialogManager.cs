using UnityEngine;

public class AlertDialogManager : MonoBehaviour {

	public static string descriptionText;
	public static bool enableCloseButton;
	public static event System.Action AlertDialogConfirmButtonClicked;

	public UILabel descriptionLabel;
	public GameObject closeButton;

	void Start () {
		descriptionLabel.text = descriptionText;
		closeButton.SetActive (enableCloseButton);
	}

	public void confirmButtonClicked () {
		if (AlertDialogConfirmButtonClicked != null) {
			AlertDialogConfirmButtonClicked ();
		}
		closeButtonClicked ();
	}

	public void closeButtonClicked () {
		Destroy (transform.root.gameObject);
	}
}
