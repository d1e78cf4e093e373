/*
 * Exercises a stage's countdown, pause menu, sound toggle, clock, finish line and score meters by
 * driving the game with command strings such as "click", "wait", "enter" and "show" through the
 * Game helpers New and Play, which return what the game reports as text. New starts a session and
 * Play continues it, so each test's checks depend on the order of its calls. Lines splits that
 * text so single lines can be checked with Contains. Static fields such as
 * PauseButton.DisablePause, Score.Points and Sound.SoundToggle are set or read directly between
 * steps.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class StageTests
{
	/// <summary>
	/// Textures that must all appear while paused and all vanish on resume; SoundOnPause is
	/// appended separately because the Sound toggle swaps it for SoundOFFPause.
	/// </summary>
	static readonly string[] PauseMenu = { "QuitPause", "RetryPause", "ScreenFade", "QuitPauseButton", "RetryPauseButton", "Sound", "SoundButton" };

	[Fact]
	public void CountdownShowsThreeTwoOneInSlowMotionThenStartsTheRun()
	{
		var screen = Lines(New("click Play", "click FirstStage", "show"));
		Assert.Contains("level 2, time scale 0.1", screen);
		Assert.Contains("text ReadySetGo: 3", screen);
		Assert.Contains("text ReadySetGoBack: 3", screen);
		// While the countdown runs the pause button is hidden, so a click on it reports that
		// instead of pausing.
		Assert.Equal("PauseButton is not shown\n", Play("click PauseButton"));
		// The waits add up: 1.5 s shows 2, 2.5 s shows 1, and by 3.5 s the run has started at full
		// speed.
		Assert.Contains("text ReadySetGo: 2", Lines(Play("wait 1.5", "show")));
		Assert.Contains("text ReadySetGo: 1", Lines(Play("wait 1", "show")));
		screen = Lines(Play("wait 1", "show"));
		Assert.Contains("level 2, time scale 1", screen);
		Assert.Contains("texture PauseButton", screen);
		Assert.DoesNotContain(screen, line => line.StartsWith("text ReadySetGo"));
		Assert.False(PauseButton.DisablePause);
	}

	[Fact]
	public void TheCountdownEndsOnceSoAHitAsTheRunStartsSlowsTimeAtOnce()
	{
		New("click Play", "click FirstStage", "wait 3.02");
		// At 3.02 s the pause button is still reported as hidden.
		Assert.Equal("PauseButton is not shown\n", Play("click PauseButton"));
		// The expected 0.2 shows that the ended countdown does not set the time scale back to 1
		// after this hit.
		Play("wait 0.02", "enter Runner1(Clone)", "wait 0.02");
		Assert.Equal(0.2f, Time.timeScale);
	}

	[Fact]
	public void PauseButtonStopsTimeAndShowsThePauseMenuUntilClickedAgain()
	{
		New("click Play", "click FirstStage", "wait 4");
		var screen = Lines(Play("click PauseButton", "show"));
		Assert.Contains("level 2, time scale 0", screen);
		Assert.All(PauseMenu.Append("SoundOnPause"), name => Assert.Contains("texture " + name, screen));
		// Pausing silences the listener through volume 0 while AudioListener.pause stays False;
		// pause is set only by the Sound toggle below.
		Assert.Contains("listener volume 0, pause False", screen);
		Assert.Equal("ResumeTex", Find("PauseButton").guiTexture.texture.name);
		screen = Lines(Play("click PauseButton", "show"));
		Assert.Contains("level 2, time scale 1", screen);
		Assert.All(PauseMenu.Append("SoundOnPause"), name => Assert.DoesNotContain("texture " + name, screen));
		Assert.Equal("PauseButton", Find("PauseButton").guiTexture.texture.name);
	}

	[Fact]
	public void PauseIsIgnoredWhileDisabled()
	{
		New("click Play", "click FirstStage", "wait 4");
		PauseButton.DisablePause = true;
		var screen = Lines(Play("click PauseButton", "show"));
		Assert.Contains("level 2, time scale 1", screen);
		Assert.DoesNotContain("texture QuitPause", screen);
	}

	[Fact]
	public void PauseMenuTogglesTheSoundRetriesAndQuits()
	{
		New("click Play", "click SecondStage", "wait 4", "click PauseButton");
		var screen = Lines(Play("click Sound", "show"));
		Assert.Contains("texture SoundOFFPause", screen);
		Assert.DoesNotContain("texture SoundOnPause", screen);
		Assert.True(AudioListener.pause);
		// Sound off mutes these four named audio sources in the second stage, and turning it back
		// on unmutes them.
		Assert.All(new[] { "Music", "Crowd", "Bull", "InGameLevel3" }, name => Assert.True(Find(name).audio.mute));
		Play("click SoundOFFPause");
		Assert.False(AudioListener.pause);
		Assert.All(new[] { "Music", "Crowd", "Bull", "InGameLevel3" }, name => Assert.False(Find(name).audio.mute));
		Play("click SoundOnPause");
		Assert.False(Sound.SoundToggle);
		// Retry reloads the current stage, level 3 for SecondStage, while Quit loads level 0 and
		// clears MenuSplash.SplashScreen.
		Assert.Equal("level 3\n", Play("click RetryPause"));
		Assert.Equal("level 0\n", Play("wait 4", "click PauseButton", "click QuitPause"));
		Assert.False(MenuSplash.SplashScreen);
	}

	[Fact]
	public void ClockCountsDownFromSixtyPlusTheSecondsWonThenEndsTheGame()
	{
		New("click Play", "click FirstStage", "wait 4");
		Assert.Contains("text Timer: 59", Lines(Play("show")));
		// A Runner(Clone) hit adds two seconds, taking the clock from 59 to 61.
		Assert.Contains("text Timer: 61", Lines(Play("enter Runner(Clone)", "show")));
		Assert.Equal("level 7\n", Play("wait 70"));
		Assert.Contains("text Points: 100", Lines(Play("show")));
	}

	[Fact]
	public void ClockReachesZeroLaterByTheSecondsWon()
	{
		// Trace: 4 s of countdown plus 58.5 s keeps level 2 loaded and 0.5 s more loads level 7;
		// with a Runner2 hit, 0.5 s more is not enough, but a further 2 s is.
		New("click Play", "click FirstStage", "wait 4", "wait 58.5");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal("level 7\n", Play("wait 0.5"));
		New("click Play", "click FirstStage", "wait 4", "enter Runner2(Clone)", "wait 58.5", "wait 0.5");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal("level 7\n", Play("wait 2"));
	}

	[Fact]
	public void FinishLineSlowsTimeThenEndsTheRun()
	{
		New("click Play", "click FirstStage", "wait 4");
		// The finish line halves the time scale, and level 7 loads only between 1.4 and 1.6 s
		// afterwards.
		Assert.Contains("level 2, time scale 0.5", Lines(Play("enter FinishLineTrigger", "show")));
		Assert.Equal("", Play("wait 1.4"));
		Assert.Equal("level 7\n", Play("wait 0.2"));
	}

	[Fact]
	public void ScoreStartsEachStageAtZeroAndTheMetersSitInPlace()
	{
		// Points starts at 500 to prove that a new stage resets it to 0; a Runner2 hit then adds
		// 100.
		Score.Points = 500;
		Assert.Contains("text Score: 0", Lines(New("click Play", "click ThirdStage", "wait 4", "show")));
		Assert.Contains("text Score: 100", Lines(Play("enter Runner2(Clone)", "show")));
		var back = Find("ChargeMeterBack").guiTexture.pixelInset;
		Assert.Equal(-470.59f, back.x, 2);
		Assert.Equal(-304.76f, back.y, 2);
		var meter = Find("ChargeMeter").guiTexture.pixelInset;
		Assert.Equal(-450.07f, meter.x, 2);
		Assert.Equal(-304.04f, meter.y, 2);
		Assert.Equal(128, meter.width);
	}
}
