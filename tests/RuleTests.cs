/*
 * Runs one rule per test against SmallTown, driven by Play's command strings. The rules covered
 * are level setup and the move to the next level across all thirty levels, the saved unlock and
 * lock images, speed bands, reverse and coasting, walls, the violation reason for each level, and
 * Escape and music handling. Each test starts from Play's fresh load and sends commands through
 * Do. It then reads the result through the Gui, Car and Levels shortcuts and the ScoringScript and
 * soundScript instances. Floats are compared to three decimals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on: each level's own branch, the locks, the driving bands and snaps,
/// the violation count, and the screens that Escape and the music return to.
/// </summary>
public class RuleTests : Play
{
	/// <summary>
	/// Supplies the theories with each level number from 1 to 30, each wrapped in its own object
	/// array as MemberData expects.
	/// </summary>
	public static IEnumerable<object[]> Levels1To30 = Enumerable.Range(1, 30).Select(n => new object[] { n });

	static float TimeLimit(int n)
	{
		// The expected starting seconds for level n: for example, 7 gives 100, 15 fails the first
		// test and passes the second to give 150, and 25 gives 200.
		return n <= 10 ? 100 : n <= 20 ? 150 : 200;
	}

	[Theory]
	[MemberData(nameof(Levels1To30))]
	public void SetLevelUsesTheLevelsPointsAndTimeBand(int n)
	{
		// Setting the timer to 42 first shows which levels reset it: level 1 is expected to keep
		// 42, and every other level to replace it with its band.
		Do("set ScoringScript SecondsRemainig 42", "Play", "SetLevel " + n);
		AtStart(n);
		// The level state is zero-based, so level n is state n-1, and only index n-1 of the end
		// points and contents may be shown.
		Assert.Equal((LevelManager.LevelState)(n - 1), Levels.levelState);
		Assert.Equal(new[] { n - 1 }, Shown(Levels.endPoints));
		Assert.Equal(new[] { n - 1 }, Shown(Levels.ContentsForLevel));
		// The expectation is the start value less 0.02; for example, level 25 expects 199.98.
		Assert.Equal((n == 1 ? 42 : TimeLimit(n)) - 0.02f, ScoringScript.ScoringInstance.SecondsRemainig, 3);
	}

	[Fact]
	public void SetLevelOutsideTheThirtyLevelsFailsLeavingTheLevelAndTimer()
	{
		Do("Play", "SetLevel 12");
		// Index 31 runs past the thirty entries. The throw must leave level 12 and its
		// 149.98-second timer as they were.
		Assert.Throws<IndexOutOfRangeException>(() => Do("SetLevel 31"));
		Assert.Equal(LevelManager.LevelState.Level12, Levels.levelState);
		Assert.Equal(149.98f, ScoringScript.ScoringInstance.SecondsRemainig, 3);
	}

	[Theory]
	[MemberData(nameof(Levels1To30))]
	public void NextLevelMovesOnFromEachLevel(int n)
	{
		Do("Play", "SetLevel " + n, "GoToNextLevel");
		// From level 30 there is nothing further, so the car is expected back at level 30's own
		// start.
		if (n == 30)
		{
			AtStart(30);
			Assert.Equal(LevelManager.LevelState.Level30, Levels.levelState);
			return;
		}
		AtStart(n + 1);
		// After level n, the zero-based state becomes n while currLevel becomes the one-based n+1.
		Assert.Equal((LevelManager.LevelState)n, Levels.levelState);
		Assert.Equal(n + 1, Levels.currLevel);
		Assert.True(Levels.endPoints[n].activeSelf);
		Assert.True(Levels.ContentsForLevel[n].activeSelf);
		Assert.Equal(TimeLimit(n + 1) - 0.02f, ScoringScript.ScoringInstance.SecondsRemainig, 3);
	}

	[Theory]
	[MemberData(nameof(Levels1To30))]
	public void RestartReturnsToEachLevelsStartAndEndPoint(int n)
	{
		Complete(n);
		Do("RestartGame", "wait 50");
		AtStart(n);
		Assert.Equal(new[] { n - 1 }, Shown(Levels.endPoints));
		Assert.True(Levels.ContentsForLevel[n - 1].activeSelf);
		// After the restart and 50 steps, the timer is expected at the band less 1.02; for
		// example, level 12 gives 148.98.
		Assert.Equal(TimeLimit(n) - 1.02f, ScoringScript.ScoringInstance.SecondsRemainig, 3);
	}

	[Fact]
	public void TheLastLevelShowsTheEndMenuAndHasNoNext()
	{
		Complete(30);
		Assert.True(Gui.EndLevelCompleteMenu.activeSelf);
		Assert.False(Gui.LevelCompleteMenu.activeSelf);
		// Finishing the last level saves 31, one past the highest level.
		Assert.Equal(31, PlayerPrefs.GetInt("unlocklevel"));
		Vector3 end = Car.transform.position;
		// With no next level, the car must not move, the level must not change, the complete menu
		// must stay closed and time must not pause.
		Do("GoToNextLevel");
		Assert.Equal(LevelManager.LevelState.Level30, Levels.levelState);
		Assert.Equal(end, Car.transform.position);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Gui.LevelCompleteMenu.activeSelf);
	}

	[Fact]
	public void ReplayingAnEarlierLevelNeverLowersTheUnlock()
	{
		PlayerPrefs.SetInt("unlocklevel", 5);
		// With 5 already saved, finishing level 3 must keep 5, and lock images 4 through 28 (25
		// entries) stay shown.
		Complete(3);
		Assert.Equal(5, PlayerPrefs.GetInt("unlocklevel"));
		Assert.Equal(Enumerable.Range(4, 25), Shown(Gui.LevelLocked));
		// Two moves take level 3 to level 5. Finishing it raises the save to 6 and hides lock
		// image 4.
		Do("GoToNextLevel", "GoToNextLevel", "KeyDownEvent", "wait 200");
		Assert.Equal(6, PlayerPrefs.GetInt("unlocklevel"));
		Assert.Equal(Enumerable.Range(5, 24), Shown(Gui.LevelLocked));
	}

	[Fact]
	public void TheLocksFollowTheSavedUnlockAtTheirLastEntry()
	{
		PlayerPrefs.SetInt("unlocklevel", 29);
		Do("MainMenuFunction");
		// At 29 only the last lock image, index 28, is shown, and at 30 none are.
		Assert.Equal(new[] { 28 }, Shown(Gui.LevelLocked));
		PlayerPrefs.SetInt("unlocklevel", 30);
		Do("MainMenuFunction");
		Assert.Empty(Shown(Gui.LevelLocked));
	}

	[Theory]
	[InlineData(0, new int[0], "0")]
	[InlineData(1, new[] { 0 }, "10")]
	[InlineData(3, new[] { 1 }, "30")]
	[InlineData(5, new[] { 2 }, "50")]
	[InlineData(7, new[] { 3 }, "70")]
	[InlineData(9, new[] { 4 }, "90")]
	[InlineData(9.5, new[] { 5 }, "95")]
	[InlineData(-2, new[] { 0 }, "20")]
	public void TheSpeedImageAndTextFollowTheSpeedBand(float speed, int[] images, string text)
	{
		// The text is the speed times ten. A speed of -2 shows image 0 and the text 20, the value
		// without its sign.
		Do("Play", "SetLevel 1", "key Escape", "set Player speed " + speed);
		Assert.Equal(images, Shown(Gui.SpeedChangImages));
		Assert.Equal(text, Gui.speedText.text);
	}

	[Theory]
	[InlineData(1, 50)]
	[InlineData(1.5, 80)]
	[InlineData(3, 70)]
	[InlineData(5, 60)]
	[InlineData(7, 50)]
	[InlineData(9, 40)]
	public void TheArrowsTurnAtTheSpeedBandsRotationSpeed(float speed, float degreesPerSecond)
	{
		Do("Play", "SetLevel 1", "KeyDownEvent", "KeyDownRightRotation");
		float before = Heading;
		Do("set Player speed " + speed);
		// The turn is the band's rate times 0.02; for example, speed 3 expects 70 × 0.02 = 1.4
		// degrees.
		Assert.Equal(degreesPerSecond * 0.02f, Heading - before, 3);
	}

	[Fact]
	public void ReverseBrakesThenBacksDownToMinSpeedSteeringMirrored()
	{
		// The paddle at speed 2 is expected to brake first, leaving 1.84, and to show the reverse
		// paddle.
		Do("Play", "SetLevel 1", "KeyDownEvent", "wait 24", "ForwardPaddleFun");
		Assert.Equal(1.84f, Car.speed, 3);
		Assert.True(Gui.ReversePaddle.activeSelf);
		float furthest = Car.transform.position.z;
		Do("wait 200");
		Assert.Equal(Car.minSpeed, Car.speed);
		Assert.True(Car.transform.position.z < furthest - 5);
		Do("KeyDownRightRotation");
		// In reverse a right turn is expected to bring the heading just under 360, the mirror of a
		// forward right turn.
		Assert.InRange(Heading, 350, 359.9f);
	}

	[Fact]
	public void CoastingAndBrakingSnapToZeroBelowOne()
	{
		Do("Play", "SetLevel 1", "KeyDownEvent", "wait 24", "KeyUpEvent");
		Assert.Equal(1.94f, Car.speed, 3);
		Do("wait 16");
		Assert.Equal(0, Car.speed);
		// Braking at the speed reached after 14 steps snaps straight to 0. Braking while coasting
		// after 30 steps is expected to leave 1.96.
		Do("KeyDownEvent", "wait 14", "KeyDownBrake");
		Assert.Equal(0, Car.speed);
		Do("KeyUpBrake", "wait 30", "KeyUpEvent", "KeyDownBrake");
		Assert.Equal(1.96f, Car.speed, 3);
	}

	[Fact]
	public void TouchingAWallStopsTheCar()
	{
		// This path turns left into a wall. The car must stop at speed 0, stay put, and not pause
		// the game.
		Do("Play", "SetLevel 1", "KeyDownEvent", "wait 100", "KeyDownLeftRotation", "wait 45", "KeyUpLeftRotation", "wait 100");
		Assert.Equal(0, Car.speed);
		Vector3 stopped = Car.transform.position;
		Do("wait 20");
		Assert.Equal(stopped, Car.transform.position);
		Assert.True(stopped.x > -4);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TheViolationAreaIgnoresThePlayerTaggedCollider()
	{
		// Hiding the object tagged PlayerTrigger leaves the car's other collider, which must not
		// end the game when it drives right past x = 8.
		GameObject.FindGameObjectWithTag("PlayerTrigger").SetActive(false);
		Do("Play", "SetLevel 1", "KeyDownEvent", "wait 100", "KeyDownRightRotation", "wait 45", "KeyUpRightRotation", "wait 100");
		Assert.False(Gui.GameOverMenu.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Car.transform.position.x > 8);
	}

	[Theory]
	[InlineData(1, "Game Over Due to Traffic Violations")]
	[InlineData(2, "Game Over Due to Traffic Violations")]
	[InlineData(3, "Game Over Due to Traffic Violations")]
	[InlineData(4, "Game Over Due to Traffic Violations")]
	[InlineData(5, "Game Over Due to Traffic Violations")]
	[InlineData(7, "Game Over Due to Traffic Violations")]
	[InlineData(8, "Game Over Due to Traffic Violations")]
	[InlineData(9, "Game Over Due to Traffic Violation")]
	[InlineData(10, "Game Over Due to Traffic Violation")]
	[InlineData(11, "")]
	public void EachLevelGivesItsViolationReason(int n, string reason)
	{
		Do("Play", "SetLevel " + n, "wait 10");
		Assert.False(Gui.GameOverMenu.activeSelf);
		// A limit of -1 forces game over. Levels 9 and 10 give the singular reason, and level 11
		// gives an empty one.
		Do("set ScoringScript limitOfViolations -1");
		Assert.True(Gui.GameOverMenu.activeSelf);
		Assert.Equal(reason, Gui.GameOverReasonText.text);
	}

	[Fact]
	public void EscapeFromSettingsOpenedInPauseGoesBackToPause()
	{
		// Escape from settings opened in pause returns to pause, and a further Escape resumes at
		// time scale 1.
		Do("Play", "SetLevel 1", "key Escape", "ControlSettingFun", "key Escape");
		Assert.False(Gui.ControlSettingMenu.activeSelf);
		Assert.True(Gui.PauseMenu.activeSelf);
		Assert.Equal(guiScript.EscapeState.PauseMenu, Gui.escapeState);
		Do("key Escape");
		Assert.False(Gui.PauseMenu.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void EscapeIsIgnoredOnGameOverAndLevelComplete()
	{
		Complete(1);
		Do("key Escape");
		Assert.False(Gui.PauseMenu.activeSelf);
		Assert.True(Gui.LevelCompleteMenu.activeSelf);
		// Running the timer out ends the game and pauses time, and Escape must not open pause over
		// it.
		Do("GoToNextLevel", "set ScoringScript SecondsRemainig 0.01", "key Escape");
		Assert.False(Gui.PauseMenu.activeSelf);
		Assert.True(Gui.GameOverMenu.activeSelf);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void TheMusicReturnsAfterPauseOnlyWhenSavedOn()
	{
		// Two taps leave the sound saved on, so leaving pause and restarting unmute the track. One
		// further tap keeps it muted after pause.
		Do("SoundBtnTap", "SoundBtnTap", "Play", "SetLevel 1", "PauseInPlayingMood");
		Assert.True(soundScript.SoundInstance.gameAudio[0].mute);
		Do("PlayInPauseMode");
		Assert.False(soundScript.SoundInstance.gameAudio[0].mute);
		Do("PauseInPlayingMood", "RestartGame");
		Assert.False(soundScript.SoundInstance.gameAudio[0].mute);
		Do("SoundBtnTap", "PauseInPlayingMood", "PlayInPauseMode");
		Assert.True(soundScript.SoundInstance.gameAudio[0].mute);
	}
}
