/*
 * When an object tagged PlayerTrigger enters this trigger, a game-over ad is requested, the
 * game-over menu with a violation reason replaces the playing menu, and the game is paused.
 */
using UnityEngine;

public class ParkingViolation : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	void OnTriggerEnter(Collider col)
		{
		if(col.gameObject.tag == "PlayerTrigger")
			{
				AdsAPI.Instance.GameOverAD();				
				guiScript.GameMangInstance.GameOverMenu.SetActive(true);
				guiScript.GameMangInstance.PlayingModeMenu.SetActive(false);
				
				guiScript.GameMangInstance.GameOverReasonText.text = "Game Over Due the Violation";
				
				Time.timeScale = 0;
				guiScript.GameMangInstance.escapeState = guiScript.EscapeState.GameOver;
			
			}	
		}
}
