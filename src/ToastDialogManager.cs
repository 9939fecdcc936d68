using UnityEngine;

public class ToastDialogManager : MonoBehaviour {

	public static string message;

	public UILabel messageLabel;
	const float showDuration = 2;
	float shownFor;

	void Start () {
		messageLabel.text = message;
	}

	// Unscaled, so the toast also goes while the match end holds the game paused.
	void Update () {
		shownFor += Time.unscaledDeltaTime;
		if (shownFor >= showDuration) {
			Destroy (transform.root.gameObject);
		}
	}
}
