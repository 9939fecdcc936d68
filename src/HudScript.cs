/*
 * Sets a team-name label by object name: Team1Name gets the selected team and Team2Name gets
 * ControllerScript.team2.
 */
using UnityEngine;

public class HudScript : MonoBehaviour 
{
	void Start () 
	{
		if (gameObject.name == "Team1Name")
		{
			gameObject.GetComponent<UILabel>().text = GameConstants.mySelectedTeam;
		}
		else if (gameObject.name == "Team2Name")
		{
			gameObject.GetComponent<UILabel>().text = ControllerScript.team2;
		}
	}
	
	void OnClick()
	{}


}
