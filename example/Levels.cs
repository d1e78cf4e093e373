// The player's stand-in for the game's unwritten Unity scenes: each level's objects, named as the scripts find them, with blank placeholder art.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds each level's objects under the names the game scripts find them by, and wires their
/// fields.
/// </summary>
static class Levels
{
	/// <summary>
	/// Levels 2 to 4 are stages and go to Stage. Other numbers get menu music, a MenusCamera and
	/// their screen's buttons, and a number outside the switch gets only the music and camera.
	/// </summary>
	internal static void Build(int level)
	{
		if (level >= 2 && level <= 4)
		{
			Stage(level);
			return;
		}
		// Not made with Make, so it is never passed to Engine.Add. The MenusCamera reaches it only
		// through Music, and the tests find a single MenuMusic(Clone).
		var menuMusic = new GameObject("MenuMusic");
		menuMusic.AddComponent(typeof(Music));
		// audio is never null here, because GameObject.GetComponent as defined here adds a missing
		// component whose type is not a MonoBehaviour.
		menuMusic.audio.clip = new AudioClip("MenuMusic");
		menuMusic.audio.playOnAwake = true;
		Make("MenusCamera", 0, 0, 0, typeof(MenusCamera)).GetComponent<MenusCamera>().Music = menuMusic;
		// Per MenuTests, Play opens 5, Options 6, Help 1 and About 8, and the game over screen is
		// 7.
		switch (level)
		{
			case 0:
				// Rects are x, y, width and height in a 570 by 380 layout. MenuTests sees Play's
				// 200, 150, 170, 50 scaled by about 1.684.
				Button("MenuSplash", 0, 0, 570, 380, typeof(MenuSplash));
				Button("Play", 200, 150, 170, 50, typeof(Play));
				Button("Options", 200, 90, 170, 50, typeof(Options));
				Button("Help", 200, 30, 170, 50, typeof(Help));
				Button("AppStore", 20, 20, 100, 40, typeof(AppStore));
				Button("GuiTexturePosition", 150, 220, 270, 120, typeof(GuiTexturePosition));
				Label("GuiTextPosition", "BullDozer", 285, 360, typeof(GuiTextPosition));
				break;
			case 1:
				Button("OptionsBack", 20, 320, 100, 40, typeof(OptionsBack));
				break;
			case 5:
				Button("FirstStage", 60, 160, 130, 90, typeof(FirstStage));
				Button("SecondStage", 220, 160, 130, 90, typeof(SecondStage));
				Button("ThirdStage", 380, 160, 130, 90, typeof(ThirdStage));
				Hide(Button("Loading", 0, 0, 570, 380));
				Button("OptionsBack", 20, 320, 100, 40, typeof(OptionsBack));
				break;
			case 6:
				Button("Sound", 200, 200, 170, 50, typeof(Sound));
				// SoundOn and SoundOFF share one rect; after Sound is clicked, MenuTests lists
				// only SoundOFF.
				Button("SoundOn", 380, 200, 60, 50, typeof(SoundOn));
				Button("SoundOFF", 380, 200, 60, 50, typeof(SoundOFF));
				Button("About", 200, 120, 170, 50, typeof(About));
				Button("OptionsBack", 20, 320, 100, 40, typeof(OptionsBack));
				break;
			case 7:
				Label("Points", "0", 285, 250, typeof(Points));
				Label("Quote", "", 285, 200, typeof(Quote));
				Button("Retry", 120, 60, 150, 50, typeof(Retry));
				Button("QuitGameOver", 300, 60, 150, 50, typeof(QuitGameOver));
				Hide(Button("Loading", 0, 0, 570, 380));
				break;
			case 8:
				Button("Back", 20, 320, 100, 40, typeof(Back));
				break;
		}
	}

	/// <summary>
	/// Builds what all stages share, then the extras of level 2, 3 or 4. Runner and popup templates
	/// stay outside the scene.
	/// </summary>
	static void Stage(int level)
	{
		var bull = Make("Bull", 0, 0, 0, typeof(BullDozer));
		bull.tag = "Bull";
		bull.GetComponent<BullDozer>().ChargeClips = Clips("Charge", 2);
		// The same texture object goes to PowerUps.BullNormal below, so the strength power-up can
		// swap BullPissed back to it.
		var bullNormal = new Texture2D("BullNormal");
		Child(bull, "BullRootJoint", 0, 1, 0).renderer.material.mainTexture = bullNormal;
		Make("BullDustParticle", 0, 0, 0);

		var pause = Button("PauseButton", 510, 320, 50, 50, typeof(PauseButton)).GetComponent<PauseButton>();
		pause.PauseTex = pause.guiTexture.texture;
		pause.ResumeTex = new Texture2D("ResumeTex");
		Hide(Label("ReadySetGo", "", 0, 0));
		Hide(Label("ReadySetGoBack", "", 0, 0));
		Hide(Button("QuitPause", 200, 200, 170, 50, typeof(QuitPause)));
		Hide(Button("RetryPause", 200, 140, 170, 50, typeof(RetryPause)));
		Hide(Button("Sound", 200, 80, 170, 50, typeof(SoundPause)));
		Hide(Button("SoundOnPause", 380, 80, 60, 50, typeof(SoundOnPause)));
		Hide(Button("SoundOFFPause", 380, 80, 60, 50, typeof(SoundOFFPause)));
		foreach (var name in new[] { "QuitPauseButton", "RetryPauseButton", "ScreenFade", "SoundButton", "Loading" })
			Hide(Button(name, 0, 0, 570, 380));
		Label("Timer", "60", 285, 360, typeof(Timer));
		Label("Score", "0", 500, 360, typeof(Score));
		Button("ChargeMeter", 0, 0, 128, 64, typeof(ChargeMeter)).transform.position = new Vector3(0.5f, 0.5f, 0);
		Button("ChargeMeterBack", 0, 0, 130, 64, typeof(ChargeMeterBack)).transform.position = new Vector3(0.5f, 0.5f, 0);
		Button("TurnLeft", 10, 10, 100, 100, typeof(TurnLeft));
		Button("TurnRight", 460, 10, 100, 100, typeof(TurnRight));
		Hide(Label("X2", "X2", 0, 0));
		Hide(Label("X2Back", "X2", 0, 0));
		Hide(Label("10MoreSec", "+10", 0, 0));
		Hide(Label("10MoreSecBack", "+10", 0, 0));

		// It returns to 0, 0.68, 30 twenty-five seconds after a pickup, and level 3's First place
		// is this same point.
		var powerUp = Make("PowerUps", 0, 0.68f, 30, typeof(PowerUps));
		var powerUps = powerUp.GetComponent<PowerUps>();
		powerUps.BullNormal = bullNormal;
		powerUps.BullPissed = new Texture2D("BullPissed");
		powerUp.audio.clip = new AudioClip("PowerUp");
		foreach (var icon in new[] { "BullRunFaster", "BullStrenght", "Plus10" })
			Child(powerUp, icon, 0, 1, 0);

		// Not in the scene; every rag doll gets them as prefabs, and a hit makes Plus2(Clone).
		var plus2 = Popup("Plus2");
		var plus2Back = Popup("Plus2Back");
		// These are parallel tables: entry i gives the name and tag Runner plus kinds[i], its two
		// scripts and its two spawners, so all five must keep one length and order.
		string[] kinds = { "", "1", "2", "3", "4" };
		Type[] movers = { typeof(RunnerMove), typeof(Runner1Move), typeof(Runner2Move), typeof(Runner3Move), typeof(Runner4Move) };
		Type[] ragDolls = { typeof(RunnerRagDoll), typeof(Runner1RagDoll), typeof(Runner2RagDoll), typeof(Runner3RagDoll), typeof(Runner4RagDoll) };
		Type[] street = { typeof(RespawnRunner), typeof(RespawnRunner1), typeof(RespawnRunner2), typeof(RespawnRunner3), typeof(RespawnRunner4) };
		Type[] arena = { typeof(RespawnArenaRunner), typeof(RespawnArenaRunner1), typeof(RespawnArenaRunner2), typeof(RespawnArenaRunner3), typeof(RespawnArenaRunner4) };
		for (int i = 0; i < kinds.Length; i++)
		{
			var runner = new GameObject("Runner" + kinds[i]) { tag = "Runner" + kinds[i] };
			runner.AddComponent(movers[i]);
			var ragDoll = runner.AddComponent(ragDolls[i]);
			// Set by field name, since ragDoll is typed only as Component.
			Wire(ragDoll, "Screams", Clips("Scream", 9));
			Wire(ragDoll, "Plus2Prefab", plus2);
			Wire(ragDoll, "Plus2BackPrefab", plus2Back);
			((ImpactSound)runner.AddComponent(typeof(ImpactSound))).ImpactSounds = Clips("Impact", 5);
			runner.rigidbody.isKinematic = true;
			runner.collider.isTrigger = true;
			// Only Runner1 gets RunnerRoot, which the third-stage camera test aims at.
			if (i == 1) Child(runner, "RunnerRoot", 0, 1, 0);
			// Street spawners alternate x by index and step 4 in z: Runner at 1, 0, 0, Runner1 at
			// -1, 0, 4, and Runner4 at 1, 0, 16. Arena spawners sit at z 60 with x = 6i - 12,
			// running from -12 to 12.
			Wire(Make("RespawnRunner" + kinds[i], i % 2 == 0 ? 1 : -1, 0, 4 * i, street[i]).GetComponent(street[i]), "ObjectToThrow", runner);
			Wire(Make("RespawnArenaRunner" + kinds[i], 6 * i - 12, 0, 60, arena[i]).GetComponent(arena[i]), "ObjectToThrow", runner);
		}

		Make("ChangeRunCommands", 0, 0, 40, typeof(ChangeRunCommands));
		Make("BehindBullDestroyer", 0, 0, -3).tag = "BehindBullDestroyer";
		var crowd = Make("Crowd", 0, 5, 70, typeof(CrowdAnimation));
		crowd.GetComponent<CrowdAnimation>().frames = Textures("Crowd", 2);
		crowd.audio.clip = new AudioClip("Cheer");
		var fakeRunners = Make("FakeRunners", -3, 0, 10, typeof(TextureAnimation));
		fakeRunners.tag = "FakeRunners";
		var fakeRunning = fakeRunners.GetComponent<TextureAnimation>();
		fakeRunning.frames = Textures("FakeRunners", 2);
		fakeRunning.WayPoint = new[] { Make("Waypoint", -3, 0, 45, typeof(Waypoint)).transform, Make("Waypoint", 3, 0, 50, typeof(Waypoint)).transform, Make("Waypoint", 0, 0, 55, typeof(Waypoint)).transform };
		var music = Make("Music", 0, 0, 0, typeof(Music));
		music.audio.clip = new AudioClip("StageMusic");
		music.audio.playOnAwake = true;
		// After name and layer come position and collider size. ArenaWall, on layer 11 at z 80 and
		// 1 deep, spans z 79.5 to 80.5.
		Wall("Wall", 9, 5, 0, 100, 1, 4, 300);
		Wall("LevelElement", 10, 0, 0, 8, 1, 1, 1);
		Wall("ArenaWall", 11, 0, 0, 80, 40, 4, 1);

		if (level == 2)
		{
			var camera = Make("InGameCamera", 0, 4, -8, typeof(InGameCamera)).GetComponent<InGameCamera>();
			camera.Cam = camera.transform;
			camera.Bull = bull.transform;
			camera.To = Child(bull, "To", 2, 3, -5).transform;
			camera.BackTo = Child(bull, "BackTo", 0, 3, -6).transform;
		}
		if (level == 3)
		{
			Make("InGameLevel3", 0, 4, -8, typeof(InGameLevel3));
			Make("Horns", 0, 0, 1);
			powerUps.First = Make("First", 0, 0.68f, 30).transform;
			powerUps.Second = Make("Second", -4, 0.68f, 50).transform;
			powerUps.Third = Make("Third", 4, 0.68f, 70).transform;
			powerUps.Fourth = Make("Fourth", 0, 0.68f, 90).transform;
		}
		if (level == 4)
		{
			// Level 4 is ThirdStage; its camera object carries both InGameLevel4 and InGameLevel3.
			var camera = Make("InGameLevel4", 0, 4, -8, typeof(InGameLevel4), typeof(InGameLevel3)).GetComponent<InGameLevel4>();
			camera.Cam = camera.transform;
			camera.From = Child(bull, "From", 0, 3, -6).transform;
			Make("CloseBarrier", 0, 0, 2, typeof(CloseBarrier));
			Make("Details", 0, 0, 2);
			Make("Barrier", 0, 0, 2);
			Make("ArenaCollision", 0, 0, 2);
		}
		if (level != 3)
			Make("FinishLineTrigger", 0, 0, 300, typeof(FinishLineTrigger));
	}

	/// <summary>
	/// Adds the scripts in order, each with its RequireComponent extras, and registers the object
	/// with Engine so Find can reach it.
	/// </summary>
	static GameObject Make(string name, float x, float y, float z, params Type[] scripts)
	{
		var go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		foreach (var script in scripts)
			go.AddComponent(script);
		Engine.Add(go);
		return go;
	}

	/// <summary>
	/// parent is set before localPosition so the offset is relative to the parent. The child is
	/// registered only if its parent is in the scene, which keeps a template's children out.
	/// </summary>
	static GameObject Child(GameObject parent, string name, float x, float y, float z)
	{
		var go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		if (parent.inScene) Engine.Add(go);
		return go;
	}

	static GameObject Button(string name, float x, float y, float width, float height, params Type[] scripts)
	{
		var go = Make(name, 0, 0, 0, scripts);
		go.guiTexture.pixelInset = new Rect(x, y, width, height);
		go.guiTexture.texture = new Texture2D(name);
		return go;
	}

	static GameObject Label(string name, string text, float x, float y, params Type[] scripts)
	{
		var go = Make(name, 0, 0, 0, scripts);
		go.guiText.text = text;
		go.guiText.pixelOffset = new Vector2(x, y);
		return go;
	}

	/// <summary>
	/// Turns off only the GUITexture and GUIText; the object's scripts stay enabled.
	/// </summary>
	static void Hide(GameObject go)
	{
		foreach (var element in go.components.OfType<Behaviour>().Where(element => element is GUITexture || element is GUIText))
			element.enabled = false;
	}

	static GameObject Popup(string name)
	{
		var go = new GameObject(name);
		go.AddComponent(typeof(Plus2Text));
		go.guiText.text = "+2";
		go.guiText.pixelOffset = new Vector2(0, 100);
		return go;
	}

	static void Wall(string name, int layer, float x, float y, float z, float width, float height, float depth)
	{
		var go = Make(name, x, y, z);
		go.layer = layer;
		go.collider.size = new Vector3(width, height, depth);
	}

	/// <summary>
	/// GetField finds only public fields, so a wrong name gives null and this throws
	/// NullReferenceException.
	/// </summary>
	static void Wire(Component script, string field, object value)
	{
		script.GetType().GetField(field).SetValue(script, value);
	}

	/// <summary>
	/// Names run name1 to nameN: Clips("Impact", 5) gives Impact1 to Impact5, and a count of 0
	/// gives an empty array.
	/// </summary>
	static AudioClip[] Clips(string name, int count)
	{
		return Enumerable.Range(1, count).Select(i => new AudioClip(name + i)).ToArray();
	}

	static Texture2D[] Textures(string name, int count)
	{
		return Enumerable.Range(1, count).Select(i => new Texture2D(name + i)).ToArray();
	}
}
