/*
 * Runs the per-level countdown and the violation budget, and writes speed, budget and remaining
 * time to the text fields held by guiScript. Each frame in the GAME state it first checks for game
 * over, then refreshes the display. LevelManager sets SecondsRemainig when a level starts, and
 * limitOfViolations is shown here as the score.
 */
using UnityEngine;

public class ScoringScript : MonoBehaviour 
	{
	/// <summary>
	/// Game over fires once this falls below zero; it is then set back to 0.
	/// </summary>
	public int limitOfViolations;
	public int FreeModeScoreIncr;
	public int FreeModeViolationIncr;

	float shownSpeed;
	public float SecondsRemainig;

	
	/// <summary>
	/// Backing field for ScoringInstance, overwritten by each Awake.
	/// </summary>
	static ScoringScript scoringInstance;	
	public static ScoringScript ScoringInstance
		{
		get
			{
			return scoringInstance;
			}
		}
	void Awake()
		{
		scoringInstance = this;
		}
	
	void Start ()
		{
		
		}
	
	void Update () 
		{
	
            if (guiScript.GameMangInstance.mainState == guiScript.MainState.GAME)
            {
                GameOver();
                MainDisplayRelatedToPlayer();
            }
            
	
		}
	
	
public void MainDisplayRelatedToPlayer()
	{
			
		// The car speed is scaled by ten and shown without sign or decimals: a speed of -2.3 shows
		// as 23.
		shownSpeed = Player.PlayerScript.speed * 10;
		shownSpeed = Mathf.Abs (shownSpeed);
		guiScript.GameMangInstance.speedText.text = shownSpeed.ToString("F0");	
        
		//To show the score on the top
		guiScript.GameMangInstance.scoreText.text = limitOfViolations.ToString();
			


		guiScript.GameMangInstance.RemainingTimeText.text = SecondsRemainig.ToString("F0");
		
	}
    
	//To check the conditions for game over like time end.
	public void GameOver()
		{


        // Once Time.timeScale is 0, deltaTime is 0 and the countdown stops.
        SecondsRemainig -= Time.deltaTime;
        // Once the game-over screen shows, escapeState is GameOver and this does not fire again.
        if (SecondsRemainig <= 0 && guiScript.GameMangInstance.escapeState != guiScript.EscapeState.GameOver)
            {
                AdsAPI.Instance.GameOverAD(); 

                guiScript.GameMangInstance.GameOverMenu.SetActive(true);
                guiScript.GameMangInstance.PlayingModeMenu.SetActive(false);
				guiScript.GameMangInstance.GameOverReasonText.text = "Game Over Due to Limit of Time";
				Time.timeScale = 0;
				Player.PlayerScript.speed = 0;
				guiScript.GameMangInstance.keyPressedRight = false;
				guiScript.GameMangInstance.keyPressedLeft = false;
				// The remaining time is clamped so the display never shows a negative count.
				SecondsRemainig = 0;
				guiScript.GameMangInstance.escapeState = guiScript.EscapeState.GameOver;
			
            }
        // This check has no state guard; setting the budget back to 0 below is what stops it
        // firing again on the next frame.
        if(limitOfViolations < 0)
            {
			AdsAPI.Instance.GameOverAD();			
			Player.PlayerScript.speed = 0;
			guiScript.GameMangInstance.GameOverMenu.SetActive(true);
			guiScript.GameMangInstance.PlayingModeMenu.SetActive(false);
	
		    guiScript.GameMangInstance.keyPressedRight = false;
		    guiScript.GameMangInstance.keyPressedLeft = false;
			Time.timeScale = 0;
			guiScript.GameMangInstance.escapeState = guiScript.EscapeState.GameOver;

			// Reason text is set only for levels 1 to 10; on later levels the text keeps its
			// previous value.
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level1)
				{
				guiScript.GameMangInstance.GameOverReasonText.text = "Game Over Due to Traffic Violations";
				}
			else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level2)
				{
				guiScript.GameMangInstance.GameOverReasonText.text = "Game Over Due to Traffic Violations";
				}
			else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level3)
				{
				guiScript.GameMangInstance.GameOverReasonText.text = "Game Over Due to Traffic Violations";
				}
			else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level4)
				{
				guiScript.GameMangInstance.GameOverReasonText.text = "Game Over Due to Traffic Violations";
				}
			else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level5)
				{
				guiScript.GameMangInstance.GameOverReasonText.text = "Game Over Due to Traffic Violations";
				}
			else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level6)
					{
					guiScript.GameMangInstance.GameOverReasonText.text = "Game Over Due To More Than 2 Violations";
					}
			else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level7)
				{
				guiScript.GameMangInstance.GameOverReasonText.text = "Game Over Due to Traffic Violations";
				}	
			else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level8)
				{
				guiScript.GameMangInstance.GameOverReasonText.text = "Game Over Due to Traffic Violations";
				}
			else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level9)
					{
					guiScript.GameMangInstance.GameOverReasonText.text = "Game Over Due to Traffic Violation";
					}
            else if (LevelManager.Instance.levelState == LevelManager.LevelState.Level10)
					{
					guiScript.GameMangInstance.GameOverReasonText.text = "Game Over Due to Traffic Violation";
					}
			limitOfViolations = 0;

			}

        


        }

		
	}
