// The host: plays the part of the engine's editor and player for the game's scripts. It builds the
// scenes the scripts load, in code, and runs frames on commands read from standard input.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program {
	static readonly AudioClip click = new AudioClip { name = "click" };
	static readonly GUISkin skin = new GUISkin { name = "skin" };
	/// <summary>
	/// Indexed by star count, 0 to 3.
	/// </summary>
	static readonly Texture[] stars = { Tex("no stars"), Tex("1 star"), Tex("2 stars"), Tex("3 stars") };

	public static void Main() {
		// Open has to come before the first scene is built, as PlayerPrefs has no key table until
		// then; PREFS_FILE lets each test use its own file.
		PlayerPrefs.Open(Environment.GetEnvironmentVariable("PREFS_FILE") ?? "prefs.txt");
		// Load calls build, so it must be set before the first Load.
		Engine.build = Build;
		Engine.Load(0);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line.Split(' '));
		if (Engine.quit) Console.WriteLine("quit");
	}

	static void Run(string[] w) {
		// Rejoins the words after the command, so texts with spaces such as "Full screen" survive
		// the split.
		string rest = string.Join(" ", w.Skip(1));
		switch (w[0]) {
			case "frames":
				// One frame without a count; Animate runs after each frame, so scripts see its
				// changes in the next one.
				for (int i = w.Length > 1 ? int.Parse(w[1]) : 1; i > 0 && !Engine.quit; i--) { Engine.Frame(); Animate(); }
				// Printed once after all the frames, followed by the controls of the last OnGUI
				// pass; the light figure is only the red channel.
				Console.WriteLine("scene " + Application.loadedLevel + ", time scale " + Time.timeScale + ", light " + RenderSettings.ambientLight.r
					+ (Screen.fullScreen ? ", full screen " : ", window ") + Screen.width + "x" + Screen.height + ", cursor " + (Screen.showCursor ? "shown" : "hidden"));
				foreach (var d in GUI.drawn) Console.WriteLine("  " + d);
				break;
			// Both act in the next frame only, since Frame clears them after its OnGUI pass; the
			// slide index counts sliders in draw order from 0.
			case "click": GUI.Click(rest); break;
			case "slide": GUI.Slide(int.Parse(w[1]), float.Parse(w[2])); break;
			case "key": Input.Press(Enum.Parse<KeyCode>(w[1])); break;
			case "axis": Input.SetAxis(w[1], float.Parse(w[2])); break;
			// Queued, then delivered to both objects in the next frame, before Update.
			case "touch": Engine.Contact("OnTriggerEnter2D", w[1], w[2]); break;
			case "leave": Engine.Contact("OnTriggerExit2D", w[1], w[2]); break;
			case "hit": Engine.Contact("OnCollisionEnter2D", w[1], w[2]); break;
			case "show":
				// Lists only fields the component's own class declares, so inherited ones such as
				// name are left out; Find gives null for a name no live object has.
				foreach (var c in GameObject.Find(rest).GetComponents<Component>())
					Console.WriteLine(rest + " " + c.GetType().Name + ": " + string.Join(", ", c.GetType()
						.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Select(f => f.Name + " " + Text(f.GetValue(c)))));
				break;
			default: Console.WriteLine("commands: frames N, click TEXT, slide I VALUE, key NAME, axis NAME VALUE, touch A B, leave A B, hit A B, show NAME"); break;
		}
	}

	/// <summary>
	/// Engine objects print as their name and collections as bracketed items, so an Animator's bool
	/// table reads "[Death, True]"; strings are kept out of the collection case.
	/// </summary>
	static string Text(object v) {
		if (v is UnityEngine.Object) return ((UnityEngine.Object)v).name;
		if (v is System.Collections.IEnumerable && !(v is string)) return "[" + string.Join(" ", ((System.Collections.IEnumerable)v).Cast<object>()) + "]";
		return v == null ? "none" : v.ToString();
	}

	// The two animations the scripts wait for: the logo fades to black, the hero's death shrinks it.
	static void Animate() {
		var logo = GameObject.Find("Logo");
		if (logo != null) {
			var sprite = logo.GetComponent<SpriteRenderer>();
			// Takes 0.05 off red each frame, floored at 0, and copies it to all three channels:
			// from white, 20 frames reach black.
			float v = Math.Max(0f, sprite.color.r - 0.05f);
			sprite.color = new Color(v, v, v);
		}
		var hero = GameObject.Find("Hero");
		if (hero != null && hero.GetComponent<Animator>().GetBool("Death")) hero.transform.localScale = new Vector3(0.5f, 0.5f, 1.01f);
	}

	static Texture Tex(string name) { return new Texture { name = name }; }

	/// <summary>
	/// A Collider2D is what lets Engine.Contact deliver contacts to the object.
	/// </summary>
	static GameObject Make(string name, bool collider = false, bool sound = false) {
		var g = new GameObject(name);
		if (collider) g.AddComponent<Collider2D>();
		if (sound) g.AddComponent<AudioSource>();
		return g;
	}

	// 0 logo and first-run brightness page, 1 main menu, 2 and 3 the levels.
	static void Build(int n) {
		// The line the tests search for.
		Console.WriteLine("scene " + n + " loaded");
		var bright = Make("Bright_cont").AddComponent<Bright_sc>();
		bright.Myskin = skin;
		// Scenes 0 and 1 put the brightness slider on page 2, which in scene 0 also holds Question
		// and Next, and in scene 1 the options controls.
		if (n < 2) {
			Make("Menu_lvl").AddComponent<Menu_lvl>();
			bright.slider_activ = true;
			bright.Button_menu_lvl = 2;
		}
		if (n == 0) {
			var logo = Make("Logo");
			logo.AddComponent<SpriteRenderer>();
			logo.AddComponent<Logo_changer>();
			var menuMusic = Make("Music_cent", false, true);
			menuMusic.AddComponent<music_magic>().music_cent = menuMusic;
			var gameMusic = Make("Music_gameplay", false, true);
			gameMusic.AddComponent<Music_game_sc>().music_cent = gameMusic;
			Make("Question").AddComponent<Menu_lvl_label2>().Button_menu_lvl = 2;
			MenuButton("Next", "Next", 2);
			Make("Skipper").AddComponent<skipper_sc>();
		} else if (n == 1) {
			MenuButton("Start", "Start", 1);
			MenuButton("open_tabel", "Levels", 1);
			MenuButton("Options", "Options", 1);
			MenuButton("Quit", "Quit", 1);
			foreach (var text in new[] { "Brightness", "Volume" }) {
				var label = Make(text + " label").AddComponent<Menu_lvl_label>();
				label.Text = text;
				label.Button_menu_lvl = 2;
			}
			Make("Volume").AddComponent<Music_sc>().Button_menu_lvl = 2;
			MenuButton("FullScreen", "Full screen", 2);
			MenuButton("Reset", "Reset", 2);
			MenuButton("Back", "Back", 2);
			// Page 3 gets its own Back; both objects are named Back, so Find reaches the page 2
			// one, built first.
			MenuButton("Back", "Back", 3);
			Make("Title").AddComponent<lvl_table>().Table_text = "Choose a level";
			var table = Make("Table", false, true).AddComponent<menu_table_sc>();
			table.max_icon_w = 2;
			table.max_icon_h = 1;
			table.myskin = skin;
			table.myskin_dis = new GUISkin { name = "locked" };
			table.star_no = stars[0];
			table.star_one = stars[1];
			table.star_two = stars[2];
			table.star_three = stars[3];
			table.Click_audio = click;
		} else {
			Level(n);
		}
	}

	static void MenuButton(string fun, string text, int page) {
		var b = Make(text, false, true).AddComponent<Menu_sc>();
		b.Fun = fun;
		b.Text = text;
		b.Button_menu_lvl = page;
		b.Myskin = skin;
		b.Click_audio = click;
	}

	static void Level(int n) {
		var hero = Make("Hero", true);
		hero.AddComponent<Rigidbody2D>();
		hero.AddComponent<Animator>();
		var glow = Make("Hero_light");
		glow.AddComponent<Light>();
		// The light sits on a child, so from the hero only GetComponentInChildren finds it,
		// looking through live objects parented to the hero's transform.
		glow.transform.parent = hero.transform;
		var h = hero.AddComponent<Hero_script>();
		h.light = hero;
		h.Must_die = Make("Must_die");
		Make("Spike", true).AddComponent<Spike>();
		var enemy = Make("Enemy", true);
		enemy.AddComponent<Rigidbody2D>();
		enemy.AddComponent<Enemy_walk>().walk_speed = 1f;
		Make("wall", true);
		var block = Make("Block", true);
		block.AddComponent<Rigidbody2D>();
		block.AddComponent<block_sc>();
		var door = Make("Door");
		door.AddComponent<Animator>();
		var button = Make("Button", true, true);
		button.AddComponent<Animator>();
		var b = button.AddComponent<Button>();
		b.door = door;
		b.Button_audio = new AudioClip { name = "press" };

		var portal = Make("Portal", true, true).AddComponent<Next_Level>();
		// Scene 2 leads to scene 3, and scene 3 back to the menu; lvl is the scene minus one, 1 or
		// 2.
		portal.Not_Last_lvl = n < 3;
		portal.Load_level = n < 3 ? n + 1 : 1;
		portal.lvl = n - 1;
		portal.time_glob = 60f;
		portal.time_three = 45f;
		portal.time_two = 30f;
		portal.time_one = 15f;
		portal.myGUI = skin;
		portal.texture = Tex("win window");
		portal.text_compl = "Level complete";
		portal.text_button = "Restart level";
		portal.text_button2 = "Next level";
		portal.win_no = stars[0];
		portal.win_one = stars[1];
		portal.win_two = stars[2];
		portal.win_three = stars[3];
		portal.Click_audio = click;

		var pause = Make("Pauser", false, true).AddComponent<Pauser_menu>();
		pause.Pause_text = Tex("pause");
		pause.text_0 = "Paused";
		pause.text_1 = "Main menu";
		pause.text_2 = "Resume";
		pause.text_4 = "Restart";
		pause.Myskin = skin;
		pause.Click_audio = click;

		var help = Make("Helper", false, true).AddComponent<Helper_sc>();
		// Scene 2 gets help 1 and scene 3 help 2.
		help.Curent_help_number = n - 1;
		help.Helper_textur = Tex("help " + (n - 1));
		help.text_help = n == 2 ? "Reach the portal before the time runs out" : "Push the block onto the button to open the door";
		help.text_button = "OK";
		help.Myskin = skin;
		help.Click_audio = click;
		Make("Timer").AddComponent<timer_ui>().time_glob = 60f;
	}
}
