/*
 * Each LateUpdate rewrites its label from the InGameState_Script scores found at Start, for
 * example "2 - 1".
 */
using UnityEngine;

public class ScoreHUD : MonoBehaviour
{
	InGameState_Script inGame;
	
	void Start()
	{
		inGame = FindObjectOfType (typeof(InGameState_Script)) as InGameState_Script;
	}

	void LateUpdate ()
	{
		gameObject.GetComponent<UILabel>().text = inGame.score_local + " - " + inGame.score_visiting;
	}
}
