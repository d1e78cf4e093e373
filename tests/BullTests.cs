/*
 * xUnit tests of the bull, charge meter, power-ups, stage cameras and fake-runner speed, driven by
 * text commands through Game.New, which starts a fresh run from the menu, and Game.Play, which
 * continues it. Most click into a stage and wait 4 seconds, then read positions, headings and
 * static fields of the game scripts. FirstStage is level 2, SecondStage 3 and ThirdStage 4.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class BullTests
{
	[Fact]
	public void BullRunsForwardAndTurnsByAxisAndByTouch()
	{
		New("click Play", "click FirstStage", "wait 4");
		var bull = Find("Bull");
		float z = bull.transform.position.z;
		Play("wait 1");
		// The bull covers 6.6 units of forward travel in one second; the last argument is the
		// number of decimal places compared.
		Assert.Equal(z + 6.6f, bull.transform.position.z, 1);
		Play("axis Horizontal 1", "wait 0.2", "axis Horizontal 0");
		// 0.2 s of axis input turns the bull 30 degrees, which is 150 a second. Holding TurnLeft
		// 0.4 s then takes it to -30, holding TurnRight 0.2 s brings it back to 0, and the last
		// wait shows no turn after release.
		Assert.Equal(30, Heading(bull), 0);
		Play("touch TurnLeft", "wait 0.4", "touch");
		Assert.Equal(-30, Heading(bull), 0);
		Play("touch TurnRight", "wait 0.2", "touch", "wait 0.2");
		Assert.Equal(0, Heading(bull), 0);
	}

	[Fact]
	public void OnTheThirdStageTheBullTurnsOnlyOnceOutOfTheBarrier()
	{
		New("click Play", "click ThirdStage", "wait 4", "axis Horizontal 1", "wait 0.2");
		var bull = Find("Bull");
		// On the third stage, held input does not turn the bull until it leaves CloseBarrier.
		Assert.Equal(0, Heading(bull), 0);
		Assert.Equal("Untagged", Find("ArenaCollision").tag);
		Play("exit CloseBarrier", "wait 0.2");
		Assert.True(Heading(bull) > 25);
		Assert.True(Find("Barrier").animation["BarrierAnimation"].enabled);
		// Leaving the barrier retags ArenaCollision and removes Details.
		Assert.Equal("BehindBullDestroyer", Find("ArenaCollision").tag);
		Assert.Null(Find("Details"));
	}

	[Fact]
	public void ChargeWhenTheMeterIsFullSpeedsTheBullUpForASecondAndAHalf()
	{
		New("click Play", "click FirstStage", "wait 4", "key Space");
		var bull = Find("Bull");
		// These are the charged values. 1.6 s later the normal set is back: Speed 330, PUSHHEIGHT
		// 6, PUSHDISTANCE 85, AnimSpeed 1.35 and Wait 0.4.
		Assert.Equal((460, 8, 105), (BullDozer.Speed, BullDozer.PUSHHEIGHT, BullDozer.PUSHDISTANCE));
		Assert.Equal(2.35f, BullDozer.AnimSpeed, 4);
		Assert.Equal(0.27f, BullDozer.Wait, 4);
		Assert.True(bull.audio.isPlaying);
		Assert.StartsWith("Charge", bull.audio.clip.name);
		Assert.True(Find("BullDustParticle").particleEmitter.emit);
		Assert.False(BullDozer.Charged);
		Play("wait 1.6");
		Assert.Equal((330, 6, 85), (BullDozer.Speed, BullDozer.PUSHHEIGHT, BullDozer.PUSHDISTANCE));
		Assert.Equal(1.35f, BullDozer.AnimSpeed, 4);
		Assert.Equal(0.4f, BullDozer.Wait, 4);
		Assert.False(Find("BullDustParticle").particleEmitter.emit);
		// Charged is false after a charge, so a second Space leaves Speed at 330.
		Play("key Space");
		Assert.Equal(330, BullDozer.Speed);
	}

	[Fact]
	public void ChargeMeterFillsToFullAndMarksTheBullChargedAbove127()
	{
		New("click Play", "click FirstStage", "wait 4", "key Space");
		var meter = Find("ChargeMeter").guiTexture;
		Assert.Equal(0.2f, meter.color.a);
		// From 126.5, one 0.02 s frame is not yet enough. Two more reach the cap of 128, set
		// Charged and raise the meter's alpha from 0.2 to 1.
		ChargeMeter.MeterCharge = 126.5f;
		Play("wait 0.02");
		Assert.False(BullDozer.Charged);
		Play("wait 0.02", "wait 0.02");
		Assert.Equal(128, ChargeMeter.MeterCharge);
		Assert.True(BullDozer.Charged);
		Assert.Equal(1, meter.color.a);
	}

	[Fact]
	public void PowerUpGivesOneOfThreeThenComesBackAfter25Seconds()
	{
		New("click Play", "click FirstStage", "wait 4", "enter PowerUps");
		var powerUp = Find("PowerUps");
		Assert.True(powerUp.audio.isPlaying);
		// The pickup is random, so any one of the three effects passes.
		Assert.True(BullDozer.Speed == 405 || RunnerRagDoll.AngryOn || Timer.AddTime == 10);
		// The power-up is parked at y 100 until 25 seconds have passed: still there at 24.8, back
		// at 0.68 by 25.2.
		Assert.Equal(100, powerUp.transform.position.y);
		Play("wait 24.8");
		Assert.Equal(100, powerUp.transform.position.y);
		Play("wait 0.4");
		Assert.Equal(0.68f, powerUp.transform.position.y, 2);
	}

	[Fact]
	public void EachPowerUpTakesEffectAndWearsOff()
	{
		New("click Play", "click FirstStage", "wait 4");
		var powerUps = Find("PowerUps").GetComponent<PowerUps>();
		var dust = Find("BullDustParticle").particleEmitter;
		// Each coroutine is started directly and lasts about 15 seconds; waiting 15.1 checks that
		// it has worn off.
		powerUps.StartCoroutine(powerUps.SpeedUp());
		Assert.Equal((180, 405, 8, 105), (BullDozer.rotateSpeed, BullDozer.Speed, BullDozer.PUSHHEIGHT, BullDozer.PUSHDISTANCE));
		Assert.Equal(1.85f, BullDozer.AnimSpeed, 4);
		Assert.Equal(0.27f, BullDozer.Wait, 4);
		Assert.True(dust.emit);
		Play("wait 15.1");
		Assert.Equal((150, 330, 6, 85), (BullDozer.rotateSpeed, BullDozer.Speed, BullDozer.PUSHHEIGHT, BullDozer.PUSHDISTANCE));
		Assert.Equal(1.35f, BullDozer.AnimSpeed, 4);
		Assert.Equal(0.4f, BullDozer.Wait, 4);
		Assert.False(dust.emit);

		powerUps.StartCoroutine(powerUps.StrenghtPowerUp());
		Assert.True(RunnerRagDoll.AngryOn);
		Assert.Equal((145, 9), (BullDozer.PUSHDISTANCE, BullDozer.PUSHHEIGHT));
		Assert.Equal("BullPissed", Find("BullRootJoint").renderer.material.mainTexture.name);
		Assert.Contains("text X2Back: X2", Lines(Play("show")));
		Play("wait 15.1");
		Assert.False(RunnerRagDoll.AngryOn);
		Assert.Equal((85, 6), (BullDozer.PUSHDISTANCE, BullDozer.PUSHHEIGHT));
		Assert.Equal("BullNormal", Find("BullRootJoint").renderer.material.mainTexture.name);
		Assert.DoesNotContain("text X2: X2", Lines(Play("show")));

		powerUps.StartCoroutine(powerUps.Plus10());
		float low = Find("10MoreSec").guiText.pixelOffset.y;
		Assert.Contains("text 10MoreSecBack: +10", Lines(Play("wait 0.3", "show")));
		Assert.True(Find("10MoreSec").guiText.pixelOffset.y > low);
		Assert.DoesNotContain("text 10MoreSec: +10", Lines(Play("wait 0.3", "show")));
	}

	[Fact]
	public void OnTheSecondStageThePowerUpMovesRoundItsFourPlaces()
	{
		New("click Play", "click SecondStage", "wait 4");
		var powerUp = Find("PowerUps").transform;
		Play("enter PowerUps");
		// Each pickup, including one through BehindBullDestroyer, steps First, Second, Third,
		// Fourth and round to First.
		Assert.True(powerUp.position == Find("Second").transform.position);
		Play("enter PowerUps BehindBullDestroyer");
		Assert.True(powerUp.position == Find("Third").transform.position);
		Play("enter PowerUps", "enter PowerUps");
		Assert.True(powerUp.position == Find("First").transform.position);
	}

	[Fact]
	public void PowerUpIconsTakeTurnsOneAtATime()
	{
		New("click Play", "click FirstStage", "wait 4");
		var icons = new[] { "BullRunFaster", "BullStrenght", "Plus10" }.Select(name => Find(name).renderer).ToArray();
		var seen = new bool[3];
		// Fifty 0.02 s frames make one second, with exactly one icon on in each frame and every
		// icon seen.
		for (int frame = 0; frame < 50; frame++)
		{
			Play("wait 0.02");
			Assert.Single(icons, icon => icon.enabled);
			seen[System.Array.FindIndex(icons, icon => icon.enabled)] = true;
		}
		Assert.All(seen, Assert.True);
	}

	[Fact]
	public void StageOneCameraEasesBehindTheBullAndAsideWhileSomethingIsBeside()
	{
		New("click Play", "click FirstStage", "wait 3");
		Assert.Null(Find("MenuMusic(Clone)"));
		var camera = Find("InGameCamera").transform;
		// At 3 s the camera is still aside, with x over 0.5. By 8 s it is behind, with x under 0.1
		// and within 8 of BackTo.
		Assert.True(camera.position.x > 0.5f);
		Play("wait 5");
		Assert.True(camera.position.x < 0.1f);
		Assert.True((camera.position - Find("BackTo").transform.position).magnitude < 8);
		// With Runner1 already through ChangeRunCommands, the camera is behind the bull by 3 s.
		New("click Play", "click FirstStage", "enter Runner1(Clone) ChangeRunCommands", "wait 3");
		Assert.True(Find("InGameCamera").transform.position.x < 0.1f);
	}

	[Fact]
	public void StageThreeCameraWatchesRunner1InSlowMotionThenComesBack()
	{
		New("click Play", "click ThirdStage", "wait 4", "enter Runner1(Clone)", "wait 0.1");
		var camera = Find("InGameLevel4").transform;
		// A value of 1 means looking straight at Runner1's RunnerRoot. After 6 s time runs
		// normally and the camera faces +z again.
		Assert.True(Facing(camera, Find("Runner1(Clone)").transform.Find("RunnerRoot").position) > 0.95f);
		Play("wait 6");
		Assert.Equal(1, Time.timeScale);
		Assert.True(camera.TransformDirection(Vector3.forward).z > 0.99f);
	}

	[Fact]
	public void FakeRunnersRunFastWhileALevelElementIsAheadOfTheBull()
	{
		New("click Play", "click FirstStage");
		Assert.Equal(20, TextureAnimation.Speed);
		Play("wait 5");
		// TextureAnimation.Speed drops from 20 to 5.5 within 5 s.
		Assert.Equal(5.5f, TextureAnimation.Speed);
	}
}
