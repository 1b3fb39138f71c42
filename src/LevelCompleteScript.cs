/*
 * When a collider tagged Player enters this trigger, the level is recorded as finished through
 * LevelManager, the game is paused with Time.timeScale 0, the car is stopped, the completion menu
 * replaces the playing menu, and each level's content and end point objects are hidden.
 */
using UnityEngine;

public class LevelCompleteScript : MonoBehaviour {
	

	bool isTrigger = true;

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
		if(col.gameObject.tag == "Player")
			{
			LevelManager.Instance.OnComplete();
			
			guiScript.GameMangInstance.LevelCompleteMenu.SetActive(true);
			guiScript.GameMangInstance.PlayingModeMenu.SetActive(false);
			Time.timeScale = 0;
			Player.PlayerScript.speed = 0;
			guiScript.GameMangInstance.escapeState = guiScript.EscapeState.LevelComplete;
			
			// At Level30 the end-of-game menu is shown in place of the normal completion menu.
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level30)
				{
				guiScript.GameMangInstance.LevelCompleteMenu.SetActive(false);
				guiScript.GameMangInstance.EndLevelCompleteMenu.SetActive(true);
				}
			for(int i = 0; i < LevelManager.Instance.ContentsForLevel.Length; i++)
				{
				LevelManager.Instance.ContentsForLevel[i].SetActive(false);
				}	
			for(int i = 0; i < LevelManager.Instance.endPoints.Length; i++)
				{
				LevelManager.Instance.endPoints[i].SetActive(false);
				}	
			}
		}
}
