/*
 * Tests of the menus, options, stage choice and game over screen. Each starts a run with New, then
 * checks the lines a command prints, such as 'level N' for each load or the 'texture' and 'text'
 * lines that 'show' lists for visible GUI elements.
 */
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
	[Fact]
	public void SplashShowsAtStartForAMomentButNotOnComingBack()
	{
		Assert.Contains("texture MenuSplash", Lines(New("wait 0.2", "show")));
		// New resets MenuSplash.SplashScreen, so the splash shows only on a fresh start, not later
		// or after returning to level 0.
		Assert.DoesNotContain("texture MenuSplash", Lines(Play("wait 0.2", "show")));
		Assert.DoesNotContain("texture MenuSplash", Lines(Play("click Help", "click OptionsBack", "show")));
	}

	[Fact]
	public void ButtonsLeadToTheirScreensWithOneMenuMusicKept()
	{
		New();
		var music = Find("MenuMusic(Clone)");
		Assert.Equal("level 5\nlevel 0\nlevel 6\nlevel 8\nlevel 6\nlevel 0\nlevel 1\n",
			Play("click Play", "click OptionsBack", "click Options", "click About", "click Back", "click OptionsBack", "click Help"));
		Assert.Same(music, Find("MenuMusic(Clone)"));
		// Moving between menus keeps the one music clone playing rather than making another.
		Assert.Single(Engine.scene, go => go.name == "MenuMusic(Clone)");
		Assert.True(music.audio.isPlaying);
	}

	[Fact]
	public void ButtonsAndCaptionsScaleFromTheDesignToTheScreen()
	{
		New();
		var inset = Find("Play").guiTexture.pixelInset;
		// Each value is multiplied by about 1.684: 200 becomes 336.84, height 120 becomes 202.11,
		// and caption y 360 becomes 606.32.
		Assert.Equal(new[] { 336.84f, 252.63f, 286.32f, 84.21f }, new[] { inset.x, inset.y, inset.width, inset.height }, (a, b) => System.Math.Abs(a - b) < 0.01f);
		Assert.Equal(202.11f, Find("GuiTexturePosition").guiTexture.pixelInset.height, 2);
		Assert.Equal(606.32f, Find("GuiTextPosition").guiText.pixelOffset.y, 2);
	}

	[Fact]
	public void AppStoreOpensTheStoreAddress()
	{
		New();
		Assert.Equal("open http://itunes.apple.com/ca/app/bulldozer/idYOUR_APP_ID?mt=8&ign-mpt=uo%3D4\n", Play("click AppStore"));
	}

	[Fact]
	public void SoundButtonsTurnTheSoundOffAndOn()
	{
		var screen = Lines(New("click Options", "click Sound", "show"));
		Assert.Contains("texture SoundOFF", screen);
		Assert.DoesNotContain("texture SoundOn", screen);
		// Turning sound off sets listener volume 0 and pause on and mutes the menu music; clicking
		// SoundOFF undoes it.
		Assert.Contains("listener volume 0, pause True", screen);
		Assert.True(Find("MenuMusic(Clone)").audio.mute);
		screen = Lines(Play("click SoundOFF", "show"));
		Assert.Contains("texture SoundOn", screen);
		Assert.DoesNotContain("texture SoundOFF", screen);
		Assert.Contains("listener volume 1, pause False", screen);
		Assert.False(Find("MenuMusic(Clone)").audio.mute);
		Play("click SoundOn");
		Assert.False(Sound.SoundToggle);
	}

	[Theory]
	[InlineData("FirstStage", 2, 1)]
	[InlineData("SecondStage", 3, 2)]
	[InlineData("ThirdStage", 4, 3)]
	public void StageButtonsLoadTheirStageAndRetryReplaysIt(string button, int level, int retryLevel)
	{
		New("click Play");
		Assert.Equal($"level {level}\n", Play("click " + button));
		// retryLevel is one less than the loaded level: 2 gives 1, 3 gives 2, and 4 gives 3.
		Assert.Equal(retryLevel, Retry.retryLevel);
		// A time bonus of -100 empties the timer, so the next frame loads game over, level 7.
		Timer.AddTime = -100;
		Assert.Equal("level 7\n", Play("wait 0.02"));
		Find("Retry").GetComponent<Retry>().OnMouseUp();
		Assert.True(Find("Loading").guiTexture.enabled);
		Assert.Equal($"level {level}\n", Play("wait 0.02"));
	}

	[Fact]
	public void GameOverShowsTheScoreWithItsRatingAndQuitsWithoutTheSplash()
	{
		New("click Play", "click FirstStage", "wait 4", "enter Runner(Clone)", "enter FinishLineTrigger", "wait 2");
		var screen = Lines(Play("show"));
		Assert.Contains("level 7, time scale 1", screen);
		// One runner hit is 100 points, rated Not Bad.
		Assert.Contains("text Points: 100", screen);
		Assert.Contains("text Quote: Not Bad", screen);
		Assert.Equal("level 0\n", Play("click QuitGameOver"));
		Assert.DoesNotContain("texture MenuSplash", Lines(Play("show")));
	}

	[Fact]
	public void QuoteRatesTheScoreAboveEachThreshold()
	{
		New("click Play", "click FirstStage");
		Timer.AddTime = -100;
		Play("wait 0.02");
		// Ratings change just above each thousand: 2000 is still Not Bad, 2001 is Good, 3001
		// Awesome, and so on up to 7001, God Like.
		var ratings = new (float, string)[] { (999, "Not Bad"), (2000, "Not Bad"), (2001, "Good"), (3001, "Awesome"), (4001, "Master"), (5001, "Supreme"), (6001, "Legendary"), (7001, "God Like") };
		foreach (var (points, rating) in ratings)
		{
			Score.Points = points;
			Assert.Contains("text Quote: " + rating, Lines(Play("wait 0.02", "show")));
		}
	}

	[Fact]
	public void MistakesGetOneLineAndTheGameGoesOn()
	{
		New("click Play");
		// Each mistake prints one line and the run goes on, so the stage still loads.
		Assert.Equal("no object Nobody\n", Play("click Nobody"));
		Assert.Equal("Loading is not shown\n", Play("click Loading"));
		Assert.Equal("unknown command: dance\n", Play("dance"));
		Assert.Equal("unknown command: wait soon\n", Play("wait soon"));
		Assert.Equal("level 2\n", Play("click FirstStage"));
	}
}
