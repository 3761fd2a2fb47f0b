/*
 * Xunit tests load scenes through Scenes.Load, advance Engine.Frame at 30 frames a second, and
 * check scene objects, GUI boxes and the printed sound lines. Much of the state is static:
 * Engine's scene, Time.time (which keeps growing from test to test), Input, console output, and
 * the game scripts' static fields such as scrollerBG.force or MindScript.aliveMind, which tests
 * set directly to force a case. The tests therefore run one at a time, and several reset such a
 * field before relying on it. Spawn places objects from the spawner's prefabs, usually after First
 * has removed the spawner, so counts and positions depend only on what the test places.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads a scene as the example does and runs the stand-in's frames through the scripts.
public class GameTests {
	const float Frame = 1 / 30f;

	static void Run(float seconds) {
		// Seconds are rounded to whole frames: Run(2.9f) runs 87 frames, Run(0.2f) runs 6, and
		// Run(Frame) runs exactly one.
		for (int i = 0; i < Math.Round(seconds * 30); i++) Engine.Frame(Frame);
	}

	static StringWriter Listen() {
		var sounds = new StringWriter();
		// This redirects all console output into the returned writer, including the stub's sound
		// lines and the scene line a later load prints. Output stays redirected after the test.
		Console.SetOut(sounds);
		return sounds;
	}

	// The First scene after its Start, the cursor at the centre; unless spawning is tested, the
	// spawner is removed so that only the test places objects.
	static ObjectSpawn First(bool spawning = false) {
		// At the screen centre ScreenToWorldPoint adds nothing in x or y, so the cursor points
		// straight ahead of the camera.
		Input.mousePosition = new Vector3(400, 300, 0);
		Scenes.Load("First");
		// One frame runs Awake and Start for the new scene's scripts.
		Run(Frame);
		var spawn = GameObject.Find("Player").GetComponent<ObjectSpawn>();
		// Destroy only queues the spawner, which leaves its object at the end of the next frame,
		// so its Update still runs once in that frame.
		if (!spawning) Object.Destroy(spawn);
		return spawn;
	}

	static GameObject Spawn(Object prefab, float x, float y, float z = 16) {
		var copy = Object.Instantiate(prefab, new Vector3(x, y, z), Quaternion.identity);
		// Instantiate returns the copy's counterpart of what was passed, often a Rigidbody here,
		// so the object is taken from it.
		return copy as GameObject ?? ((Component)copy).gameObject;
	}

	/// <summary>
	/// Destroyed objects leave Engine.scene at the end of the frame in which Destroy was called,
	/// and from then on this is false.
	/// </summary>
	static bool Alive(GameObject obj) => Engine.scene.Contains(obj);
	static Transform Player => GameObject.Find("Player").transform;

	[Fact]
	public void SplashLoadsTheStartSceneAfterThreeSeconds() {
		Scenes.Load("Splash");
		// 87 frames leave the splash up; six more cross three seconds, and the load takes effect
		// at the end of the frame that asked for it.
		Run(2.9f);
		Assert.Equal("Splash", Application.loadedLevelName);
		Run(0.2f);
		Assert.Equal("Start", Application.loadedLevelName);
	}

	[Fact]
	public void DialogueFadesAndSpeaksInTurn() {
		Scenes.Load("Start");
		Run(1.3f);
		var text = GameObject.Find("GUI Text").guiText;
		Assert.Equal(0, GameObject.Find("White").renderer.material.color.a);
		Assert.True(GameObject.Find("chatbox").guiTexture.enabled && text.enabled);
		Assert.Equal("Press Space. \n I command you to press Space", text.text);
		Run(5.7f);
		Assert.Equal("Do it. I COMMAND you to do it!", text.text);
		Run(4);
		Assert.Equal("Oh well,you're going down anyway", text.text);
	}

	[Fact]
	public void DecisionDropsTheDudeAndLoadsTheFirstScene() {
		// Both choices run in one test on the same statics: pressing Jump after 3 seconds, and
		// waiting 10 seconds without it.
		foreach (var press in new[] { true, false }) {
			Scenes.Load("Start");
			Run(3);
			// GetButtonDown sees the press only in the first frame of the next Run.
			if (press) Input.Press("Jump");
			Run(press ? 1 : 10);
			Assert.False(GameObject.Find("chatbox").guiTexture?.enabled ?? false);
			Assert.False(GameObject.Find("GUI Text").guiText?.enabled ?? false);
			Assert.Equal("catch", GameObject.Find("Thread").animation.playing);
			Assert.Equal("fall", GameObject.Find("Dude").animation.playing);
			Assert.Equal(1, GameObject.Find("White").renderer.material.color.a);
			Run(press ? 3.9f : 2.9f);
			Assert.Equal("Start", Application.loadedLevelName);
			Run(0.3f);
			Assert.Equal("First", Application.loadedLevelName);
		}
	}

	[Fact]
	public void PlayerEasesTowardTheCursorWithinTheEdges() {
		First();
		Input.mousePosition = new Vector3(800, 600, 0);
		Run(Frame);
		Assert.InRange(Player.position.x, 0.1f, 1);
		Run(5);
		Assert.Equal(11, Player.position.x, 1);
		Assert.Equal(9, Player.position.y, 1);
		Input.mousePosition = new Vector3(-200, -100, 0);
		Run(5);
		Assert.Equal(-13.5f, Player.position.x, 1);
		Assert.Equal(-9, Player.position.y, 1);
	}

	// How many of each kind come in the time, counting those that go again.
	static int[] Spawned(float seconds, params string[] kinds) {
		var before = Engine.scene.ToList();
		var seen = new HashSet<GameObject>();
		for (int i = 0; i < Math.Round(seconds * 30); i++) {
			Engine.Frame(Frame);
			seen.UnionWith(Engine.scene);
		}
		seen.ExceptWith(before);
		return kinds.Select(kind => seen.Count(g => g.name == kind + "(Clone)")).ToArray();
	}

	[Fact]
	public void SpawnerSendsEachKindInItsTime() {
		First(true);
		// Colliders skips disabled ones, so nothing spawned can meet the BallChain.
		GameObject.Find("BallChain").GetComponent<Collider>().enabled = false;
		string[] kinds = { "Balloon", "Chain", "LongChain", "Mind", "Happy", "Folk" };
		MindScript.aliveMind = true;
		// The static flags are set directly to switch which kinds the spawner sends. The three
		// windows run one after another on a growing clock.
		Assert.Equal(new[] { 12, 5, 0, 0, 0, 1 }, Spawned(10.2f, kinds));
		MindScript.aliveMind = false;
		Assert.Equal(new[] { 8, 3, 1, 1, 1, 0 }, Spawned(6.5f, kinds));
		scrollerBG.winner = true;
		Assert.Equal(new[] { 8, 0, 0, 0, 0, 0 }, Spawned(6, kinds));
	}

	[Fact]
	public void BalloonsDriftAndAreCaughtOrBurst() {
		var balloon = First().prefab;
		var free = Spawn(balloon, -10, 0);
		Run(Frame);
		var frames = free.GetComponent<BalloonBehavior>();
		Assert.Contains(free.renderer.material.mainTexture, new[] { frames.frame1, frames.frame2, frames.frame3, frames.frame4 });
		scrollerBG.force = 10;
		Run(1);
		Assert.Equal(0.3f * 55 / 30 + 3, free.transform.position.y, 2);
		// These positions match the offsets of the player's Hand1, Hand2 and BallChain children
		// set in Scenes.
		var caught = new[] { Spawn(balloon, -1, 0.5f), Spawn(balloon, 1, 0.5f) };
		var burst = Spawn(balloon, 0, -2);
		Run(2 * Frame);
		Assert.Equal(8, scrollerBG.force);
		Assert.False(Alive(burst));
		Run(4.8f);
		Assert.True(Alive(caught[0]) && Alive(caught[1]));
		Run(0.3f);
		Assert.False(Alive(caught[0]) || Alive(caught[1]));
	}

	[Fact]
	public void ChainsDriftAndPushTheForceUp() {
		var spawn = First();
		var chain = Spawn(spawn.chain, 0, 0);
		Run(Frame);
		Assert.Equal(60, scrollerBG.force);
		scrollerBG.force = 10;
		var drifting = Spawn(spawn.chain, -10, -5);
		var pushed = Spawn(spawn.lon, 8, -5);
		Run(1);
		Assert.Equal(-2, drifting.transform.position.y, 2);
		Assert.Equal(6, pushed.GetComponent<Rigidbody>().velocity.x, 0);
		Assert.Equal(11, pushed.transform.position.x, 0);
		Run(8.9f);
		Assert.Equal(18, pushed.GetComponent<Rigidbody>().velocity.x, 0);
		Assert.True(Alive(chain));
		Run(0.2f);
		Assert.False(Alive(chain) || Alive(drifting) || Alive(pushed));
	}

	[Fact]
	public void FolksLaughCloseInAndPunishThePlayer() {
		var spawn = First();
		var sounds = Listen();
		var folk = Spawn(spawn.folk, -10, 5);
		Run(1.2f);
		// Only lines printed during these frames are in the writer, so exactly one clip and one
		// laugh sound came, in that order.
		Assert.Matches("^sound clip[1-4]\\nsound laugh[1-5]\\n$", sounds.ToString());
		Assert.InRange(Vector3.Distance(folk.transform.position, new Vector3(2, 2, 16)), 0, 0.5f);
		var light = GameObject.FindGameObjectWithTag("Light");
		folk.transform.position = light.transform.position;
		Run(Frame);
		Assert.False(Alive(light));
		folk.transform.position = Player.position;
		Run(2 * Frame);
		Input.mousePosition = new Vector3(800, 600, 0);
		Assert.EndsWith("sound pain\n", sounds.ToString());
		Assert.Equal(57, scrollerBG.force);
		Run(1.8f);
		Assert.Equal(0, Player.position.x);
		Run(0.5f);
		Assert.True(Player.position.x > 0.3f);
		LightScript.victory = true;
		Run(Frame);
		Assert.False(Alive(folk));
		LightScript.victory = false;
		folk = Spawn(spawn.folk, -10, 5);
		scrollerBG.winner = true;
		Run(2 * Frame);
		Assert.False(Alive(folk));
	}

	[Fact]
	public void MindsAreWonOrLost() {
		var spawn = First();
		var sounds = Listen();
		string[] kinds = { "crisis", "fail", "love" };
		var far = Spawn(spawn.happy, 0, 1000);
		for (int i = 0; i < 12; i++) {
			var tried = Spawn(spawn.plat, 8, -5).GetComponent<MindScript>();
			Run(Frame);
			if (MindScript.favour < 3 && tried.rand < 4) Assert.Equal(kinds[MindScript.favour] + (tried.rand + 1), tried.ad.clip.name);
			else Assert.Null(tried.ad.clip);
			if (i < 11) Object.Destroy(tried.gameObject);
		}
		Run(4.8f);
		Assert.True(Alive(far) && MindScript.aliveMind);
		Run(0.3f);
		Assert.False(Alive(far) || MindScript.aliveMind);

		var mind = Spawn(spawn.plat, -8, 5);
		var happy = Spawn(spawn.happy, -8, 3);
		Run(Frame);
		Assert.True(MindScript.aliveMind);
		Run(1.6f);
		Assert.EndsWith("sound no\n", sounds.ToString());
		Assert.False(Alive(mind) || Alive(happy) || MindScript.aliveMind);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Light"));
		Assert.Equal(58, scrollerBG.force);

		Spawn(spawn.plat, 0, 1.5f);
		happy = Spawn(spawn.happy, -8, -5);
		Run(2 * Frame);
		var love = GameObject.FindGameObjectWithTag("Light").transform.position;
		Assert.InRange(Vector3.Distance(love, new Vector3(-8, -5, 14.89487f)), 0, 0.5f);
		Assert.False(Alive(happy));
		Assert.EndsWith("sound yay\n", sounds.ToString());
		Assert.Equal(55, scrollerBG.force);
		Run(6.1f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Light"));
	}

	[Fact]
	public void PlayersLightShrinksUntilVictory() {
		First();
		Run(Frame);
		var light = GameObject.FindGameObjectWithTag("Light").GetComponent<Light>();
		var range = light.range;
		Run(4);
		Assert.InRange(range - light.range, 0.65f, 0.85f);
		LightScript.victory = true;
		Run(Frame);
		range = light.range;
		Run(2);
		Assert.Equal(range, light.range);
	}

	[Fact]
	public void WallShowsTheForceRisesAndCatchesThePlayer() {
		var spawn = First();
		var wall = GameObject.Find("Wall").transform;
		Run(1);
		Assert.Equal("Force:55", GameObject.Find("Force").guiText.text);
		// The boxes are flattened into x, y, width and height. The first seven values are the
		// whole first box, the pos and size Scenes gave the MoveUpScript, followed by the start of
		// the second box.
		Assert.Equal(new[] { 20, 20, 20, 200, 20, 20, 20f }, GUI.boxes.SelectMany(b => new[] { b.x, b.y, b.width, b.height }).Take(7));
		// The second box's height shrinks with the wall's distance from the player: at a distance
		// of 100 it would be 200 times 0.9, that is 180.
		Assert.Equal(200 * (1 - 0.001f * Vector3.Distance(wall.position, Player.position)), GUI.boxes[1].height, 1);
		Assert.Equal(-80 + 1.2f * 31 / 30, wall.position.y, 3);
		Spawn(spawn.plat.gameObject.GetComponent<MindScript>().light, 5, 5);
		wall.position = new Vector3(0, -30, 16);
		Run(Frame);
		Assert.True(MoveUpScript.death);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Light"));
		var stopped = wall.position.y;
		Run(1);
		Assert.Equal(stopped, wall.position.y);
	}

	[Fact]
	public void GameOverOffersTryAgain() {
		First(true);
		var sounds = Listen();
		scrollerBG.force = 70;
		MoveUpScript.death = true;
		Run(Frame);
		Assert.Equal(Player.position, GameObject.Find("DeathLight(Clone)").transform.position);
		Assert.Null(Player.gameObject.GetComponent<ObjectSpawn>());
		Run(0.6f);
		// Assert.Single with a value checks that exactly one output line equals sound clip.
		Assert.Single(sounds.ToString().Split('\n'), "sound clip");
		var gameOver = GameObject.Find("GameOver").guiText;
		Run(19.3f);
		Assert.False(gameOver.enabled);
		Run(0.2f);
		Assert.True(gameOver.enabled);
		Assert.StartsWith("GAME  OVER !", gameOver.text);
		Input.Press("Jump");
		Run(Frame);
		Assert.Equal("Start", Application.loadedLevelName);
		Run(1);
		Input.Press("Jump");
		Run(5.5f);
		Assert.Equal("First", Application.loadedLevelName);
		Assert.Equal("Force:55", GameObject.Find("Force").guiText.text);
		Input.mousePosition = new Vector3(800, 600, 0);
		Run(0.5f);
		Assert.False(MoveUpScript.death);
		Assert.True(Player.position.x > 1);
	}

	[Fact]
	public void WinFadesToTheWinSceneWhichQuits() {
		First();
		// Application.quit is static and Engine.Load does not clear it, so it is reset before each
		// check.
		Application.quit = false;
		Input.Press("Jump");
		Run(Frame);
		Assert.False(Application.quit);
		Input.Press("Cancel");
		Run(Frame);
		Assert.True(Application.quit);

		First();
		Application.quit = false;
		scrollerBG.force = 0;
		Run(Frame);
		Assert.True(scrollerBG.winner);
		var white = GameObject.Find("White").renderer.material;
		Run(5);
		Assert.Equal(0.5f, white.color.a, 1);
		Run(5);
		Assert.Equal(1, white.color.a);
		Run(3.9f);
		Assert.Equal("First", Application.loadedLevelName);
		Run(0.2f);
		Assert.Equal("Win", Application.loadedLevelName);
		white = GameObject.Find("White").renderer.material;
		Run(5);
		Assert.Equal(0.5f, white.color.a, 1);
		Assert.False(Application.quit);
		Run(5.1f);
		Assert.True(Application.quit);
	}

	[Fact]
	public void BackgroundScrollsWithTheForce() {
		First();
		var background = GameObject.Find("Background").renderer.material;
		var before = background.mainTextureOffset.y;
		Run(1);
		Assert.Equal((55 * 0.02f - 50) * 0.1f, background.mainTextureOffset.y - before, 3);
		MoveUpScript.death = true;
		before = background.mainTextureOffset.y;
		Run(1);
		Assert.Equal(55 * 0.02f * 0.1f, background.mainTextureOffset.y - before, 3);
	}

	[Fact]
	public void SpritesAnimate() {
		var folk = Spawn(First().folk, -10, 5).GetComponent<textureAnimated>();
		Run(Frame);
		var material = Player.gameObject.renderer.material;
		Assert.Equal(new Vector2(0.5f, 1), material.mainTextureScale);
		// Time.time runs on across tests, so the expected offset is worked out from it: at 12.34
		// s, 123 is odd and the offset is 0.5.
		Assert.Equal((int)(Time.time * 10) % 2 * 0.5f, material.mainTextureOffset.x);
		Run(0.1f);
		Assert.Equal((int)(Time.time * 10) % 2 * 0.5f, material.mainTextureOffset.x);
		Assert.Equal(folk.frame1, folk.renderer.material.mainTexture);
		int second = 0;
		for (int i = 0; i < 16; i++) {
			Run(Frame);
			// This counts the frames in which the folk shows its second texture; exactly one of
			// the 16 may.
			if (folk.renderer.material.mainTexture == folk.frame2) second++;
		}
		Assert.Equal(1, second);
	}
}
