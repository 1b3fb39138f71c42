/*
 * Holds the current level and the unlock progress, and places the player for a chosen level.
 * Progress lives in PlayerPrefs under "unlocklevel", defaulting to 1; Start and OnComplete both
 * lead to CheckLocks, which reads it back and shows or hides the lock overlays held by guiScript.
 * SetLevel takes a 1-based level number, indexes startPoints, endPoints and ContentsForLevel with
 * that number minus one, starts the game through guiScript, and sets the countdown and levelState.
 * Other scripts reach the instance through Instance, which Awake fills.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
	/// <summary>
	/// Set only by SetLevel; LevelCompleteScript and ScoringScript read it to choose the end menu
	/// and the game-over text.
	/// </summary>
	public LevelState levelState;
	public int num;
	/// <summary>
	/// Backing field for Instance; each Awake overwrites it, so the last LevelManager to wake is
	/// the one every caller uses.
	/// </summary>
	static LevelManager instance;

	GameObject player;
	
	/// <summary>
	/// 1-based number of the level being played, set by SetLevel and compared with the stored
	/// unlock value in OnComplete.
	/// </summary>
	public int currLevel;

	/// <summary>
	/// These three arrays are indexed by level number minus one, so slot 0 belongs to level 1.
	/// </summary>
	public  GameObject[] startPoints;
    public GameObject[] endPoints;
    public GameObject[] ContentsForLevel;

	/// <summary>
	/// Copy of the PlayerPrefs unlock value, refreshed each time CheckLocks runs.
	/// </summary>
	public int unlockedLevels = 1;
	
	public static LevelManager Instance
    {
        get
        {
            return instance;
        }
    }
	
	void Awake()
	{
	instance = this;
	}
	// Use this for initialization
	void Start () 
		{

		//Get the number of levels unlocked from playerprefs, when not plyer prefs is avaiable then it will be 1
		unlockedLevels = PlayerPrefs.GetInt("unlocklevel", 1);

		//To lock and unlock the levels when we are on main menu
		CheckLocks();
			
		// SetLevel moves this object, so SetLevel must not run before Start has found it.
		player = GameObject.FindGameObjectWithTag ("Player");

		
		}
	
	
	/// <summary>
	/// Raises the stored unlock value only when the finished level is at or beyond it: with 3
	/// stored, finishing level 3 stores 4, while finishing level 2 leaves 3.
	/// </summary>
	public void OnComplete()
		{
		
		if(currLevel >= PlayerPrefs.GetInt("unlocklevel",1))
			{
			//To unlock the next level after on level completion
			PlayerPrefs.SetInt("unlocklevel",Instance.currLevel + 1);
			}

		//To lock and unlock the levels when we are on main menu
		CheckLocks();
		
		}
	
    public void CheckLocks()
		{
		//This is to be called in main menu
		unlockedLevels = PlayerPrefs.GetInt("unlocklevel", 1);
		
		// Overlay i is hidden only when i is below unlockedLevels minus one; with a stored value
		// of 3, overlays 0 and 1 are hidden and overlays from 2 upward are shown.
		for(int i = 0; i < guiScript.GameMangInstance.LevelLocked.Length; i++)
			{
			if(i < unlockedLevels-1)
				{
				guiScript.GameMangInstance.LevelLocked[i].SetActive(false);
				}
			else
				{
				guiScript.GameMangInstance.LevelLocked[i].SetActive(true);
				}
			}
		}



	
	/// <summary>
	/// num must lie between 1 and the length of startPoints, or the indexing below throws. Example:
	/// num 4 places the player at startPoints[3] and leaves only endPoints[3] and
	/// ContentsForLevel[3] active.
	/// </summary>
	public void SetLevel(int num)
		{
            currLevel = num;
            player.transform.position = startPoints[currLevel - 1].transform.position;
            player.transform.forward = startPoints[currLevel - 1].transform.forward;


            // Only the end point for this level stays active; the loop below treats level content
            // the same way.
            for (int i = 0; i < endPoints.Length; i++)
            {
                if (i == currLevel - 1)
                {
                    endPoints[i].SetActive(true);
                }
                else
                {
                    endPoints[i].SetActive(false);
                }
            }

            for (int i = 0; i < ContentsForLevel.Length; i++)
            {
                if (i == currLevel - 1)
                {
                    ContentsForLevel[i].SetActive(true);
                }
                else
                {
                    ContentsForLevel[i].SetActive(false);
                }
            }

                // The game is started before the countdown is set below.
                guiScript.GameMangInstance.StartGame();
                guiScript.GameMangInstance.escapeState = guiScript.EscapeState.PlayingMenu;

                    // Level 1 sets no countdown and keeps whatever SecondsRemainig already holds;
                    // levels 2 to 10 get 100 seconds, 11 to 20 get 150 and 21 to 30 get 200. A
                    // number outside 1 to 30 leaves levelState unchanged.
                    if(num == 1)
					    {
						Debug.Log("Level1");
						levelState = LevelState.Level1;						
						}
					else if(num == 2)
					    {
					    Debug.Log("Level2");
					    ScoringScript.ScoringInstance.SecondsRemainig = 100; 
						levelState = LevelState.Level2; 
					    }
					else if(num == 3)
					    {
					    Debug.Log("Level3"); 

                        ScoringScript.ScoringInstance.SecondsRemainig = 100; 
						levelState = LevelState.Level3; 
					    }
					else if(num == 4)
					    {
					    Debug.Log("Level4"); 

                        ScoringScript.ScoringInstance.SecondsRemainig = 100; 
						levelState = LevelState.Level4; 
					    }
					else if(num == 5)
					    {
					    Debug.Log("Level5"); 

                        ScoringScript.ScoringInstance.SecondsRemainig = 100; 
						levelState = LevelState.Level5; 
					    }
					else if(num == 6)
					    {
					    Debug.Log("Level6"); 

                        ScoringScript.ScoringInstance.SecondsRemainig = 100; 
						levelState = LevelState.Level6; 
					    }
					else if(num == 7)
					    {
					    Debug.Log("Level7");

                        ScoringScript.ScoringInstance.SecondsRemainig = 100; 
						levelState = LevelState.Level7; 
					    }
					else if(num == 8)
					    {
					    Debug.Log("Level8"); 

                        ScoringScript.ScoringInstance.SecondsRemainig = 100; 
						levelState = LevelState.Level8; 
					    }
					else if(num == 9)
					    {
					    Debug.Log("Level9"); 

                        ScoringScript.ScoringInstance.SecondsRemainig = 100; 
						levelState = LevelState.Level9; 
					    }
					else if(num == 10)
					    {
					    Debug.Log("Level10");

                        ScoringScript.ScoringInstance.SecondsRemainig = 100; 
						levelState = LevelState.Level10; 
					    }
					else if(num == 11)
					    {
					    Debug.Log("Level11"); 

                        ScoringScript.ScoringInstance.SecondsRemainig = 150; 
						levelState = LevelState.Level11; 
					    }
					
					else if(num == 12)
					    {
					    Debug.Log("Level12");
 
                        ScoringScript.ScoringInstance.SecondsRemainig = 150; 
						levelState = LevelState.Level12; 
					    }
					else if(num == 13)
					    {
					    Debug.Log("Level13");
  
                        ScoringScript.ScoringInstance.SecondsRemainig = 150; 
						levelState = LevelState.Level13; 
					    }
					else if(num == 14)
					    {
					    Debug.Log("Level14"); 

                        ScoringScript.ScoringInstance.SecondsRemainig = 150; 
						levelState = LevelState.Level14; 
					    }
					else if(num == 15)
					    {
					    Debug.Log("Level15");

                        ScoringScript.ScoringInstance.SecondsRemainig = 150;                      
						levelState = LevelState.Level15; 
					    }
					else if(num == 16)
					    {
					    Debug.Log("Level16"); 

                        ScoringScript.ScoringInstance.SecondsRemainig = 150;                      
						levelState = LevelState.Level16; 
					    }
					else if(num == 17)
					    {
					    Debug.Log("Level17");

                        ScoringScript.ScoringInstance.SecondsRemainig = 150;
                        levelState = LevelState.Level17; 
					    }
					else if(num == 18)
					    {
					    Debug.Log("Level18"); 

                        ScoringScript.ScoringInstance.SecondsRemainig = 150;                   
						levelState = LevelState.Level18; 
					    }
					else if(num == 19)
					    {
					    Debug.Log("Level19");

                        ScoringScript.ScoringInstance.SecondsRemainig = 150; 
						levelState = LevelState.Level19; 
					    }
					else if(num == 20)
					    {
					    Debug.Log("Level20"); 

                        ScoringScript.ScoringInstance.SecondsRemainig = 150; 
						levelState = LevelState.Level20; 
					    }
					else if(num == 21)
					    {
					    Debug.Log("Level21");

                        ScoringScript.ScoringInstance.SecondsRemainig = 200; 
						levelState = LevelState.Level21; 
					    }
					
					else if(num == 22)
					    {
					    Debug.Log("Level22");
 
                        ScoringScript.ScoringInstance.SecondsRemainig = 200;
                        levelState = LevelState.Level22; 
					    }
					else if(num == 23)
					    {
					    Debug.Log("Level23");

                        ScoringScript.ScoringInstance.SecondsRemainig = 200;
                        levelState = LevelState.Level23; 
					    }
					else if(num == 24)
					    {
					    Debug.Log("Level24"); 

                        ScoringScript.ScoringInstance.SecondsRemainig = 200; 
						levelState = LevelState.Level24; 
					    }
					else if(num == 25)
					    {
					    Debug.Log("Level25");

                        ScoringScript.ScoringInstance.SecondsRemainig = 200; 
						levelState = LevelState.Level25; 
					    }
					else if(num == 26)
					    {
					    Debug.Log("Level26"); 

                        ScoringScript.ScoringInstance.SecondsRemainig = 200;
						levelState = LevelState.Level26; 
					    }
					else if(num == 27)
					    {
					    Debug.Log("Level27");

                        ScoringScript.ScoringInstance.SecondsRemainig = 200; 
						levelState = LevelState.Level27; 
					    }
					else if(num == 28)
					    {
					    Debug.Log("Level28"); 

                        ScoringScript.ScoringInstance.SecondsRemainig = 200; 
						levelState = LevelState.Level28;   
					    }
					else if(num == 29)
					    {
					    Debug.Log("Level29");

                        ScoringScript.ScoringInstance.SecondsRemainig = 200;                      
						levelState = LevelState.Level29;  
					    }
					else if(num == 30)
					    {
					    Debug.Log("Level30"); 

                        ScoringScript.ScoringInstance.SecondsRemainig = 200;                      
						levelState = LevelState.Level30; 
					    }
				}



    // Update is called once per frame
	void Update () 
		{
		
		}



	/// <summary>
	/// Level1 has the underlying value 0, so each member's value is its level number minus one.
	/// </summary>
	public enum LevelState
		{
		Level1,
		Level2,
		Level3,
		Level4,
		Level5,
		Level6,
		Level7,
		Level8,
		Level9,
		Level10,
		Level11,
		Level12,
		Level13,
		Level14,
		Level15,
		Level16,
		Level17,
		Level18,
		Level19,
		Level20,
        Level21,
        Level22,
        Level23,
        Level24,
        Level25,
        Level26,
        Level27,
        Level28,
        Level29,
        Level30,
		}
	}
