/*
 * Tests of the five runner kinds, their street and arena spawners, fake runners, crowd and impact
 * sounds, all on the first or second stage. Kinds holds the names Levels gives the runner
 * templates, which are also their tags; spawned copies are found as the name plus (Clone). The
 * enter, exit and collide commands drive triggers and collisions, and the tests read positions,
 * flags and static fields.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class RunnerTests
{
	static readonly string[] Kinds = { "Runner", "Runner1", "Runner2", "Runner3", "Runner4" };

	[Fact]
	public void StreetSpawnersKeepOneRunnerOfEachKind()
	{
		New("click Play", "click FirstStage");
		// Each copy starts on its street spawner, for example Runner2(Clone) at 1, 0, 8.
		Assert.All(Kinds, kind => Assert.True(Find(kind + "(Clone)").transform.position == Find("Respawn" + kind).transform.position));
		Play("wait 1");
		Assert.All(Kinds, kind => Assert.Single(Engine.scene, go => go.name == kind + "(Clone)" && go.tag == kind));
	}

	[Fact]
	public void ArenaSpawnersTakeOverExceptWhileTheBullStandsInTheirTrigger()
	{
		// After the arena handover, a hit Runner comes back from its arena spawner at x -12 some
		// 5.1 s later.
		New("click Play", "click FirstStage", "wait 4", "enter ChangeRunCommands", "enter Runner(Clone)", "wait 5.1");
		Assert.Equal(-12, Find("Runner(Clone)").transform.position.x, 1);
		Play("enter RespawnArenaRunner2", "enter Runner2(Clone)", "wait 5.1");
		// RespawnArenaRunner2, at x 0, holds back its runner while the bull is in its trigger and
		// spawns it on exit.
		Assert.Null(Find("Runner2(Clone)"));
		Play("exit RespawnArenaRunner2");
		Assert.Equal(0, Find("Runner2(Clone)").transform.position.x, 1);
	}

	[Fact]
	public void RunnersRunAlongTheStreetWallThenTurnAwayFromArenaWalls()
	{
		New("click Play", "click FirstStage", "wait 4");
		var runner3 = Find("Runner3(Clone)").transform;
		var runner4 = Find("Runner4(Clone)").transform;
		float z = runner3.position.z;
		Play("wait 1");
		// Runner3 moves 5.5 units a second along z, keeping its spawner's x of -1.
		Assert.Equal(z + 5.5f, runner3.position.z, 1);
		Assert.Equal(-1, runner3.position.x, 3);
		runner3.Rotate(0, 30, 0);
		Play("wait 0.5");
		// A 30 degree turn is straightened out within 0.5 s.
		Assert.Equal(0, Heading(runner3.gameObject), 0);
		Assert.True(Find("Runner1(Clone)").animation["Run"].enabled);
		Play("enter Runner3(Clone) ChangeRunCommands", "wait 15");
		// ArenaWall spans z 79.5 to 80.5; Runner3 stays short of it and Runner4 ends past it.
		Assert.True(runner3.position.z < 79.5f);
		Assert.True(runner4.position.z > 80.5f);
	}

	[Fact]
	public void FakeRunnersCycleTheirFramesThenRunToTheirWaypointsAndVanish()
	{
		New("click Play", "click FirstStage", "wait 4");
		var fakeRunners = Find("FakeRunners");
		// Ten 0.02 s frames show both frame names; the check relies on wait printing nothing.
		var frames = Enumerable.Range(0, 10).Select(frame => Play("wait 0.02") + fakeRunners.renderer.material.mainTexture.name).Distinct();
		Assert.Equal(new[] { "FakeRunners1", "FakeRunners2" }, frames.OrderBy(name => name));
		Play("enter FakeRunners ChangeRunCommands", "wait 0.1");
		Assert.True(Facing(fakeRunners.transform, new Vector3(-3, 0, 45)) > 0.99f);
		Play("wait 3");
		// == counts a destroyed object as null, so this passes once the object is destroyed.
		Assert.True(fakeRunners == null);
	}

	[Fact]
	public void HittingARunnerScoresAndThrowsItThenItIsReplaced()
	{
		New("click Play", "click FirstStage", "wait 4");
		var runner = Find("Runner(Clone)");
		Play("enter Runner(Clone)");
		// A hit adds 100 points and 2 to the time bonus.
		Assert.Equal((100f, 2f), (Score.Points, Timer.AddTime));
		Assert.NotNull(Find("Plus2(Clone)"));
		Assert.NotNull(Find("Plus2Back(Clone)"));
		Assert.False(runner.rigidbody.isKinematic);
		Assert.False(runner.collider.isTrigger);
		Assert.True(runner.rigidbody.velocity.y > 5 && runner.rigidbody.velocity.z > 1);
		Assert.False(runner.GetComponent<RunnerMove>().enabled);
		Assert.Contains("audio Scream", Play("show Runner(Clone)"));
		Assert.True(Find("Bull").animation["Hit"].enabled);
		Play("wait 0.6");
		Assert.Null(Find("Plus2(Clone)"));
		Assert.True(Find("Bull").animation["Run"].enabled);
		Play("wait 4.5");
		// The thrown runner is destroyed within about 5 s and a new copy is spawned.
		Assert.True(runner == null);
		Assert.NotNull(Find("Runner(Clone)"));
	}

	[Fact]
	public void HittingRunner1SlowsTimeForAGameSecond()
	{
		New("click Play", "click FirstStage", "wait 4", "enter Runner1(Clone)");
		// Time is slowed to 0.2, so 5 s of waiting is one game second: still slow at 4.8, normal
		// by 5.2.
		Assert.Equal(0.2f, Time.timeScale);
		Play("wait 4.8");
		Assert.Equal(0.2f, Time.timeScale);
		Play("wait 0.4");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void OnTheSecondStageTheHornsStrikeInsteadOfTheBull()
	{
		New("click Play", "click SecondStage", "wait 4");
		var horns = Find("Horns").animation;
		Assert.True(horns["HornsAnim"].enabled);
		Play("enter Runner4(Clone)");
		Assert.True(horns["HornHitAnim"].enabled);
		Assert.False(Find("Bull").animation["Hit"].enabled);
	}

	[Fact]
	public void AngerDoublesThePointsOfAHit()
	{
		New("click Play", "click FirstStage", "wait 4", "enter Runner2(Clone)");
		Assert.Equal(100, Score.Points);
		RunnerRagDoll.AngryOn = true;
		Play("enter Runner3(Clone)");
		// While angry, a hit is worth 200, so the score goes from 100 to 300.
		Assert.Equal(300, Score.Points);
	}

	[Fact]
	public void EnteringTheArenaHandsOverRunningAndCheers()
	{
		New("click Play", "click FirstStage", "wait 4");
		var behind = Find("Runner2(Clone)");
		Play("enter Runner2(Clone) BehindBullDestroyer");
		Assert.True(behind == null);
		Play("enter ChangeRunCommands");
		Assert.True(RespawnArenaRunner.RespawnInArena);
		Assert.Null(Find("BehindBullDestroyer"));
		Assert.True(Find("Crowd").audio.isPlaying);
		// Every kind and the fake runners set their own change flag on reaching ChangeRunCommands.
		Play(Kinds.Select(kind => "enter " + kind + "(Clone) ChangeRunCommands").ToArray());
		Play("enter FakeRunners ChangeRunCommands");
		Assert.Equal(new[] { true, true, true, true, true, true }, new[] { RunnerMove.ChangeRunnerCommand, Runner1Move.ChangeRunner1Command, Runner2Move.ChangeRunner2Command, Runner3Move.ChangeRunner3Command, Runner4Move.ChangeRunner4Command, TextureAnimation.ChangeFakeRunnersCommand });
	}

	[Fact]
	public void CrowdCyclesItsFramesAndMutesWithTheSound()
	{
		New("click Play", "click FirstStage", "wait 4");
		var crowd = Find("Crowd");
		string first = crowd.renderer.material.mainTexture.name;
		Play("wait 0.1");
		Assert.NotEqual(first, crowd.renderer.material.mainTexture.name);
		Assert.False(crowd.audio.mute);
		Sound.SoundToggle = false;
		Play("wait 0.02");
		// Mute follows SoundToggle within a frame.
		Assert.True(crowd.audio.mute);
	}

	[Fact]
	public void HardImpactsPlayASoundOnlyWhileSoundIsOn()
	{
		New("click Play", "click FirstStage", "wait 4", "enter Runner(Clone)");
		var runner2 = Find("Runner2(Clone)");
		// A collision with 11 makes no sound even with sound on. 12 plays an Impact clip only
		// while SoundToggle is on, and only on that runner.
		Play("collide Runner2(Clone) 11");
		Assert.False(runner2.audio.isPlaying);
		Sound.SoundToggle = false;
		Play("collide Runner2(Clone) 12");
		Assert.False(runner2.audio.isPlaying);
		Sound.SoundToggle = true;
		Play("collide Runner2(Clone) 12");
		Assert.True(runner2.audio.isPlaying);
		Assert.StartsWith("Impact", runner2.audio.clip.name);
		Assert.False(Find("Runner(Clone)").audio.isPlaying);
	}

	[Fact]
	public void GizmosDrawTheWaypointIcons()
	{
		New("click Play", "click FirstStage");
		// Two icons sit at the points of the Runner1 and Runner2 arena spawners and three at the
		// waypoints. The last empty entry comes from the trailing newline.
		Assert.Equal(new[] { "icon WayPoint.png at (-6.00, 0.00, 60.00)", "icon WayPoint.png at (0.00, 0.00, 60.00)", "icon WayPoint.png at (-3.00, 0.00, 45.00)", "icon WayPoint.png at (3.00, 0.00, 50.00)", "icon WayPoint.png at (0.00, 0.00, 55.00)", "" },
			Lines(Play("gizmos")));
	}
}
