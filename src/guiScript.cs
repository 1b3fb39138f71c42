/*
 * Runs the menus and the in-game overlay of a level-based driving game, and other scripts reach it
 * through the static GameMangInstance. Button handlers switch panels on and off, place the player
 * at LevelManager's start points, set the ScoringScript countdown, and pause or resume through
 * Time.timeScale. Each frame, Update does four things: it polls the Escape key through a small
 * state machine held in escapeState, picks a speed gauge image from Player.PlayerScript.speed,
 * reapplies the steering choice stored in PlayerPrefs, and shows one paddle image. The touch
 * handlers here only set and clear public flags such as keyPressedSpeed. The mute state of
 * soundScript's first audio source is kept under the "musicstate" key.
 */
using UnityEngine;
using UnityEngine.UI;
public class guiScript : MonoBehaviour
{
	/// <summary>
	/// StartGame turns CarFollowingCamera on and CameraAnimation off. Nothing in this class
	/// switches them back.
	/// </summary>
	public GameObject CarFollowingCamera;
	public GameObject CameraAnimation;
	/// <summary>
	/// Each menu field is a panel toggled with SetActive. A handler touches only the panels it
	/// names, so two panels can be visible at once, for example QuitMenu over MainMenu.
	/// </summary>
	public GameObject MainMenu;
	public GameObject levelMenu;
	public GameObject PlayingModeMenu;
	public GameObject LevelCompleteMenu;
	public GameObject GameOverMenu;
	public GameObject PauseMenu;
	public GameObject GameModeMenu;
	public GameObject QuitMenu;
	public GameObject ControlSettingMenu;
	public GameObject HowToPlayMenu;
	public GameObject EndLevelCompleteMenu;
	public GameObject FollowArrowMenu;
	/// <summary>
	/// Start hides this object, and nothing else in this class shows it again.
	/// </summary>
	public GameObject ViolationAreaForLevel;
	/// <summary>
	/// These are the three pages of the level select screen. Play and the Next/Previous handlers
	/// keep the visible page in step with levelScreen.
	/// </summary>
	public GameObject First10Levels;
	public GameObject Second10Levels;
	public GameObject Third10Levels;
	/// <summary>
	/// Awake fills this by tag. FindGameObjectWithTag gives null when no object carries the
	/// "Player" tag, so the scene needs one before GoToNextLevel or RestartGame move its transform.
	/// </summary>
	private GameObject player;
	/// <summary>
	/// SoundBtnTap shows this when the first audio source is muted and hides it when the source is
	/// unmuted.
	/// </summary>
	public GameObject soundOffbtnForMenu;
	/// <summary>
	/// One lock for each level from level 2 on. LevelManager.CheckLocks hides those already unlocked.
	/// </summary>
	public GameObject[] LevelLocked;
	/// <summary>
	/// SpeedChangeImageFun indexes entries 0 to 5, so the array needs at least six. At most one
	/// entry is active at a time, and none is active at speed zero.
	/// </summary>
	public GameObject[] SpeedChangImages;
	/// <summary>
	/// The arrow objects are shown only when the "ControlSetting" preference is 1. Update keeps
	/// exactly one of the two paddle objects visible, chosen by paddleForward.
	/// </summary>
	public GameObject RightArrowRotation, LeftArrowRotation,ForwardPaddle,ReversePaddle;
	/// <summary>
	/// Setting 1 turns on GreenCircle1 and GrayCircle2. Setting 2 turns on GrayCircle1 and
	/// GreenCircle2. The two circle pairs act as a highlight for the chosen option.
	/// </summary>
	public GameObject GreenCircle1, GreenCircle2, GrayCircle1, GrayCircle2;
	public Text speedText;
	public Text scoreText;
	public Text GameOverReasonText;
	public Text RemainingTimeText;
	/// <summary>
	/// RotationControlSettingFun reloads this from PlayerPrefs every frame, so the 2 assigned in
	/// Start lasts only until the first Update. When the key is missing, GetInt returns 0, which
	/// matches neither branch.
	/// </summary>
	public int RotationControl;
	/// <summary>
	/// Each flag is set true by its KeyDown handler and false by its KeyUp handler. GoToNextLevel
	/// and RestartGame also clear the speed, right and left flags.
	/// </summary>
	public bool keyPressedSpeed;
	public bool keyPressedRight = false;
	public bool keyPressedLeft = false;
	public bool keyPressedBrake = false;
	public bool keyPressedReverse = false;
	/// <summary>
	/// This flag decides which of the two SettingMenu branches in EscapeFunction handles Escape.
	/// Pausing sets it true, and Escape from settings opened in pause sets it back to false.
	/// </summary>
	public bool SettingInPauseMode;
	/// <summary>
	/// The three state fields are independent. levelScreen tracks the visible level page, mainState
	/// is checked by RestartGame, and escapeState decides what the Escape key does.
	/// </summary>
	public LevelScreenEnum levelScreen;
	public MainState mainState;
	public EscapeState escapeState;
	/// <summary>
	/// Starts true, and GoToNextLevel and RestartGame set it true again. ForwardPaddleFun sets it
	/// false and ReversePaddleFun sets it true.
	/// </summary>
	public bool paddleForward;
	public bool RenewLicenseButton;
	/// <summary>
	/// ManiMenu is the start value. GameOver and LevelComplete have no branch in EscapeFunction, so
	/// Escape does nothing while escapeState holds either of them.
	/// </summary>
	public enum EscapeState
	{
		ManiMenu,
		LevelMenu,
		SettingMenu,
		HowToPlayMenu,
		PlayingMenu,
		GameOver,
		LevelComplete,
		PauseMenu
		
	}
	/// <summary>
	/// The order of the values is the page order. Next moves First10 to Second10 to Third10,
	/// Previous moves back, and neither wraps around at the ends.
	/// </summary>
	public enum LevelScreenEnum
	{
		First10,
		Second10,
		Third10
	}
	
	/// <summary>
	/// This class assigns only MENU, LEVELMENU and GAME. RestartGame repositions the player only
	/// when the state is GAME.
	/// </summary>
	public enum MainState
	{
		MENU,
		LEVELMENU,
		GAME,
		GAMEOVER,
		PAUSE,
		LEVELCOMPLETE,
		LEVELMODE,
		FREEMODE
	}
	
	/// <summary>
	/// Awake assigns this without a check, so if several guiScript objects exist the last Awake
	/// wins. Awake order across objects is not fixed, so another script reading GameMangInstance in
	/// its own Awake may still find null.
	/// </summary>
	private static guiScript gameMangInstance;
	public static guiScript GameMangInstance
	{
		get{return gameMangInstance;}
	}
	
	/// <summary>
	/// Awake runs before any Start, so the static reference and the player lookup are ready by the
	/// time Start methods run, here and on other objects.
	/// </summary>
	void Awake()
	{
		gameMangInstance = this;
		player = GameObject.FindGameObjectWithTag("Player");
	}
	
	/// <summary>
	/// Puts the screen into its main menu state. Time.timeScale is a global engine setting that
	/// survives scene loads, so it is set back to 1 here.
	/// </summary>
	void Start ()
	{
		keyPressedRight = false;
		keyPressedLeft = false;
		keyPressedBrake = false;
		MainMenu.SetActive(true);
		levelMenu.SetActive(false);

		mainState = MainState.MENU;
		Time.timeScale = 1;
		RotationControl = 2;
		escapeState = EscapeState.ManiMenu;
		paddleForward = true;
		ViolationAreaForLevel.SetActive(false);
		// This keeps the display from sleeping for the rest of the session, because nothing here
		// restores the default.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	/// <summary>
	/// Hides FollowArrowMenu. Nothing in this class shows it.
	/// </summary>
	public void FollowArrowContFuntion()
	{
		FollowArrowMenu.SetActive(false);
	}
	
	/// <summary>
	/// Update calls this every frame, so a value saved by ArrowLeftRightFun or TiltLeftRightFun
	/// shows on screen one frame later with no other call. Value 1 shows the arrows and highlights
	/// the first circle pair. Value 2 hides the arrows and highlights the second pair.
	/// </summary>
	public void RotationControlSettingFun()
	{
		RotationControl = PlayerPrefs.GetInt("ControlSetting");
		if(RotationControl == 1)
		{
			RightArrowRotation.SetActive( true);
			LeftArrowRotation.SetActive( true);
			GreenCircle1.SetActive(true);
			GrayCircle1.SetActive(false);
			GreenCircle2.SetActive(false);
			GrayCircle2.SetActive(true);
		}
		else if(RotationControl == 2)
		{
			RightArrowRotation.SetActive( false);
			LeftArrowRotation.SetActive( false);
			GreenCircle1.SetActive(false);
			GrayCircle1.SetActive(true);
			GreenCircle2.SetActive(true);
			GrayCircle2.SetActive(false);
		}
		else
		{
			// Any other stored value, including the 0 returned for a missing key, leaves the
			// arrows and circles exactly as they were.
			return;
		}
	}
	
	//Arrow of left right control
	public void ArrowLeftRightFun()
	{
		// Stores 1 and closes the settings panel. The next Update reads the value back and
		// switches the on-screen controls.
		PlayerPrefs.SetInt("ControlSetting", 1);
		ControlSettingMenu.SetActive(false);
	}
	
	//Tilt left-right control
	public void TiltLeftRightFun()
	{
		// Stores 2. As with the arrow option, the next Update applies the change.
		PlayerPrefs.SetInt("ControlSetting", 2);
		ControlSettingMenu.SetActive(false);
	}
	
	
	/// <summary>
	/// Unity keeps calling Update while Time.timeScale is 0. That is why the Escape handling and
	/// the gauge still react during a pause.
	/// </summary>
	void Update()
	{
		EscapeFunction();
		SpeedChangeImageFun();
		RotationControlSettingFun();
		
		// The two opposite conditions cover both values of paddleForward, so one paddle image is
		// always visible and the other hidden.
		if (paddleForward) {
			ForwardPaddle.SetActive (true);
			ReversePaddle.SetActive (false);
		}
		if (!paddleForward) {
			ForwardPaddle.SetActive (false);
			ReversePaddle.SetActive (true);
		}
	}
		
	
	/// <summary>
	/// This only moves paddleForward from true to false. Calling it while the flag is already false
	/// changes nothing, so it does not toggle.
	/// </summary>
	public void ForwardPaddleFun() {
		if (paddleForward) {
			paddleForward = false;
			
		}
	}
	/// <summary>
	/// This is the mirror of ForwardPaddleFun: it moves paddleForward from false to true and does
	/// nothing otherwise.
	/// </summary>
	public void ReversePaddleFun() {
		if(!paddleForward)
		{
			paddleForward = true;
		}
	}
	
	/// <summary>
	/// Toggles mute on soundScript.SoundInstance.gameAudio[0], which must exist with at least one
	/// element. It saves "musicstate" as 0 for sound on and 1 for muted. PlayInPauseMode and
	/// RestartGame read that value back to decide whether to unmute.
	/// </summary>
	public void SoundBtnTap()
	{
		if(soundScript.SoundInstance.gameAudio[0].mute == true)
		{
			PlayerPrefs.SetInt("musicstate",0);
			soundScript.SoundInstance.gameAudio[0].mute = false;
			soundOffbtnForMenu.SetActive(false);
		}
		else
		{
			PlayerPrefs.SetInt("musicstate",1);
			soundScript.SoundInstance.gameAudio[0].mute = true;
			soundOffbtnForMenu.SetActive(true);
		}
	}
	/// <summary>
	/// Switches from the main menu to level select. escapeState becomes LevelMenu, so the next
	/// Escape returns to the main menu.
	/// </summary>
	public void Play()
	{
		MainMenu.SetActive(false);
		mainState = MainState.LEVELMENU;
		escapeState = EscapeState.LevelMenu;
		CrossMarket.Hide ();
		levelMenu.SetActive(true);
		levelScreen = LevelScreenEnum.First10;
		// levelScreen was set to First10 just above, so this branch always runs and the level
		// select always opens on its first page.
		if(levelScreen == LevelScreenEnum.First10)
		{
			First10Levels.SetActive( true);
			Second10Levels.SetActive(false);
			Third10Levels.SetActive(false);
		}
	}

	
	/// <summary>
	/// Moves forward one page, hiding only the page being left. On Third10 neither branch matches
	/// and nothing changes.
	/// </summary>
	public void NextLevelsScreenFun()
	{
		if(levelScreen == LevelScreenEnum.First10)
		{
			First10Levels.SetActive( false);
			Second10Levels.SetActive(true);
			levelScreen = LevelScreenEnum.Second10;
		}
		else if(levelScreen == LevelScreenEnum.Second10)
		{
			Second10Levels.SetActive(false);
			Third10Levels.SetActive( true);
			levelScreen = LevelScreenEnum.Third10;
		}
	}
	
	/// <summary>
	/// Moves back one page. On First10 neither branch matches and nothing changes.
	/// </summary>
	public void PreviousLevelsScreenFun()
	{
		if(levelScreen == LevelScreenEnum.Second10)
		{
			First10Levels.SetActive(true);
			Second10Levels.SetActive( false);
			levelScreen = LevelScreenEnum.First10;
			
		}
		else if(levelScreen == LevelScreenEnum.Third10)
		{
			Third10Levels.SetActive( false);
			Second10Levels.SetActive(true);
			levelScreen = LevelScreenEnum.Second10;
		}
	}
	
	/// <summary>
	/// Closes the help panel and brings back the main menu, calling CrossMarket.Instance.ShowAd in
	/// between.
	/// </summary>
	public void HowToPlayQuitFun()
	{
		HowToPlayMenu.SetActive(false);
		CrossMarket.Instance.ShowAd ();
		MainMenu.SetActive(true);
	}
	
	/// <summary>
	/// Opens the help panel over a hidden main menu. The HowToPlayMenu branch of EscapeFunction can
	/// then close it.
	/// </summary>
	public void HowToPlayShowFun()
	{
		HowToPlayMenu.SetActive(true);
		escapeState = EscapeState.HowToPlayMenu;
		CrossMarket.Hide ();
		MainMenu.SetActive(false);
	}

	
	/// <summary>
	/// Input.GetKeyDown(KeyCode.Escape) is true only in the frame the key goes down, and Unity also
	/// reports the Android back button as Escape. The branches form one if/else-if chain, so a
	/// single press runs at most one transition. A branch that changes escapeState does not pass
	/// the same press on to the next state, so pausing does not instantly resume.
	/// </summary>
	public void EscapeFunction()
	{
		if(escapeState == EscapeState.ManiMenu) {
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				// Escape on the main menu only opens the quit dialog on top. QuitYesFunction and
				// QuitNoFunction handle the answer.
				QuitMenu.SetActive( true);
				
			}
		}else{
			// Escape on level select returns to the main menu and puts escapeState back to
			// ManiMenu, so a second press opens the quit dialog.
			if(escapeState == EscapeState.LevelMenu)
			{
				if(Input.GetKeyDown(KeyCode.Escape))
				{
					MainMenu.SetActive( true);
					levelMenu.SetActive(false);
					CrossMarket.Instance.ShowAd ();
					escapeState = EscapeState.ManiMenu;
				}
			}
			else if(escapeState == EscapeState.SettingMenu && SettingInPauseMode == false)
			{
				// This branch handles settings opened from the main menu, which is when
				// SettingInPauseMode is false. It closes the panel and returns escapeState to
				// ManiMenu.
				if(Input.GetKeyDown(KeyCode.Escape))
				{
					ControlSettingMenu.SetActive( false);
					escapeState = EscapeState.ManiMenu;
					CrossMarket.Instance.ShowAd ();
				}
			}
			else if(escapeState == EscapeState.HowToPlayMenu)
			{
				// Escape on the help panel has the same effect as HowToPlayQuitFun, and also puts
				// escapeState back to ManiMenu.
				if(Input.GetKeyDown(KeyCode.Escape))
				{
					HowToPlayMenu.SetActive( false);
					MainMenu.SetActive(true);
					escapeState = EscapeState.ManiMenu;
					CrossMarket.Instance.ShowAd ();
				}	
			}
			else if(escapeState == EscapeState.PlayingMenu)
			{
				// Escape during play pauses the game through PauseInPlayingMood. Afterwards
				// escapeState is PauseMenu, so the next press reaches the resume branch below.
				if(Input.GetKeyDown(KeyCode.Escape))
				{
					PauseInPlayingMood();
					escapeState = EscapeState.PauseMenu;
					SettingInPauseMode = true;
					AdsAPI.Instance.PauseMenuAD();
				}
			}
			else if(escapeState == EscapeState.PauseMenu)
			{
				// Escape in the pause menu resumes play through PlayInPauseMode and returns
				// escapeState to PlayingMenu.
				if(Input.GetKeyDown(KeyCode.Escape))
				{
					PlayInPauseMode();
					escapeState = EscapeState.PlayingMenu;
				}
			}
			else  
			if(escapeState == EscapeState.SettingMenu && SettingInPauseMode == true)
			{
				if(Input.GetKeyDown(KeyCode.Escape))
				{
					ControlSettingMenu.SetActive( false);
					escapeState = EscapeState.PauseMenu;
					SettingInPauseMode = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Switches from level select to driving: the HUD and the follow camera come on, and the state
	/// becomes GAME, which RestartGame needs before it will reposition the player.
	/// </summary>
	public void StartGame()
	{
		PlayingModeMenu.SetActive(true);
		CarFollowingCamera.SetActive(true);
		CameraAnimation.SetActive(false);
		levelMenu.SetActive(false);
		mainState = MainState.GAME;
		CrossMarket.Hide ();
	}

	
	/// <summary>
	/// Maps speed to one of six images. Speed 0 shows none. Up to 1 shows image 0, over 1 to 3
	/// shows image 1, over 3 to 5 shows image 2, over 5 to 7 shows image 3, over 7 to 9 shows image
	/// 4, and above 9 shows image 5. For example, speed 4.2 fails the first three tests and shows
	/// only image 2. A negative speed passes the "up to 1" test and shows image 0.
	/// </summary>
	public void SpeedChangeImageFun() {
		if (Player.PlayerScript.speed == 0) {
			SpeedChangImages [0].SetActive (false);
			SpeedChangImages [1].SetActive (false);
			SpeedChangImages [2].SetActive (false);
			SpeedChangImages [3].SetActive (false);
			SpeedChangImages [4].SetActive (false);
			SpeedChangImages [5].SetActive (false);
		} else if (Player.PlayerScript.speed <= 1f) {
			SpeedChangImages [0].SetActive (true);
			SpeedChangImages [1].SetActive (false);
			SpeedChangImages [2].SetActive (false);
			SpeedChangImages [3].SetActive (false);
			SpeedChangImages [4].SetActive (false);
			SpeedChangImages [5].SetActive (false);
			Debug.Log ("Speed 20");
		} else if (Player.PlayerScript.speed <= 3f) {
			SpeedChangImages [0].SetActive (false);
			SpeedChangImages [1].SetActive (true);
			SpeedChangImages [2].SetActive (false);
			SpeedChangImages [3].SetActive (false);
			SpeedChangImages [4].SetActive (false);
			SpeedChangImages [5].SetActive (false);
			Debug.Log ("Speed 40");
		} else if (Player.PlayerScript.speed <= 5f) {
			SpeedChangImages [0].SetActive (false);
			SpeedChangImages [1].SetActive (false);
			SpeedChangImages [2].SetActive (true);
			SpeedChangImages [3].SetActive (false);
			SpeedChangImages [4].SetActive (false);
			SpeedChangImages [5].SetActive (false);
			Debug.Log ("Speed 60");
		} else if (Player.PlayerScript.speed <= 7f) {
			SpeedChangImages [0].SetActive (false);
			SpeedChangImages [1].SetActive (false);
			SpeedChangImages [2].SetActive (false);
			SpeedChangImages [3].SetActive (true);
			SpeedChangImages [4].SetActive (false);
			SpeedChangImages [5].SetActive (false);
			Debug.Log ("Speed 80");
		} else if (Player.PlayerScript.speed <= 9f) {
			SpeedChangImages [0].SetActive (false);
			SpeedChangImages [1].SetActive (false);
			SpeedChangImages [2].SetActive (false);
			SpeedChangImages [3].SetActive (false);
			SpeedChangImages [4].SetActive (true);
			SpeedChangImages [5].SetActive (false);
			Debug.Log ("Speed 100");
		}
		
		else if (Player.PlayerScript.speed <= 10 || Player.PlayerScript.speed > 10) {
			SpeedChangImages [0].SetActive (false);
			SpeedChangImages [1].SetActive (false);
			SpeedChangImages [2].SetActive (false);
			SpeedChangImages [3].SetActive (false);
			SpeedChangImages [4].SetActive (false);
			SpeedChangImages [5].SetActive (true);
			Debug.Log ("Speed 120");
		}
		
	}
	
	/// <summary>
	/// Opens the settings panel. When Escape is pressed later, the branch that runs depends on
	/// SettingInPauseMode at that moment, not on where the panel was opened from.
	/// </summary>
	public void ControlSettingFun()
	{
		ControlSettingMenu.SetActive(true);
		escapeState = EscapeState.SettingMenu;
		CrossMarket.Hide ();
	}
	
	/// <summary>
	/// Closes the settings panel without storing anything. Only ArrowLeftRightFun and
	/// TiltLeftRightFun write the preference.
	/// </summary>
	public void ControlSettingExitFun()
	{
		ControlSettingMenu.SetActive( false);
		CrossMarket.Instance.ShowAd ();
	}
	
	/// <summary>
	/// Setting Time.timeScale to 0 stops physics and scaled time, while Update keeps running. The
	/// audio source is muted directly and "musicstate" is left alone, so resuming can restore the
	/// sound choice from the saved preference.
	/// </summary>
	public void PauseInPlayingMood()
	{
		CrossMarket.Hide ();
		SettingInPauseMode = true;
		PauseMenu.SetActive( true);
		PlayingModeMenu.SetActive(false);
		Time.timeScale = 0;
		SettingInPauseMode = true;
		soundScript.SoundInstance.gameAudio[0].mute = true;
		escapeState = EscapeState.PauseMenu;
		AdsAPI.Instance.PauseMenuAD();
	}
	
	/// <summary>
	/// Undoes the pause: the HUD is shown again and time restarts. Unmuting happens only when
	/// "musicstate" exists and equals 0. If the sound button was never tapped, the key is absent
	/// and the audio stays muted after the pause.
	/// </summary>
	public void PlayInPauseMode()
	{
		CrossMarket.Hide ();
		PlayingModeMenu.SetActive( true);
		PauseMenu.SetActive(false);
		Time.timeScale = 1;
		escapeState = EscapeState.PlayingMenu;
		if(PlayerPrefs.HasKey("musicstate"))
		{
			if(PlayerPrefs.GetInt("musicstate") == 0)
			{
				soundScript.SoundInstance.gameAudio[0].mute = false;
			}
		}
	}
	
	/// <summary>
	/// Advances from the current level to the next. It clears input flags, hides the level-complete
	/// panel, restarts time and resets violations, then follows the one matching branch. Level L
	/// always uses zero-based index L-1, so moving from LevelN to LevelN+1 uses startPoints,
	/// endPoints and ContentsForLevel at index N. Those three arrays therefore need at least 30
	/// entries.
	/// </summary>
	public void GoToNextLevel()
	{
		keyPressedRight = false;
		keyPressedLeft = false;
		paddleForward = true;
		
		// This goes through the static accessor, which points at this object when it is the single
		// guiScript.
		GameMangInstance.keyPressedSpeed = false;
		LevelCompleteMenu.SetActive(false);
		Time.timeScale = 1;
		escapeState = EscapeState.PlayingMenu;
		
		PlayingModeMenu.SetActive( true);
		// These resets run before the branch chain, so they take effect even from Level30, where
		// no branch matches.
		ScoringScript.ScoringInstance.limitOfViolations = 0;
		Player.PlayerScript.ViolationMessage.text = string.Empty;
		
		// For example, from Level1 the code sets currLevel to 2, places the player at
		// startPoints[1] and sets 100 seconds. Every target level from 2 to 10 gets 100 seconds.
		if(LevelManager.Instance.levelState == LevelManager.LevelState.Level1)
		{
			LevelManager.Instance.currLevel = 2;
			LevelManager.Instance.levelState = LevelManager.LevelState.Level2;
			// Copying both position and forward puts the car at the marker facing along the
			// marker's forward axis.
			player.transform.position = LevelManager.Instance.startPoints[1].transform.position;
			player.transform.forward = LevelManager.Instance.startPoints[1].transform.forward;
			ScoringScript.ScoringInstance.SecondsRemainig = 100;
			LevelManager.Instance.endPoints[1].SetActive(true);
			LevelManager.Instance.ContentsForLevel[1].SetActive(true);
		}
		else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level2)
		{
			LevelManager.Instance.currLevel = 3;
			LevelManager.Instance.levelState = LevelManager.LevelState.Level3;
			player.transform.position = LevelManager.Instance.startPoints[2].transform.position;
			player.transform.forward = LevelManager.Instance.startPoints[2].transform.forward;
			ScoringScript.ScoringInstance.SecondsRemainig = 100;
			LevelManager.Instance.endPoints[2].SetActive(true);
			LevelManager.Instance.ContentsForLevel[2].SetActive(true);
		}
		else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level3)
		{
			LevelManager.Instance.currLevel = 4;
			LevelManager.Instance.levelState = LevelManager.LevelState.Level4;
			player.transform.position = LevelManager.Instance.startPoints[3].transform.position;
			player.transform.forward = LevelManager.Instance.startPoints[3].transform.forward;
			ScoringScript.ScoringInstance.SecondsRemainig = 100;
			LevelManager.Instance.endPoints[3].SetActive(true);
			LevelManager.Instance.ContentsForLevel[3].SetActive(true);
		}
		else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level4)
		{
			LevelManager.Instance.currLevel = 5;
			LevelManager.Instance.levelState = LevelManager.LevelState.Level5;
			player.transform.position = LevelManager.Instance.startPoints[4].transform.position;
			player.transform.forward = LevelManager.Instance.startPoints[4].transform.forward;
			ScoringScript.ScoringInstance.SecondsRemainig = 100;
			LevelManager.Instance.endPoints[4].SetActive(true);
			LevelManager.Instance.ContentsForLevel[4].SetActive(true);
		}
		else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level5)
		{
			LevelManager.Instance.currLevel = 6;
			LevelManager.Instance.levelState = LevelManager.LevelState.Level6;
			player.transform.position = LevelManager.Instance.startPoints[5].transform.position;
			player.transform.forward = LevelManager.Instance.startPoints[5].transform.forward;
			ScoringScript.ScoringInstance.SecondsRemainig = 100;
			LevelManager.Instance.endPoints[5].SetActive(true);
			LevelManager.Instance.ContentsForLevel[5].SetActive(true);
		}
		else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level6)
		{
			LevelManager.Instance.currLevel = 7;
			LevelManager.Instance.levelState = LevelManager.LevelState.Level7;
			player.transform.position = LevelManager.Instance.startPoints[6].transform.position;
			player.transform.forward = LevelManager.Instance.startPoints[6].transform.forward;
			ScoringScript.ScoringInstance.SecondsRemainig = 100;
			LevelManager.Instance.endPoints[6].SetActive(true);
			LevelManager.Instance.ContentsForLevel[6].SetActive(true);
		}
		else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level7)
		{
			LevelManager.Instance.currLevel = 8;
			LevelManager.Instance.levelState = LevelManager.LevelState.Level8;
			player.transform.position = LevelManager.Instance.startPoints[7].transform.position;
			player.transform.forward = LevelManager.Instance.startPoints[7].transform.forward;
			ScoringScript.ScoringInstance.SecondsRemainig = 100;
			LevelManager.Instance.endPoints[7].SetActive(true);
			LevelManager.Instance.ContentsForLevel[7].SetActive(true);
		}
		else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level8)
		{
			LevelManager.Instance.currLevel = 9;
			LevelManager.Instance.levelState = LevelManager.LevelState.Level9;
			player.transform.position = LevelManager.Instance.startPoints[8].transform.position;
			player.transform.forward = LevelManager.Instance.startPoints[8].transform.forward;
			ScoringScript.ScoringInstance.SecondsRemainig = 100;
			LevelManager.Instance.endPoints[8].SetActive(true);
			LevelManager.Instance.ContentsForLevel[8].SetActive(true);
		}
		else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level9)
		{
			LevelManager.Instance.currLevel = 10;
			LevelManager.Instance.levelState = LevelManager.LevelState.Level10;
			player.transform.position = LevelManager.Instance.startPoints[9].transform.position;
			player.transform.forward = LevelManager.Instance.startPoints[9].transform.forward;
			ScoringScript.ScoringInstance.SecondsRemainig = 100;
			LevelManager.Instance.endPoints[9].SetActive(true);
			LevelManager.Instance.ContentsForLevel[9].SetActive(true);
		}

		else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level10)
		{
			// From here on, the target levels 11 to 20 get 150 seconds instead of 100.
			LevelManager.Instance.currLevel = 11;
			LevelManager.Instance.levelState = LevelManager.LevelState.Level11;
			player.transform.position = LevelManager.Instance.startPoints[10].transform.position;
			player.transform.forward = LevelManager.Instance.startPoints[10].transform.forward;
			ScoringScript.ScoringInstance.SecondsRemainig = 150;
			LevelManager.Instance.endPoints[10].SetActive(true);
			LevelManager.Instance.ContentsForLevel[10].SetActive(true);
		}
		else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level11)
		{
			LevelManager.Instance.currLevel = 12;
			LevelManager.Instance.levelState = LevelManager.LevelState.Level12;
			player.transform.position = LevelManager.Instance.startPoints[11].transform.position;
			player.transform.forward = LevelManager.Instance.startPoints[11].transform.forward;
			ScoringScript.ScoringInstance.SecondsRemainig = 150;
			LevelManager.Instance.endPoints[11].SetActive(true);
			LevelManager.Instance.ContentsForLevel[11].SetActive(true);
		}
		else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level12)
		{
			LevelManager.Instance.currLevel = 13;
			LevelManager.Instance.levelState = LevelManager.LevelState.Level13;
			player.transform.position = LevelManager.Instance.startPoints[12].transform.position;
			player.transform.forward = LevelManager.Instance.startPoints[12].transform.forward;
			ScoringScript.ScoringInstance.SecondsRemainig = 150;
			LevelManager.Instance.endPoints[12].SetActive(true);
			LevelManager.Instance.ContentsForLevel[12].SetActive(true);
		}
		else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level13)
		{
			LevelManager.Instance.currLevel = 14;
			LevelManager.Instance.levelState = LevelManager.LevelState.Level14;
			player.transform.position = LevelManager.Instance.startPoints[13].transform.position;
			player.transform.forward = LevelManager.Instance.startPoints[13].transform.forward;
			ScoringScript.ScoringInstance.SecondsRemainig = 150;
			LevelManager.Instance.endPoints[13].SetActive(true);
			LevelManager.Instance.ContentsForLevel[13].SetActive(true);
		}
		else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level14)
		{
			LevelManager.Instance.currLevel = 15;
			LevelManager.Instance.levelState = LevelManager.LevelState.Level15;
			player.transform.position = LevelManager.Instance.startPoints[14].transform.position;
			player.transform.forward = LevelManager.Instance.startPoints[14].transform.forward;
			ScoringScript.ScoringInstance.SecondsRemainig = 150;
			LevelManager.Instance.endPoints[14].SetActive(true);
			LevelManager.Instance.ContentsForLevel[14].SetActive(true);
		}
		else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level15)
		{
			LevelManager.Instance.currLevel = 16;
			LevelManager.Instance.levelState = LevelManager.LevelState.Level16;
			player.transform.position = LevelManager.Instance.startPoints[15].transform.position;
			player.transform.forward = LevelManager.Instance.startPoints[15].transform.forward;
			ScoringScript.ScoringInstance.SecondsRemainig = 150;
			LevelManager.Instance.endPoints[15].SetActive(true);
			LevelManager.Instance.ContentsForLevel[15].SetActive(true);
		}
		else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level16)
		{
			LevelManager.Instance.currLevel = 17;
			LevelManager.Instance.levelState = LevelManager.LevelState.Level17;
			player.transform.position = LevelManager.Instance.startPoints[16].transform.position;
			player.transform.forward = LevelManager.Instance.startPoints[16].transform.forward;
			ScoringScript.ScoringInstance.SecondsRemainig = 150;
			LevelManager.Instance.endPoints[16].SetActive(true);
			LevelManager.Instance.ContentsForLevel[16].SetActive(true);
		}
		else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level17)
		{
			LevelManager.Instance.currLevel = 18;
			LevelManager.Instance.levelState = LevelManager.LevelState.Level18;
			player.transform.position = LevelManager.Instance.startPoints[17].transform.position;
			player.transform.forward = LevelManager.Instance.startPoints[17].transform.forward;
			ScoringScript.ScoringInstance.SecondsRemainig = 150;
			LevelManager.Instance.endPoints[17].SetActive(true);
			LevelManager.Instance.ContentsForLevel[17].SetActive(true);
		}
		else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level18)
		{
			LevelManager.Instance.currLevel = 19;
			LevelManager.Instance.levelState = LevelManager.LevelState.Level19;
			player.transform.position = LevelManager.Instance.startPoints[18].transform.position;
			player.transform.forward = LevelManager.Instance.startPoints[18].transform.forward;
			ScoringScript.ScoringInstance.SecondsRemainig = 150;
			LevelManager.Instance.endPoints[18].SetActive(true);
			LevelManager.Instance.ContentsForLevel[18].SetActive(true);
		}
		else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level19)
		{
			LevelManager.Instance.currLevel = 20;
			LevelManager.Instance.levelState = LevelManager.LevelState.Level20;
			player.transform.position = LevelManager.Instance.startPoints[19].transform.position;
			player.transform.forward = LevelManager.Instance.startPoints[19].transform.forward;
			ScoringScript.ScoringInstance.SecondsRemainig = 150;
			LevelManager.Instance.endPoints[19].SetActive(true);
			LevelManager.Instance.ContentsForLevel[19].SetActive(true);
		}
		else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level20)
		{
			// Target levels 21 to 30 get 200 seconds.
			LevelManager.Instance.currLevel = 21;
			LevelManager.Instance.levelState = LevelManager.LevelState.Level21;
			player.transform.position = LevelManager.Instance.startPoints[20].transform.position;
			player.transform.forward = LevelManager.Instance.startPoints[20].transform.forward;
			ScoringScript.ScoringInstance.SecondsRemainig = 200;
			LevelManager.Instance.endPoints[20].SetActive(true);
			LevelManager.Instance.ContentsForLevel[20].SetActive(true);
		}
		else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level21)
		{
			LevelManager.Instance.currLevel = 22;
			LevelManager.Instance.levelState = LevelManager.LevelState.Level22;
			player.transform.position = LevelManager.Instance.startPoints[21].transform.position;
			player.transform.forward = LevelManager.Instance.startPoints[21].transform.forward;
			ScoringScript.ScoringInstance.SecondsRemainig = 200;
			LevelManager.Instance.endPoints[21].SetActive(true);
			LevelManager.Instance.ContentsForLevel[21].SetActive(true);
		}
		else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level22)
		{
			LevelManager.Instance.currLevel = 23;
			LevelManager.Instance.levelState = LevelManager.LevelState.Level23;
			player.transform.position = LevelManager.Instance.startPoints[22].transform.position;
			player.transform.forward = LevelManager.Instance.startPoints[22].transform.forward;
			ScoringScript.ScoringInstance.SecondsRemainig = 200;
			LevelManager.Instance.endPoints[22].SetActive(true);
			LevelManager.Instance.ContentsForLevel[22].SetActive(true);
		}
		else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level23)
		{
			LevelManager.Instance.currLevel = 24;
			LevelManager.Instance.levelState = LevelManager.LevelState.Level24;
			player.transform.position = LevelManager.Instance.startPoints[23].transform.position;
			player.transform.forward = LevelManager.Instance.startPoints[23].transform.forward;
			ScoringScript.ScoringInstance.SecondsRemainig = 200;
			LevelManager.Instance.endPoints[23].SetActive(true);
			LevelManager.Instance.ContentsForLevel[23].SetActive(true);
		}
		else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level24)
		{
			LevelManager.Instance.currLevel = 25;
			LevelManager.Instance.levelState = LevelManager.LevelState.Level25;
			player.transform.position = LevelManager.Instance.startPoints[24].transform.position;
			player.transform.forward = LevelManager.Instance.startPoints[24].transform.forward;
			ScoringScript.ScoringInstance.SecondsRemainig = 200;
			LevelManager.Instance.endPoints[24].SetActive(true);
			LevelManager.Instance.ContentsForLevel[24].SetActive(true);
		}
		else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level25)
		{
			LevelManager.Instance.currLevel = 26;
			LevelManager.Instance.levelState = LevelManager.LevelState.Level26;
			player.transform.position = LevelManager.Instance.startPoints[25].transform.position;
			player.transform.forward = LevelManager.Instance.startPoints[25].transform.forward;
			ScoringScript.ScoringInstance.SecondsRemainig = 200;
			LevelManager.Instance.endPoints[25].SetActive(true);
			LevelManager.Instance.ContentsForLevel[25].SetActive(true);
		}
		else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level26)
		{
			LevelManager.Instance.currLevel = 27;
			LevelManager.Instance.levelState = LevelManager.LevelState.Level27;
			player.transform.position = LevelManager.Instance.startPoints[26].transform.position;
			player.transform.forward = LevelManager.Instance.startPoints[26].transform.forward;
			ScoringScript.ScoringInstance.SecondsRemainig = 200;
			LevelManager.Instance.endPoints[26].SetActive(true);
			LevelManager.Instance.ContentsForLevel[26].SetActive(true);
		}
		else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level27)
		{
			LevelManager.Instance.currLevel = 28;
			LevelManager.Instance.levelState = LevelManager.LevelState.Level28;
			player.transform.position = LevelManager.Instance.startPoints[27].transform.position;
			player.transform.forward = LevelManager.Instance.startPoints[27].transform.forward;
			ScoringScript.ScoringInstance.SecondsRemainig = 200;
			LevelManager.Instance.endPoints[27].SetActive(true);
			LevelManager.Instance.ContentsForLevel[27].SetActive(true);
		}
		else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level28)
		{
			LevelManager.Instance.currLevel = 29;
			LevelManager.Instance.levelState = LevelManager.LevelState.Level29;
			player.transform.position = LevelManager.Instance.startPoints[28].transform.position;
			player.transform.forward = LevelManager.Instance.startPoints[28].transform.forward;
			ScoringScript.ScoringInstance.SecondsRemainig = 200;
			LevelManager.Instance.endPoints[28].SetActive(true);
			LevelManager.Instance.ContentsForLevel[28].SetActive(true);
		}
		else if(LevelManager.Instance.levelState == LevelManager.LevelState.Level29)
		{
			// This is the last step, Level29 to Level30. From Level30, or any state not listed, no
			// branch runs. The flag and menu resets above still apply, but the player stays where
			// it is.
			LevelManager.Instance.currLevel = 30;
			LevelManager.Instance.levelState = LevelManager.LevelState.Level30;
			player.transform.position = LevelManager.Instance.startPoints[29].transform.position;
			player.transform.forward = LevelManager.Instance.startPoints[29].transform.forward;
			ScoringScript.ScoringInstance.SecondsRemainig = 200;
			LevelManager.Instance.endPoints[29].SetActive(true);
			LevelManager.Instance.ContentsForLevel[29].SetActive(true);
		}
		else
		{
		}
		
	}

	/// <summary>
	/// KeyDownEvent and KeyUpEvent bracket one press. keyPressedSpeed stays true until KeyUpEvent
	/// runs or a restart or next-level call clears it.
	/// </summary>
	public void KeyDownEvent()
	{
		keyPressedSpeed = true;
	}
	
	public void KeyUpEvent()
	{
		keyPressedSpeed = false;
	}
	
	/// <summary>
	/// The down/up pair for keyPressedReverse, used the same way as the speed pair.
	/// </summary>
	public void KeyDownEventForReverse()
	{
		keyPressedReverse = true;
	}
	
	public void KeyUpEventForReverse()
	{
		keyPressedReverse = false;
	}
	
	
	/// <summary>
	/// The down/up pair for right steering. GoToNextLevel and RestartGame also clear
	/// keyPressedRight.
	/// </summary>
	public void KeyDownRightRotation()
	{
		keyPressedRight = true;
	}
	
	public void KeyUpRightRotation()
	{
		keyPressedRight = false;
	}
	
	/// <summary>
	/// The down/up pair for left steering. GoToNextLevel and RestartGame also clear keyPressedLeft.
	/// </summary>
	public void KeyDownLeftRotation()
	{
		keyPressedLeft = true;
	}
	
	public void KeyUpLeftRotation()
	{
		keyPressedLeft = false;
	}
	
	/// <summary>
	/// The down/up pair for keyPressedBrake.
	/// </summary>
	public void KeyDownBrake() 
	{
		keyPressedBrake = true;
	}
	
	public void KeyUpBrake() 
	{
		keyPressedBrake = false;
	}
	
	/// <summary>
	/// Turns the end point of the current level back on. LevelN uses endPoints[N-1], so Level12
	/// turns on endPoints[11]. The tests are separate ifs, but levelState holds one value, so at
	/// most one matches. A state outside Level1 to Level30 matches none.
	/// </summary>
	public void RestartAfterLevelComplete()
	{
		if(LevelManager.Instance.levelState == LevelManager.LevelState.Level1)
		{
			LevelManager.Instance.endPoints[0].SetActive(true);
		}
		if(LevelManager.Instance.levelState == LevelManager.LevelState.Level2)
		{
			LevelManager.Instance.endPoints[1].SetActive(true);
		}
		if(LevelManager.Instance.levelState == LevelManager.LevelState.Level3)
		{
			LevelManager.Instance.endPoints[2].SetActive(true);
		}
		if(LevelManager.Instance.levelState == LevelManager.LevelState.Level4)
		{
			LevelManager.Instance.endPoints[3].SetActive(true);
		}
		if(LevelManager.Instance.levelState == LevelManager.LevelState.Level5)
		{
			LevelManager.Instance.endPoints[4].SetActive(true);
		}
		if(LevelManager.Instance.levelState == LevelManager.LevelState.Level6)
		{
			LevelManager.Instance.endPoints[5].SetActive(true);
		}
		if(LevelManager.Instance.levelState == LevelManager.LevelState.Level7)
		{
			LevelManager.Instance.endPoints[6].SetActive(true);
		}
		if(LevelManager.Instance.levelState == LevelManager.LevelState.Level8)
		{
			LevelManager.Instance.endPoints[7].SetActive(true);
		}
		if(LevelManager.Instance.levelState == LevelManager.LevelState.Level9)
		{
			LevelManager.Instance.endPoints[8].SetActive(true);
		}
		if(LevelManager.Instance.levelState == LevelManager.LevelState.Level10)
		{
			LevelManager.Instance.endPoints[9].SetActive(true);
		}
		if(LevelManager.Instance.levelState == LevelManager.LevelState.Level11)
		{
			LevelManager.Instance.endPoints[10].SetActive(true);
		}
		if(LevelManager.Instance.levelState == LevelManager.LevelState.Level12)
		{
			LevelManager.Instance.endPoints[11].SetActive(true);
		}
		if(LevelManager.Instance.levelState == LevelManager.LevelState.Level13)
		{
			LevelManager.Instance.endPoints[12].SetActive(true);
		}
		if(LevelManager.Instance.levelState == LevelManager.LevelState.Level14)
		{
			LevelManager.Instance.endPoints[13].SetActive(true);
		}
		if(LevelManager.Instance.levelState == LevelManager.LevelState.Level15)
		{
			LevelManager.Instance.endPoints[14].SetActive(true);
		}
		if(LevelManager.Instance.levelState == LevelManager.LevelState.Level16)
		{
			LevelManager.Instance.endPoints[15].SetActive(true);
		}
		if(LevelManager.Instance.levelState == LevelManager.LevelState.Level17)
		{
			LevelManager.Instance.endPoints[16].SetActive(true);
		}
		if(LevelManager.Instance.levelState == LevelManager.LevelState.Level18)
		{
			LevelManager.Instance.endPoints[17].SetActive(true);
		}
		if(LevelManager.Instance.levelState == LevelManager.LevelState.Level19)
		{
			LevelManager.Instance.endPoints[18].SetActive(true);
		}
		if(LevelManager.Instance.levelState == LevelManager.LevelState.Level20)
		{
			LevelManager.Instance.endPoints[19].SetActive(true);
		}
		if(LevelManager.Instance.levelState == LevelManager.LevelState.Level21)
		{
			LevelManager.Instance.endPoints[20].SetActive(true);
		}
		if(LevelManager.Instance.levelState == LevelManager.LevelState.Level22)
		{
			LevelManager.Instance.endPoints[21].SetActive(true);
		}
		if(LevelManager.Instance.levelState == LevelManager.LevelState.Level23)
		{
			LevelManager.Instance.endPoints[22].SetActive(true);
		}
		if(LevelManager.Instance.levelState == LevelManager.LevelState.Level24)
		{
			LevelManager.Instance.endPoints[23].SetActive(true);
		}
		if(LevelManager.Instance.levelState == LevelManager.LevelState.Level25)
		{
			LevelManager.Instance.endPoints[24].SetActive(true);
		}
		if(LevelManager.Instance.levelState == LevelManager.LevelState.Level26)
		{
			LevelManager.Instance.endPoints[25].SetActive(true);
		}
		if(LevelManager.Instance.levelState == LevelManager.LevelState.Level27)
		{
			LevelManager.Instance.endPoints[26].SetActive(true);
		}
		if(LevelManager.Instance.levelState == LevelManager.LevelState.Level28)
		{
			LevelManager.Instance.endPoints[27].SetActive(true);
		}
		if(LevelManager.Instance.levelState == LevelManager.LevelState.Level29)
		{
			LevelManager.Instance.endPoints[28].SetActive(true);
		}
		if(LevelManager.Instance.levelState == LevelManager.LevelState.Level30)
		{
			// Level30 uses index 29, the last one, so endPoints needs at least 30 entries.
			LevelManager.Instance.endPoints[29].SetActive(true);
		}
	}
	
	
	
	/// <summary>
	/// Restarts the current level. It clears input, speed and the pause and completion panels,
	/// restores time, and schedules the end point reactivation. If mainState is GAME, it also
	/// returns the player to the current level's start with a fresh timer. Last, it restores music
	/// from the saved preference.
	/// </summary>
	public void RestartGame()
	{
		CrossMarket.Hide ();
	
		escapeState = EscapeState.PlayingMenu;
		GameMangInstance.keyPressedSpeed = false;
		
		keyPressedRight = false;
		keyPressedLeft = false;
		EndLevelCompleteMenu.SetActive(false);
		Player.PlayerScript.speed = 0;
		PauseMenu.SetActive(false);
		LevelCompleteMenu.SetActive(false);
		Time.timeScale = 1;
		paddleForward = true;
		// Time.timeScale was set to 1 just above, and Invoke counts its one-second delay in scaled
		// time, so the call does fire. Invoke finds the method by its name string, so renaming
		// RestartAfterLevelComplete would stop it without a compile error.
		Invoke("RestartAfterLevelComplete",1);

		// Outside GAME, only the menu, flag and time resets above happen. The player is not moved
		// and the timer is not changed.
		if(mainState == MainState.GAME)
		{
			PlayingModeMenu.SetActive(true);
			GameOverMenu.SetActive(false);
			// Each branch uses index N-1 for LevelN. Level1 uses startPoints[0] and
			// ContentsForLevel[0], and levels 1 to 10 get 100 seconds. The violation text is
			// cleared in every branch.
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level1)
			{
				player.transform.position = LevelManager.Instance.startPoints[0].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints[0].transform.forward;
				ScoringScript.ScoringInstance.SecondsRemainig = 100;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				LevelManager.Instance.ContentsForLevel[0].SetActive(true);
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level2)
			{
				player.transform.position = LevelManager.Instance.startPoints[1].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints[1].transform.forward;
				ScoringScript.ScoringInstance.SecondsRemainig = 100;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				LevelManager.Instance.ContentsForLevel[1].SetActive(true);
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level3)
			{
				player.transform.position = LevelManager.Instance.startPoints[2].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints[2].transform.forward;
				ScoringScript.ScoringInstance.SecondsRemainig = 100;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				LevelManager.Instance.ContentsForLevel[2].SetActive(true);
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level4)
			{
				player.transform.position = LevelManager.Instance.startPoints[3].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints[3].transform.forward;
				ScoringScript.ScoringInstance.SecondsRemainig = 100;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				LevelManager.Instance.ContentsForLevel[3].SetActive(true);
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level5)
			{
				player.transform.position = LevelManager.Instance.startPoints[4].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints[4].transform.forward;
				ScoringScript.ScoringInstance.SecondsRemainig = 100;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				LevelManager.Instance.ContentsForLevel[4].SetActive(true);
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level6)
			{
				player.transform.position = LevelManager.Instance.startPoints[5].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints[5].transform.forward;
				ScoringScript.ScoringInstance.SecondsRemainig = 100;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				LevelManager.Instance.ContentsForLevel[5].SetActive(true);
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level7)
			{
				player.transform.position = LevelManager.Instance.startPoints[6].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints[6].transform.forward;
				ScoringScript.ScoringInstance.SecondsRemainig = 100;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				LevelManager.Instance.ContentsForLevel[6].SetActive(true);
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level8)
			{
				player.transform.position = LevelManager.Instance.startPoints[7].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints[7].transform.forward;
				ScoringScript.ScoringInstance.SecondsRemainig = 100;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				LevelManager.Instance.ContentsForLevel[7].SetActive(true);
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level9)
			{
				player.transform.position = LevelManager.Instance.startPoints[8].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints[8].transform.forward;
				ScoringScript.ScoringInstance.SecondsRemainig = 100;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				LevelManager.Instance.ContentsForLevel[8].SetActive(true);
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level10)
			{
				player.transform.position = LevelManager.Instance.startPoints[9].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints[9].transform.forward;
				ScoringScript.ScoringInstance.SecondsRemainig = 100;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				LevelManager.Instance.ContentsForLevel[9].SetActive(true);
			}
			// Levels 11 to 20 restart with 150 seconds, the same band GoToNextLevel uses.
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level11)
			{
				player.transform.position = LevelManager.Instance.startPoints[10].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints[10].transform.forward;
				ScoringScript.ScoringInstance.SecondsRemainig = 150;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				LevelManager.Instance.ContentsForLevel[10].SetActive(true);
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level12)
			{
				player.transform.position = LevelManager.Instance.startPoints[11].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints[11].transform.forward;
				ScoringScript.ScoringInstance.SecondsRemainig = 150;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				LevelManager.Instance.ContentsForLevel[11].SetActive(true);
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level13)
			{
				player.transform.position = LevelManager.Instance.startPoints[12].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints[12].transform.forward;
				ScoringScript.ScoringInstance.SecondsRemainig = 150;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				LevelManager.Instance.ContentsForLevel[12].SetActive(true);
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level14)
			{
				player.transform.position = LevelManager.Instance.startPoints[13].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints[13].transform.forward;
				ScoringScript.ScoringInstance.SecondsRemainig = 150;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				LevelManager.Instance.ContentsForLevel[13].SetActive(true);
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level15)
			{
				player.transform.position = LevelManager.Instance.startPoints[14].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints[14].transform.forward;
				ScoringScript.ScoringInstance.SecondsRemainig = 150;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				LevelManager.Instance.ContentsForLevel[14].SetActive(true);
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level16)
			{
				player.transform.position = LevelManager.Instance.startPoints[15].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints[15].transform.forward;
				ScoringScript.ScoringInstance.SecondsRemainig = 150;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				LevelManager.Instance.ContentsForLevel[15].SetActive(true);
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level17)
			{
				player.transform.position = LevelManager.Instance.startPoints[16].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints[16].transform.forward;
				ScoringScript.ScoringInstance.SecondsRemainig = 150;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				LevelManager.Instance.ContentsForLevel[16].SetActive(true);
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level18)
			{
				player.transform.position = LevelManager.Instance.startPoints[17].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints[17].transform.forward;
				ScoringScript.ScoringInstance.SecondsRemainig = 150;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				LevelManager.Instance.ContentsForLevel[17].SetActive(true);
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level19)
			{
				player.transform.position = LevelManager.Instance.startPoints[18].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints[18].transform.forward;
				ScoringScript.ScoringInstance.SecondsRemainig = 150;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				LevelManager.Instance.ContentsForLevel[18].SetActive(true);
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level20)
			{
				player.transform.position = LevelManager.Instance.startPoints[19].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints[19].transform.forward;
				ScoringScript.ScoringInstance.SecondsRemainig = 150;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				LevelManager.Instance.ContentsForLevel[19].SetActive(true);
			}
			// Levels 21 to 30 restart with 200 seconds.
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level21)
			{
				player.transform.position = LevelManager.Instance.startPoints[20].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints[20].transform.forward;
				ScoringScript.ScoringInstance.SecondsRemainig = 200;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				LevelManager.Instance.ContentsForLevel[20].SetActive(true);
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level22)
			{
				player.transform.position = LevelManager.Instance.startPoints[21].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints[21].transform.forward;
				ScoringScript.ScoringInstance.SecondsRemainig = 200;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				LevelManager.Instance.ContentsForLevel[21].SetActive(true);
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level23)
			{
				player.transform.position = LevelManager.Instance.startPoints[22].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints[22].transform.forward;
				ScoringScript.ScoringInstance.SecondsRemainig = 200;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				LevelManager.Instance.ContentsForLevel[22].SetActive(true);
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level24)
			{
				player.transform.position = LevelManager.Instance.startPoints[23].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints[23].transform.forward;
				ScoringScript.ScoringInstance.SecondsRemainig = 200;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				LevelManager.Instance.ContentsForLevel[23].SetActive(true);
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level25)
			{
				player.transform.position = LevelManager.Instance.startPoints[24].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints[24].transform.forward;
				ScoringScript.ScoringInstance.SecondsRemainig = 200;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				LevelManager.Instance.ContentsForLevel[24].SetActive(true);
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level26)
			{
				player.transform.position = LevelManager.Instance.startPoints[25].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints[25].transform.forward;
				ScoringScript.ScoringInstance.SecondsRemainig = 200;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				LevelManager.Instance.ContentsForLevel[25].SetActive(true);
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level27)
			{
				player.transform.position = LevelManager.Instance.startPoints[26].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints[26].transform.forward;
				ScoringScript.ScoringInstance.SecondsRemainig = 200;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				LevelManager.Instance.ContentsForLevel[26].SetActive(true);
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level28)
			{
				player.transform.position = LevelManager.Instance.startPoints[27].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints[27].transform.forward;
				ScoringScript.ScoringInstance.SecondsRemainig = 200;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				LevelManager.Instance.ContentsForLevel[27].SetActive(true);
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level29)
			{
				player.transform.position = LevelManager.Instance.startPoints[28].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints[28].transform.forward;
				ScoringScript.ScoringInstance.SecondsRemainig = 200;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				LevelManager.Instance.ContentsForLevel[28].SetActive(true);
			}
			if(LevelManager.Instance.levelState == LevelManager.LevelState.Level30)
			{
				player.transform.position = LevelManager.Instance.startPoints[29].transform.position;
				player.transform.forward = LevelManager.Instance.startPoints[29].transform.forward;
				ScoringScript.ScoringInstance.SecondsRemainig = 200;
				Player.PlayerScript.ViolationMessage.text = string.Empty;
				LevelManager.Instance.ContentsForLevel[29].SetActive(true);
			}
		}
		// Same rule as PlayInPauseMode: unmute only when "musicstate" exists and equals 0.
		if(PlayerPrefs.HasKey("musicstate"))
		{
			if(PlayerPrefs.GetInt("musicstate") == 0)
			{
				soundScript.SoundInstance.gameAudio[0].mute = false;
			}
		}
	}
	
	/// <summary>
	/// Reloads the "SmallTown" scene through Application.LoadLevel. The statements after it still
	/// run on this object within the same call. Time.timeScale is global and carries into the
	/// reloaded scene, so it is reset here, and Start in the new scene sets it again.
	/// </summary>
	public void MainMenuFunction()
	{
		Application.LoadLevel("SmallTown");
		AdsAPI.Instance.MainMenuAD();
		LevelCompleteMenu.SetActive(false);
		Time.timeScale = 1;
		mainState = MainState.MENU;
		CrossMarket.Instance.ShowAd();
	}

	/// <summary>
	/// Application.Quit ends the player build and has no effect in the editor.
	/// </summary>
	public void QuitYesFunction()
	{
		Application.Quit();
	}
	
	/// <summary>
	/// Dismisses the quit dialog and keeps the main menu visible.
	/// </summary>
	public void QuitNoFunction()
	{
		QuitMenu.SetActive(false);
		MainMenu.SetActive(true);
		Time.timeScale = 1;
	}

	/// <summary>
	/// Passes a fixed web address to Application.OpenURL, which leaves the game to the system's
	/// handler for that address.
	/// </summary>
	public void MoreApps(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=MileVio");
	}

	/// <summary>
	/// Passes a fixed title and web address to SocialNetworks.ShareURL.
	/// </summary>
	public void share(){
		SocialNetworks.ShareURL ("Town Car Parking", "https://play.google.com/store/apps/details?id=com.milevio.town.car.parking");
	}


}
