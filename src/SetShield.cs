using UnityEngine;

public class SetShield : MonoBehaviour {

	public string localOrVisiting;

	// Use this for initialization
	void Start () {
		// The PlayerPrefs key is the localOrVisiting value; its stored name picks
		// Textures/Shield_<name>.
		string shieldName = PlayerPrefs.GetString (localOrVisiting);

		Sprite shield = Resources.Load<Sprite> ("Textures/Shield_"+ shieldName);

		// The cast throws unless this Renderer is a SpriteRenderer.
		SpriteRenderer renderer = (SpriteRenderer) GetComponent<Renderer>();
		renderer.sprite = shield;
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
