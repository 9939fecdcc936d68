using UnityEngine;

public class ToastDialogManager : MonoBehaviour {

	public static string message;

	public UILabel messageLabel;
	public float showDuration = 2f;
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
