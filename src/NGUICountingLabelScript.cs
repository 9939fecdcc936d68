using UnityEngine;

public class NGUICountingLabelScript : MonoBehaviour {

	public int endingValue;
	int currentValue;

	void Update () {
		if (currentValue < endingValue) {
			currentValue++;
			GetComponent<UILabel> ().text = currentValue.ToString ();
		}
	}
}
