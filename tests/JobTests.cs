// Each test starts the game as the README's start command does, at scene 0 with its own prefs file,
// and plays one job with a player's commands.
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Xunit makes a new instance for each test, so each gets its own empty temp prefs file; the
/// assembly attribute runs tests one at a time.
/// </summary>
public class JobTests {
	readonly string prefs = Path.GetTempFileName();

	/// <summary>
	/// Runs the built game as its own process under dotnet, writing the prefs text first when
	/// given; with none, whatever an earlier Play in the same test saved stays.
	/// </summary>
	string Play(string commands, string saved = null) {
		if (saved != null) File.WriteAllText(prefs, saved);
		var start = new ProcessStartInfo("dotnet", typeof(Program).Assembly.Location) { RedirectStandardInput = true, RedirectStandardOutput = true };
		start.Environment["PREFS_FILE"] = prefs;
		var game = Process.Start(start);
		game.StandardInput.Write(commands);
		// Closing input makes the game's ReadLine return null, which ends it when the commands do
		// not quit.
		game.StandardInput.Close();
		string output = game.StandardOutput.ReadToEnd();
		game.WaitForExit();
		return output;
	}

	// From the menu into level 1, its help already seen; the output after the level loads.
	string Level(string commands, string saved = "bright_was=1\nHelp_vied=1") {
		// Thirty frames carry a run with bright_was saved past the logo to the menu; after Start,
		// two frames load scene 2 and run its first frame.
		string output = Play("frames 30\nclick Start\nframes 2\n" + commands, saved);
		// 14 is the length of "scene 2 loaded", so the result starts just after it.
		return output.Substring(output.IndexOf("scene 2 loaded") + 14);
	}

	/// <summary>
	/// Gives the value from the first "key=" line, or null; the "=" keeps key 1 from matching a
	/// line such as "10=".
	/// </summary>
	string Pref(string key) {
		return File.ReadAllLines(prefs).Where(l => l.StartsWith(key + "=")).Select(l => l.Substring(key.Length + 1)).FirstOrDefault();
	}

	/// <summary>
	/// Each part is searched from the end of the one before, so parts must appear in order without
	/// overlap, and listing the same text twice asks for two occurrences.
	/// </summary>
	static void InOrder(string output, params string[] parts) {
		int at = 0;
		foreach (var part in parts) {
			at = output.IndexOf(part, at);
			Assert.True(at >= 0, "missing or out of order: " + part + "\n" + output);
			at += part.Length;
		}
	}

	/// <summary>
	/// Takes the number after the field, a space and an optional "(": for "velocity (-1, 0)" it
	/// gives -1, the vector's x; match picks the occurrence, 0 for the first.
	/// </summary>
	static float Number(string output, string field, int match) {
		return float.Parse(Regex.Matches(output, field + @" \(?([-\d.E]+)")[match].Groups[1].Value);
	}

	[Fact]
	public void Logo_opens_the_brightness_page_on_a_first_run_and_the_menu_after() {
		// With no saved prefs, 30 frames stay on scene 0 with the slider and Next; with bright_was
		// saved, the same 30 frames reach scene 1.
		var output = Play("frames 30\n");
		InOrder(output, "scene 0, ", "slider 0", "button Next");
		Assert.DoesNotContain("scene 1", output);
		Assert.Contains("scene 1 loaded", Play("frames 30\n", "bright_was=1"));
	}

	[Fact]
	public void Brightness_page_Next_saves_the_brightness_and_opens_the_menu() {
		// Sliding to 9 shows 1.5, as the stub clamps a slide to the slider's max.
		var output = Play("frames 30\nslide 0 9\nframes\nclick Next\nframes\n");
		InOrder(output, "slider 1.5", "label  You should see", "button Next", "scene 1 loaded");
		Assert.Equal(new[] { "Bright=1.5", "bright_was=1", "Max_Level=1" }, File.ReadAllLines(prefs));
	}

	[Fact]
	public void Saved_brightness_lights_every_scene_and_the_slider_changes_it_at_once() {
		Assert.Contains("scene 0, time scale 1, light 0,", Play("frames 30\n"));
		var output = Play("frames 30\nclick Options\nframes\nslide 0 0.3\nframes\nclick Back\nframes\nclick Start\nframes 2\n", "bright_was=1\nBright=0.7");
		// Scene 2 reports time scale 0 because its help is up, Help_vied not being saved.
		InOrder(output, "scene 1, time scale 1, light 0.7,", "scene 1, time scale 1, light 0.3,", "scene 2, time scale 0, light 0.3,");
	}

	[Fact]
	public void Menu_pages_show_their_own_controls() {
		// Each piece starts at a status line; the last four are the menu, options, menu again and
		// level table, one for each frames command.
		var screens = Play("frames 30\nclick Options\nframes 2\nclick Back\nframes 2\nclick Levels\nframes 2\n", "bright_was=1").Split("\nscene ");
		foreach (var page in new[] { screens[^4], screens[^2] }) {
			InOrder(page, "button Start", "button Levels", "button Options", "button Quit");
			Assert.DoesNotContain("Back", page);
		}
		InOrder(screens[^3], "slider", "label Brightness", "label Volume", "slider", "button Full screen", "button Reset", "button Back");
		Assert.DoesNotContain("Start", screens[^3]);
		InOrder(screens[^1], "button Back", "button Choose a level", "button 1");
		Assert.DoesNotContain("Options", screens[^1]);
	}

	[Fact]
	public void Back_saves_brightness_and_volume() {
		// Slider 0 is brightness and slider 1 volume, by draw order on the options page.
		Play("frames 30\nclick Options\nframes\nslide 0 1.1\nslide 1 0.8\nframes\nclick Back\nframes\n", "bright_was=1");
		Assert.Equal("1.1", Pref("Bright"));
		Assert.Equal("0.8", Pref("Volume"));
	}

	[Fact]
	public void Reset_clears_progress_and_keeps_the_settings() {
		Play("frames 30\nclick Options\nframes\nclick Reset\nframes\n", "bright_was=1\nBright=0.4\nMax_Level=3\n1=3\nHelp_vied=2");
		Assert.Equal(new[] { "Max_Level=2", "bright_was=1", "Bright=0.4", "Volume=0.5" }, File.ReadAllLines(prefs));
	}

	[Fact]
	public void Full_screen_switches_on_and_off_at_the_desktop_resolution() {
		var output = Play("frames 30\nclick Options\nframes\nclick Full screen\nframes\nclick Full screen\nframes\n", "bright_was=1");
		// 800x600 is the stub's starting window and 1920x1080 its desktop resolution.
		InOrder(output, "window 800x600", "full screen 1920x1080", "window 1920x1080");
	}

	[Fact]
	public void Quit_ends_the_game() {
		// The last frames command never runs, as the loop stops once quit is set, so "quit" is the
		// last line.
		Assert.EndsWith("\nquit\n", Play("frames 30\nclick Quit\nframes\nframes\n", "bright_was=1"));
	}

	[Fact]
	public void Volume_is_saved_and_the_music_fades_between_menu_and_play() {
		Play("frames 30\nclick Options\nframes\nslide 1 0.8\nframes\nclick Back\nframes\n", "bright_was=1");
		// This Play passes no prefs, so it starts from the file the first Play saved, with Volume
		// 0.8; 200 frames leave the fades time to finish.
		InOrder(Play("frames 200\nshow Music_cent\nshow Music_gameplay\nclick Start\nframes 200\nshow Music_cent\nshow Music_gameplay\n"),
			"Music_cent AudioSource: volume 0.8,", "Music_gameplay AudioSource: volume 0,",
			"Music_cent AudioSource: volume 0,", "Music_gameplay AudioSource: volume 0.8,");
	}

	[Fact]
	public void A_saved_volume_of_0_is_ignored() {
		Assert.Contains("Max_music 0.5", Play("frames 30\nshow Music_cent\n", "bright_was=1\nVolume=0"));
	}

	[Fact]
	public void Start_begins_a_new_game_in_level_1_with_the_gameplay_music() {
		var output = Play("frames 30\nclick Start\nframes\nshow Music_gameplay\n", "bright_was=1\nMax_Level=3");
		InOrder(output, "scene 2 loaded", "Music_game_sc: music_cent Music_gameplay, In_Menu False");
		Assert.Equal("2", Pref("Max_Level"));
	}

	[Fact]
	public void Level_table_shows_stars_and_loads_an_unlocked_level() {
		var output = Play("frames 30\nclick Levels\nframes 2\nclick 2\nframes\n", "bright_was=1\nMax_Level=3\n1=2");
		// Each button is followed by its star texture on the next line; "1=2" means two stars for
		// level 1.
		InOrder(output, "button 1 [skin]\n  texture 2 stars", "button 2 [skin]\n  texture no stars", "scene 3 loaded");
	}

	[Fact]
	public void Level_table_unlocks_only_below_Max_Level() {
		var output = Play("frames 30\nclick Levels\nframes 2\nclick 2\nframes 2\nclick 1\nframes\n", "bright_was=1");
		// Without a saved Max_Level, button 2 draws with the locked skin and clicking it loads
		// nothing.
		InOrder(output, "button 1 [skin]", "button 2 [locked]", "scene 2 loaded");
		Assert.DoesNotContain("scene 3", output);
	}

	[Fact]
	public void Hero_moves_with_the_axes_and_slows_by_its_drag() {
		var output = Level("axis Horizontal 1\nframes 60\nshow Hero\naxis Horizontal 0\nframes 60\nshow Hero\n");
		Assert.True(Number(output, "position", 0) > 0);
		Assert.True(Number(output, "velocity", 1) < Number(output, "velocity", 0));
	}

	[Fact]
	public void Spike_kills_the_hero_and_the_level_restarts() {
		var output = Level("touch Hero Spike\nframes\nshow Hero_light\nshow Hero\nframes\n");
		InOrder(output, "intensity 0.9", "[Death, True]", "alive False", "scene 2 loaded");
	}

	[Fact]
	public void Enemy_turns_back_on_a_wall_only() {
		var output = Level("frames 30\nhit Enemy wall\nframes 120\nshow Enemy\nhit Enemy Hero\nframes\nshow Enemy\n");
		// Both shows must hold walk_dir 180, so the hit on the hero left the direction as the wall
		// set it.
		InOrder(output, "walk_dir 180", "walk_dir 180");
		Assert.True(Number(output, "velocity", 0) < 0);
	}

	[Fact]
	public void Pressure_button_opens_the_door_with_one_sound_a_press() {
		var output = Level("touch Hero Button\nframes\ntouch Block Button\nframes\nleave Hero Button\nframes\nshow Door\nleave Block Button\nframes\nshow Door\ntouch Hero Button\nframes\nshow Button\n");
		// The door stays open when the hero leaves while the block stays, and shuts once both have
		// left; there are only two press sounds, the first touch and the hero's return.
		InOrder(output, "[Open, True]", "[Open, False]", "played [press press]");
	}

	[Fact]
	public void Portal_ends_the_level_with_stars_and_the_win_window() {
		var output = Level("frames 60\ntouch Hero Portal\nframes\nclick Restart level\nframes 2\ntouch Hero Portal\nframes\nclick Next level\nframes\n");
		// 60 frames are one second at 1/60 s, leaving 59, inside the 45 to 60 band for three
		// stars.
		InOrder(output, "box Time: 59   Awesome: 45 - 60  Good: 30 - 45  Normal: 15 - 30", "texture win window", "label Level complete",
			"texture 3 stars", "button Restart level", "button Next level", "scene 2 loaded", "button Next level", "scene 3 loaded");
		Assert.Equal("3", Pref("1"));
		Assert.Equal("3", Pref("Max_Level"));
		Play("frames 30\nclick Levels\nframes\nclick 1\nframes 2\ntouch Hero Portal\nframes\n", "bright_was=1\nHelp_vied=1\nMax_Level=4");
		Assert.Equal("4", Pref("Max_Level"));
	}

	[Fact]
	public void Stars_follow_the_time_left_and_the_last_level_unlocks_itself() {
		string again = "touch Hero Portal\nframes\nclick Restart level\nframes 2\n";
		// 1200 frames are 20 s, leaving about 40 for two stars; 2400 leave about 20 for one; 3000
		// leave about 10 for none; level 2, its help closed by Return, is won at once for three.
		var output = Level("frames 1200\n" + again + "frames 2400\n" + again + "frames 3000\ntouch Hero Portal\nframes\nclick Next level\nframes 2\nkey Return\nframes\ntouch Hero Portal\nframes\n");
		Assert.Equal(new[] { "2 stars", "1 star", "no stars", "3 stars" }, Regex.Matches(output, @"texture (\w+ stars?)").Select(m => m.Groups[1].Value));
		Assert.Equal("3", Pref("2"));
		Assert.Equal("3", Pref("Max_Level"));
	}

	[Fact]
	public void Pause_stops_time_and_its_menu_resumes_restarts_or_leaves() {
		var output = Level("key Escape\nframes\nshow Hero\nkey P\nframes\nkey P\nframes\nclick Resume\nframes\nkey Escape\nframes\nclick Restart\nframes 2\nkey Escape\nframes\nclick Main menu\nframes\nshow Music_cent\n");
		InOrder(output, "time scale 0", "button Resume", "hero_paused True", "time scale 1", "button Resume", "sound click from Pauser", "time scale 1",
			"button Restart", "scene 2 loaded", "button Main menu", "scene 1 loaded", "In_Menu True");
	}

	[Fact]
	public void No_pause_while_the_win_window_is_up() {
		var output = Level("touch Hero Portal\nframes\nkey Escape\nframes\n");
		Assert.DoesNotContain("button Resume", output);
		Assert.Contains("button Next level", output.Split("\nscene ").Last());
	}

	[Fact]
	public void Help_freezes_time_until_its_button_closes_it() {
		var output = Play("frames 30\nclick Start\nframes 2\nclick OK\nframes\nframes\n", "bright_was=1");
		InOrder(output, "scene 2, time scale 0", "texture help 1", "button OK", "sound click from Helper", "scene 2, time scale 1");
		Assert.Equal("1", Pref("Help_vied"));
	}

	[Fact]
	public void Help_shows_only_above_the_saved_number_and_Return_closes_it() {
		// Level saves Help_vied=1, so level 1's help stays hidden, while level 2's help, number 2,
		// still shows.
		Assert.DoesNotContain("texture help", Level("frames\n"));
		var output = Play("frames 30\nclick Levels\nframes\nclick 2\nframes 2\nkey Return\nframes\n", "bright_was=1\nMax_Level=3\nHelp_vied=1");
		InOrder(output, "texture help 2", "sound click from Helper");
		Assert.Equal("2", Pref("Help_vied"));
	}
}
