// The engine's part beside the stand-in: builds each scene's objects in code, as the editor would
// have set them, and runs the frames with the player's input read from standard input. Textures and
// sound clips are blank placeholders named after the fields that hold them.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Load fills the two hooks Engine needs and then builds the first level. Later level changes,
/// whether a script asks by name or by index, go through Engine.Load and so come back into Build.
/// </summary>
public static class Scenes {
	public static void Load(string level) {
		// Application.LoadLevel(int) looks names up in this array, so index 0 is Splash, 1 Start,
		// 2 First and 3 Win. Reordering it changes which scene a numbered load opens.
		Engine.levels = new[] { "Splash", "Start", "First", "Win" };
		// This must be set before Engine.Load, which clears the scene and then calls this
		// delegate.
		Engine.build = Build;
		Engine.Load(level);
	}

	static void Build(string level) {
		// Each build prints its level, so the output also marks the scene changes scripts cause. A
		// name that matches none of the cases below gives an empty scene after this line.
		Console.WriteLine("scene " + level);
		if (level == "Splash") Obj("Splash", typeof(splashBehavior));
		if (level == "Start") {
			Obj("Main Camera", typeof(Camera));
			var white = Obj("White", typeof(Renderer), typeof(WhiteScript)).GetComponent<WhiteScript>();
			white.gameObject.tag = "Exception";
			white.gui = Obj("chatbox", typeof(GUITexture)).guiTexture;
			var text = Obj("GUI Text", typeof(GUIText), typeof(StartGUIScript)).GetComponent<StartGUIScript>();
			text.text = white.text = text.gameObject.guiText;
			text.tx1 = white.gui;
			white.dude = Obj("Dude", typeof(Animation));
			white.thread = Obj("Thread", typeof(Animation));
			Obj("Fade", typeof(Renderer), typeof(StartScript));
		}
		if (level == "First") {
			Obj("Main Camera", typeof(Camera));
			// Components are added in this order, and Engine walks each object's components in
			// order when it sends Awake, Start and Update, so the player's scripts get each
			// message in the order listed.
			var player = Obj("Player", typeof(Renderer), typeof(Rigidbody), typeof(Collider), typeof(AudioSource), typeof(Animation), typeof(AnimatedTexture), typeof(Player), typeof(ObjectSpawn));
			player.tag = "Player";
			player.transform.position = new Vector3(0, 0, 16);
			player.GetComponent<Collider>().radius = 1;
			// These are offsets from the player: Hand1 sits 1 left and 0.5 up from it. All three
			// children follow it, because Transform.position adds the parent's position each time
			// it is read.
			Child(player, Obj("Hand1", typeof(Rigidbody), typeof(Collider)), -1, 0.5f);
			Child(player, Obj("Hand2", typeof(Rigidbody), typeof(Collider)), 1, 0.5f);
			Child(player, Obj("BallChain", typeof(Collider), typeof(BallBehavior)), 0, -2);
			var wall = Obj("Wall", typeof(Collider), typeof(MoveUpScript));
			wall.transform.position = new Vector3(0, -80, 16);
			wall.GetComponent<Collider>().radius = 30;
			var up = wall.GetComponent<MoveUpScript>();
			up.player = player;
			up.text = Obj("Force", typeof(GUIText)).guiText;
			up.pos = new Vector2(20, 20);
			up.size = new Vector2(20, 200);
			Obj("Background", typeof(Renderer), typeof(scrollerBG));
			var p = player.GetComponent<Player>();
			p.ad = player.audio;
			p.white = Obj("White", typeof(Renderer));
			p.tx2 = Obj("GameOver", typeof(GUIText)).guiText;
			Obj("Zone", typeof(ZoneEffect)).GetComponent<ZoneEffect>().player = player;
			// Prefab takes the object out of the scene, so it gets no frames or collisions and
			// serves only as the source for Instantiate.
			p.light = Prefab("Light", "Light", typeof(Light), typeof(Collider), typeof(LightScript));
			p.light.GetComponent<LightScript>().light = p.light.GetComponent<Light>();
			p.deathLight = Prefab("DeathLight", "Untagged", typeof(Light));

			var spawn = player.GetComponent<ObjectSpawn>();
			// The spawner keeps Rigidbody components rather than objects, and Instantiate on a
			// component returns the copy's matching component.
			spawn.prefab = Prefab("Balloon", "Untagged", typeof(Rigidbody), typeof(Collider), typeof(Renderer), typeof(BalloonBehavior), typeof(CollisionDetection), typeof(StringScript)).GetComponent<Rigidbody>();
			spawn.chain = Prefab("Chain", "Untagged", typeof(Rigidbody), typeof(Collider), typeof(ChainBehavior), typeof(ChainCollide)).GetComponent<Rigidbody>();
			spawn.lon = Prefab("LongChain", "Untagged", typeof(Rigidbody), typeof(Collider), typeof(ChainBehavior), typeof(ChainCollide), typeof(PunishPlayer)).GetComponent<Rigidbody>();
			var folk = Prefab("Folk", "Untagged", typeof(Rigidbody), typeof(Collider), typeof(Renderer), typeof(AudioSource), typeof(FolksScript), typeof(LightCollision), typeof(textureAnimated));
			folk.GetComponent<FolksScript>().ad = folk.audio;
			spawn.folk = folk.GetComponent<Rigidbody>();
			var happy = Prefab("Happy", "Happy", typeof(Rigidbody), typeof(Collider), typeof(AudioSource), typeof(HappyScript));
			happy.GetComponent<HappyScript>().ad = happy.audio;
			spawn.happy = happy.GetComponent<Rigidbody>();
			var mind = Prefab("Mind", "Mind", typeof(Rigidbody), typeof(Collider), typeof(AudioSource), typeof(MindScript));
			mind.GetComponent<Collider>().radius = 1;
			var thinker = mind.GetComponent<MindScript>();
			thinker.ad = mind.audio;
			thinker.light = Prefab("LoveLight", "Light", typeof(Light), typeof(Collider), typeof(ObjectDestroy));
			spawn.plat = mind.GetComponent<Rigidbody>();
		}
		if (level == "Win") {
			var white = Obj("White", typeof(Renderer), typeof(WinScript));
			white.GetComponent<WinScript>().white = white;
		}
	}

	// An object of the scene with its components; the scripts' textures and clips are placeholders.
	static GameObject Obj(string name, params Type[] parts) {
		var obj = new GameObject(name);
		foreach (var type in parts) {
			var part = obj.AddComponent(type);
			// Only scripts get placeholders, so engine parts such as AudioSource keep a null clip
			// until a script assigns one. GetFields lists public fields only. Each clip lasts 1
			// second, which bounds AudioSource.isPlaying after Play.
			if (part is MonoBehaviour)
				foreach (var f in type.GetFields())
					if (f.FieldType == typeof(AudioClip)) f.SetValue(part, new AudioClip { name = f.Name, length = 1 });
					else if (typeof(Texture).IsAssignableFrom(f.FieldType)) f.SetValue(part, new Texture2D { name = f.Name });
		}
		return obj;
	}

	static GameObject Prefab(string name, string tag, params Type[] parts) {
		// Obj puts the object in the scene and Prefab takes it out again. The tag is set
		// afterwards, and Instantiate copies it to each clone.
		var prefab = Obj(name, parts).Prefab();
		prefab.tag = tag;
		return prefab;
	}

	static void Child(GameObject parent, GameObject child, float x, float y) {
		child.transform.parent = parent.transform;
		child.transform.localPosition = new Vector3(x, y, 0);
	}
}

public static class Program {
	public static void Main(string[] args) {
		// This keeps '.' as the decimal point for float.Parse on input and for the number formats
		// in Show, whatever the machine's culture.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Load(args.Length > 0 ? args[0] : "Splash");
		for (string line; !Application.quit && (line = Console.ReadLine()) != null;) {
			// A blank line gives no words, so FirstOrDefault is null and, like any unknown word,
			// matches no case.
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			switch (words.FirstOrDefault()) {
				case "mouse":
					Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
					break;
				case "space":
					// Press only queues the button; GetButtonDown sees it in the next frame a wait
					// runs, and only in that frame.
					Input.Press("Jump");
					break;
				case "escape":
					Input.Press("Cancel");
					break;
				case "wait":
					// Seconds become frames at 30 per second, rounded: wait 1.3 runs 39 frames,
					// and wait 0.01 runs none but still shows the screen. A Quit stops the frames
					// at once.
					for (int i = 0; i < Math.Round(float.Parse(words[1]) * 30) && !Application.quit; i++) Engine.Frame(1 / 30f);
					Show();
					break;
			}
		}
		if (Application.quit) Console.WriteLine("quit");
	}

	// What the screen shows.
	static void Show() {
		Console.WriteLine($"{Application.loadedLevelName} at {Time.time:0.00} s");
		foreach (var obj in Engine.scene) {
			var at = obj.transform.position;
			var line = $"  {obj.name} ({at.x:0.0}, {at.y:0.0})";
			// Newlines are escaped so that each object stays on one output line.
			if (obj.guiText?.enabled == true) line += " text \"" + obj.guiText.text?.Replace("\n", "\\n") + "\"";
			if (obj.guiTexture?.enabled == true) line += " texture";
			// With no renderer the lifted comparison is false, so only objects that have a
			// renderer with alpha below 1 show an alpha.
			if (obj.renderer?.material.color.a < 1) line += $" alpha {obj.renderer.material.color.a:0.00}";
			if (obj.animation?.playing != null) line += " playing " + obj.animation.playing;
			Console.WriteLine(line);
		}
		foreach (var box in GUI.boxes) Console.WriteLine($"  box ({box.x}, {box.y}, {box.width}, {box.height})");
	}
}
