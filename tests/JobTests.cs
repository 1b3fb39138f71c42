/*
 * Plays the game through the command lines that SmallTown.Command reads (guiScript button names,
 * SetLevel, key, tilt, wait and set), then checks guiScript, LevelManager, Player, ScoringScript
 * and PlayerPrefs. Each command other than wait runs one frame of 0.02 s game time, and wait N
 * runs N, so timings here are counted in frames: 50 frames make one second. Helpers such as Do,
 * Complete, AtStart, Shown, Heading and log come from the Play base class.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of the game, each played from the main menu as a player would.
/// </summary>
public class JobTests : Play
{
	/// <summary>
	/// Level 1 starts at the origin facing +z. The car drives ahead, then turns right, which the
	/// Transform stub counts as a positive turn taking +z toward +x. It then goes straight into the
	/// ViolationArea box at local (6, 0, 15), away from the Wall1 box at (-6, 0, 15).
	/// </summary>
	static readonly string[] steerRightIntoViolation = { "KeyDownEvent", "wait 100", "KeyDownRightRotation", "wait 45", "KeyUpRightRotation", "wait 100" };

	[Fact]
	public void MainMenuShowsAtStart()
	{
		Do("wait 1");
		Assert.True(Gui.MainMenu.activeSelf);
		Assert.False(Gui.levelMenu.activeSelf);
		Assert.Equal(guiScript.MainState.MENU, Gui.mainState);
		Assert.Equal(guiScript.EscapeState.ManiMenu, Gui.escapeState);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Gui.ForwardPaddle.activeSelf);
		Assert.False(Gui.ReversePaddle.activeSelf);
		Assert.False(Gui.ViolationAreaForLevel.activeSelf);
		// Load deletes all PlayerPrefs, so a first run keeps all 29 lock covers shown.
		Assert.All(Gui.LevelLocked, l => Assert.True(l.activeSelf));
	}

	[Fact]
	public void LevelSelectPagesStopAtEitherEnd()
	{
		Do("Play");
		Assert.False(Gui.MainMenu.activeSelf);
		Assert.True(Gui.levelMenu.activeSelf);
		Assert.True(Gui.First10Levels.activeSelf);
		// The third call is one more than the pages need; the menu should stay on the third page
		// rather than wrap around.
		Do("NextLevelsScreenFun", "NextLevelsScreenFun", "NextLevelsScreenFun");
		Assert.Equal(new[] { false, false, true }, new[] { Gui.First10Levels.activeSelf, Gui.Second10Levels.activeSelf, Gui.Third10Levels.activeSelf });
		Do("PreviousLevelsScreenFun");
		Assert.Equal(new[] { false, true, false }, new[] { Gui.First10Levels.activeSelf, Gui.Second10Levels.activeSelf, Gui.Third10Levels.activeSelf });
		Do("PreviousLevelsScreenFun", "PreviousLevelsScreenFun");
		Assert.Equal(new[] { true, false, false }, new[] { Gui.First10Levels.activeSelf, Gui.Second10Levels.activeSelf, Gui.Third10Levels.activeSelf });
		Assert.Equal(guiScript.LevelScreenEnum.First10, Gui.levelScreen);
	}

	[Fact]
	public void StartingALevelPlacesTheCarAndStartsTheTimer()
	{
		Do("Play", "SetLevel 7");
		AtStart(7);
		// Shown gives the indexes of active objects, and the arrays are zero-based, so level 7 is
		// index 6.
		Assert.Equal(new[] { 6 }, Shown(Levels.endPoints));
		Assert.Equal(new[] { 6 }, Shown(Levels.ContentsForLevel));
		Assert.True(Gui.PlayingModeMenu.activeSelf);
		Assert.True(Gui.CarFollowingCamera.activeSelf);
		Assert.False(Gui.CameraAnimation.activeSelf);
		Assert.False(Gui.levelMenu.activeSelf);
		Assert.Equal(guiScript.MainState.GAME, Gui.mainState);
		Assert.Equal(guiScript.EscapeState.PlayingMenu, Gui.escapeState);
		Assert.Equal(LevelManager.LevelState.Level7, Levels.levelState);
		// Build gives 100 seconds; SetLevel's own frame takes away 0.02, leaving 99.98.
		Assert.Equal(99.98f, ScoringScript.ScoringInstance.SecondsRemainig, 3);
	}

	[Fact]
	public void TheCarAcceleratesToMaxSpeedAlongItsHeading()
	{
		// Level 2's start is at x = 100 and faces a quarter turn, which the Transform stub maps to
		// +x. The car should therefore move only along x, with z and y staying 0, over 163 frames
		// (3.26 s) of play.
		Do("Play", "SetLevel 2", "KeyDownEvent", "wait 160");
		Assert.Equal(Car.maxSpeed, Car.speed);
		Vector3 car = Car.transform.position;
		Assert.InRange(car.x, 115, 125);
		Assert.Equal(0, car.z, 3);
		Assert.Equal(0, car.y);
	}

	[Fact]
	public void TheDisplayShowsSpeedViolationsAndTime()
	{
		Do("Play", "SetLevel 1", "KeyDownEvent", "wait 49");
		Assert.Equal("40", Gui.speedText.text);
		Assert.Equal("0", Gui.scoreText.text);
		Assert.Equal("99", Gui.RemainingTimeText.text);
		Assert.Equal(new[] { 2 }, Shown(Gui.SpeedChangImages));
	}

	[Fact]
	public void TheRunEndsWhenTheTimeRunsOut()
	{
		// Counting from SetLevel's frame, 1 + 1 + 4990 = 4992 frames are 99.84 s, so 0.16 s are
		// left and the game is not over yet. Twenty more frames, 0.4 s, run past zero.
		Do("Play", "SetLevel 2", "KeyDownRightRotation", "wait 4990");
		Assert.False(Gui.GameOverMenu.activeSelf);
		Do("wait 20");
		Assert.True(Gui.GameOverMenu.activeSelf);
		Assert.False(Gui.PlayingModeMenu.activeSelf);
		Assert.Equal("Game Over Due to Limit of Time", Gui.GameOverReasonText.text);
		Assert.Equal("0", Gui.RemainingTimeText.text);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, Car.speed);
		Assert.False(Gui.keyPressedRight);
		// Asked for once, not again on each frame the game-over screen shows.
		Assert.Single(log.ToString().Split('\n'), l => l.Trim() == "AdsAPI.GameOverAD");
	}

	[Fact]
	public void TheRunEndsBelowZeroViolations()
	{
		// The set command writes the field by reflection and then runs one frame, in which the
		// negative limit must end the run and be put back to 0.
		Do("Play", "SetLevel 6", "set ScoringScript limitOfViolations -1");
		Assert.True(Gui.GameOverMenu.activeSelf);
		Assert.False(Gui.PlayingModeMenu.activeSelf);
		Assert.Equal("Game Over Due To More Than 2 Violations", Gui.GameOverReasonText.text);
		Assert.Equal(0, ScoringScript.ScoringInstance.limitOfViolations);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("AdsAPI.GameOverAD", log.ToString());
	}

	[Fact]
	public void EnteringTheViolationAreaEndsTheRun()
	{
		Do("Play", "SetLevel 1");
		Do(steerRightIntoViolation);
		Assert.True(Gui.GameOverMenu.activeSelf);
		Assert.False(Gui.PlayingModeMenu.activeSelf);
		Assert.Equal("Game Over Due the Violation", Gui.GameOverReasonText.text);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(guiScript.EscapeState.GameOver, Gui.escapeState);
		Assert.Contains("AdsAPI.GameOverAD", log.ToString());
	}

	[Fact]
	public void ReachingTheEndPointCompletesTheLevelAndUnlocksTheNext()
	{
		Complete(1);
		// There are 29 lock covers for 30 levels. Unlocking level 2 hides index 0 and leaves index
		// 1 shown, so cover i goes with level i + 2.
		Assert.Equal(2, PlayerPrefs.GetInt("unlocklevel"));
		Assert.False(Gui.LevelLocked[0].activeSelf);
		Assert.True(Gui.LevelLocked[1].activeSelf);
		Assert.True(Gui.LevelCompleteMenu.activeSelf);
		Assert.False(Gui.EndLevelCompleteMenu.activeSelf);
		Assert.False(Gui.PlayingModeMenu.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, Car.speed);
		Assert.Equal(guiScript.EscapeState.LevelComplete, Gui.escapeState);
		Assert.DoesNotContain(Levels.endPoints.Concat(Levels.ContentsForLevel), o => o.activeSelf);
	}

	[Fact]
	public void NextLevelStartsTheFollowingLevel()
	{
		Complete(1);
		// The message is filled in beforehand, so the later check shows that starting the next
		// level clears it.
		Player.PlayerScript.ViolationMessage.text = "Wrong way";
		Do("GoToNextLevel");
		AtStart(2);
		Assert.Equal(LevelManager.LevelState.Level2, Levels.levelState);
		Assert.Equal(2, Levels.currLevel);
		Assert.True(Levels.endPoints[1].activeSelf);
		Assert.True(Levels.ContentsForLevel[1].activeSelf);
		Assert.False(Gui.LevelCompleteMenu.activeSelf);
		Assert.True(Gui.PlayingModeMenu.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Gui.keyPressedSpeed);
		Assert.Equal("", Car.ViolationMessage.text);
		Assert.Equal(99.98f, ScoringScript.ScoringInstance.SecondsRemainig, 3);
	}

	[Fact]
	public void RestartPutsTheCarBackAndShowsTheEndPointASecondLater()
	{
		Complete(3);
		Do("RestartGame");
		AtStart(3);
		Assert.Equal(0, Car.speed);
		Assert.Equal(99.98f, ScoringScript.ScoringInstance.SecondsRemainig, 3);
		Assert.False(Gui.LevelCompleteMenu.activeSelf);
		Assert.True(Gui.PlayingModeMenu.activeSelf);
		Assert.True(Levels.ContentsForLevel[2].activeSelf);
		// A one-second delay is 50 frames counted from RestartGame's own frame. 1 + 48 = 49 frames
		// (0.98 s) still find the end point hidden, and 1 + 50 = 51 frames find it shown.
		Do("wait 48");
		Assert.False(Levels.endPoints[2].activeSelf);
		Do("wait 2");
		Assert.True(Levels.endPoints[2].activeSelf);
	}

	[Fact]
	public void EscapePausesAndResumes()
	{
		Do("Play", "SetLevel 1", "KeyDownEvent", "key Escape");
		Assert.True(Gui.PauseMenu.activeSelf);
		Assert.False(Gui.PlayingModeMenu.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.True(soundScript.SoundInstance.gameAudio[0].mute);
		Assert.Contains("AdsAPI.PauseMenuAD", log.ToString());
		Vector3 paused = Car.transform.position;
		// While timeScale is 0 the engine stub skips FixedUpdate and the trigger checks and gives
		// Update a deltaTime of 0, so the car must not move.
		Do("wait 10");
		Assert.Equal(paused, Car.transform.position);
		Do("key Escape");
		Assert.False(Gui.PauseMenu.activeSelf);
		Assert.True(Gui.PlayingModeMenu.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(guiScript.EscapeState.PlayingMenu, Gui.escapeState);
		// The music stays muted after resuming; only SoundBtnTap is shown unmuting it.
		Assert.True(soundScript.SoundInstance.gameAudio[0].mute);
	}

	[Fact]
	public void EscapeGoesBackToTheMainMenu()
	{
		Do("key Escape");
		Assert.True(Gui.QuitMenu.activeSelf);
		Do("QuitNoFunction", "Play", "key Escape");
		Assert.True(Gui.MainMenu.activeSelf);
		Assert.False(Gui.levelMenu.activeSelf);
		Do("ControlSettingFun", "key Escape");
		Assert.False(Gui.ControlSettingMenu.activeSelf);
		Assert.Equal(guiScript.EscapeState.ManiMenu, Gui.escapeState);
		Do("HowToPlayShowFun", "key Escape");
		Assert.False(Gui.HowToPlayMenu.activeSelf);
		Assert.True(Gui.MainMenu.activeSelf);
		Assert.Equal(guiScript.EscapeState.ManiMenu, Gui.escapeState);
		Assert.False(Gui.QuitMenu.activeSelf);
	}

	[Fact]
	public void TheControlSettingChoosesArrowsOrTilt()
	{
		Do("ControlSettingFun", "ArrowLeftRightFun");
		Assert.Equal(1, PlayerPrefs.GetInt("ControlSetting"));
		Assert.False(Gui.ControlSettingMenu.activeSelf);
		Assert.True(Gui.RightArrowRotation.activeSelf && Gui.LeftArrowRotation.activeSelf && Gui.GreenCircle1.activeSelf && Gui.GrayCircle2.activeSelf);
		Assert.False(Gui.GrayCircle1.activeSelf || Gui.GreenCircle2.activeSelf);
		// With arrow control chosen, a tilt of 0.5 held through the level must leave the heading
		// at 0. The same tilt should turn the car once tilt control is chosen.
		Do("Play", "SetLevel 1", "tilt 0.5", "KeyDownEvent", "wait 50");
		Assert.Equal(0, Heading);
		Do("PauseInPlayingMood", "ControlSettingFun", "TiltLeftRightFun", "PlayInPauseMode");
		Assert.Equal(2, PlayerPrefs.GetInt("ControlSetting"));
		Assert.False(Gui.RightArrowRotation.activeSelf || Gui.LeftArrowRotation.activeSelf || Gui.GreenCircle1.activeSelf || Gui.GrayCircle2.activeSelf);
		Assert.True(Gui.GrayCircle1.activeSelf && Gui.GreenCircle2.activeSelf);
		Do("wait 10");
		Assert.InRange(Heading, 1, 90);
	}

	[Fact]
	public void TheSoundButtonTogglesTheMusic()
	{
		Do("SoundBtnTap");
		Assert.True(soundScript.SoundInstance.gameAudio[0].mute);
		Assert.Equal(1, PlayerPrefs.GetInt("musicstate"));
		Assert.True(Gui.soundOffbtnForMenu.activeSelf);
		Do("SoundBtnTap");
		Assert.False(soundScript.SoundInstance.gameAudio[0].mute);
		Assert.Equal(0, PlayerPrefs.GetInt("musicstate"));
		Assert.False(Gui.soundOffbtnForMenu.activeSelf);
	}

	[Fact]
	public void HowToPlayAndTheFollowArrowTipClose()
	{
		Do("HowToPlayShowFun");
		Assert.True(Gui.HowToPlayMenu.activeSelf);
		Assert.False(Gui.MainMenu.activeSelf);
		Do("HowToPlayQuitFun");
		Assert.False(Gui.HowToPlayMenu.activeSelf);
		Assert.True(Gui.MainMenu.activeSelf);
		Do("Play", "SetLevel 1");
		Assert.True(Gui.FollowArrowMenu.activeSelf);
		Do("FollowArrowContFuntion");
		Assert.False(Gui.FollowArrowMenu.activeSelf);
	}

	[Fact]
	public void MainMenuReloadsTheSceneKeepingSavedSettings()
	{
		Do("SoundBtnTap", "ArrowLeftRightFun");
		Complete(1);
		guiScript before = Gui;
		Do("MainMenuFunction");
		// The reload builds a new guiScript. PlayerPrefs live outside the scene, and Engine.Load
		// never clears them, so the unlock, music and control settings carry over.
		Assert.NotSame(before, Gui);
		Assert.True(Gui.MainMenu.activeSelf);
		Assert.Equal(guiScript.MainState.MENU, Gui.mainState);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Gui.LevelLocked[0].activeSelf);
		Assert.True(Gui.LevelLocked[1].activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("musicstate"));
		Do("wait 1");
		Assert.Equal(1, Gui.RotationControl);
		Assert.Contains("AdsAPI.MainMenuAD", log.ToString());
	}

	[Fact]
	public void TheQuitPromptClosesOrQuits()
	{
		Do("key Escape", "QuitNoFunction");
		Assert.False(Gui.QuitMenu.activeSelf);
		Assert.True(Gui.MainMenu.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Engine.quit);
		Do("key Escape", "QuitYesFunction");
		// QuitYesFunction must end the loop in Main through Engine.quit, which the stub's
		// Application.Quit sets.
		Assert.True(Engine.quit);
	}

	[Fact]
	public void MoreAppsOpensTheStoreAndShareHandsOnTheLink()
	{
		Do("MoreApps", "share");
		Assert.Matches(@"Application\.OpenURL https://\S+", log.ToString());
		Assert.Matches(@"SocialNetworks\.ShareURL\(\w.*, https://\S+\)", log.ToString());
	}

	[Fact]
	public void TheMenuCameraFliesUntilTheGameStarts()
	{
		Transform camera = Gui.CameraAnimation.transform;
		Vector3 from = camera.position;
		// Build gave SpeedOfCam 2, CamRotationSpeed 5 and turnRight 1. After 50 frames (one
		// second), the camera should be 2 further along z and facing 10.
		Do("wait 50");
		Assert.Equal(2, camera.position.z - from.z, 1);
		Assert.Equal(10, camera.localEulerAngles.y, 1);
		Do("Play", "SetLevel 1");
		Vector3 stopped = camera.position;
		Do("wait 50");
		Assert.Equal(stopped, camera.position);
	}

	[Fact]
	public void TheSwarmTurnsAtItsSpeed()
	{
		Transform swarm = Engine.objects.Find(o => o.name == "Swarm").transform;
		float start = swarm.localEulerAngles.y;
		Do("wait 50");
		// The swarm's speed of 30 over one second should add 30 to its heading. The result is
		// taken modulo 360 because localEulerAngles wraps into [0, 360).
		Assert.Equal((start + 30) % 360, swarm.localEulerAngles.y, 1);
	}
}
