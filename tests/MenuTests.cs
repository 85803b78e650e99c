/*
 * Runs the menus through the same typed commands as Program.Run and checks the status lines they
 * print, whose leading canvas name, such as "options:", tells which canvas is shown. The tests
 * cover options pausing and resuming, the sound and music toggles, high scores kept in PlayerPrefs
 * across a second Boot, restart and quit, and the video reward. Every test begins with "wait 5"
 * before its first press.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 12 to 16 of shared/jobs.md.
public class MenuTests : Scene {
	[Fact]
	public void Options_pause_the_game_and_return_to_the_canvas_you_came_from () {
		Run("wait 5");
		var status = Run("back");
		Assert.StartsWith("options: [sound:on] | [music:on] | [resume] | [restart] | [quit]", status);
		// The world line's speed is Time.timeScale, so the options canvas has set game time to 0.
		Assert.Contains("speed 0", status);
		Assert.StartsWith("start:", Run("press resume"));
		status = Run("press start0", "press options");
		Assert.StartsWith("options:", status);
		Assert.Contains("speed 0", status);
		status = Run("back");
		Assert.StartsWith("ui0:", status);
		Assert.Contains("speed 1", status);
		Assert.StartsWith("ui0:", Run("press options", "press resume"));

		Ball(0, 4);
		Run("wait 1.5", "press options");
		Assert.StartsWith("gameover:", Run("press resume"));
	}

	[Fact]
	public void Sound_off_silences_every_effect_and_music_plays_only_with_both_on () {
		Run("wait 5", "press options");
		var music = Controller.musicObj.GetComponent<AudioSource>();
		Clear();
		Assert.StartsWith("options: [sound:off] | [music:on]", Run("press sound"));
		Assert.False(music.isPlaying);
		Run("press music", "press music", "press resume", "press start0");
		Assert.False(music.isPlaying);
		Ball(-2, 0);
		Run("wait 1");
		Ball(0, 4);
		Run("wait 1.5");
		// With sound off, the test expects a play line only from the click on the sound button
		// itself and none from the presses after it.
		Assert.Equal(new[] { "play sound", "pause music", "pause music" }, Said.Split('\n').Where(l => l.StartsWith("play") || l.StartsWith("pause")));

		Assert.StartsWith("options: [sound:on] | [music:on]", Run("press options", "press sound"));
		Assert.True(music.isPlaying);
		Assert.StartsWith("options: [sound:on] | [music:off]", Run("press music"));
		Run("press sound", "press sound");
		Assert.False(music.isPlaying);
	}

	[Fact]
	public void High_scores_show_both_bests_and_the_best_mode_and_outlive_the_program () {
		Run("wait 5", "press start0");
		Ball(0, 4);
		Run("wait 1.5");
		// The setter drops the cached prefs, so the next read loads the file as a new run would.
		PlayerPrefs.path = PlayerPrefs.path;
		Program.Boot();
		Run("wait 5");
		Assert.StartsWith("highscore: 1 | 0 | Your best game mode is NORMAL | [back] | [clear]", Run("press highscores"));
		PlayerPrefs.SetInt("HighScore1", 12);
		Assert.StartsWith("highscore: 1 | 12 | Your best game mode is SURVIVAL", Run("wait 0"));
		Assert.StartsWith("highscore: 0 | 0 | Your best game mode is N/A", Run("press clear"));
		Assert.StartsWith("start:", Run("press back"));
		Assert.StartsWith("start:", Run("press highscores", "back"));
	}

	[Fact]
	public void Restart_resets_the_game_to_a_fresh_main_menu_and_quit_ends_the_program () {
		Run("wait 5", "press start0", "press video", "press tracker");
		Ball(0, 4);
		Run("wait 1.5");
		var old = Controller;
		Assert.StartsWith("start:", Run("press restart"));
		// Restart destroyed the old controller, and a destroyed object converts to false.
		Assert.False(old);
		Assert.False(ControllerScript.tracker || NewHSScript.vis || ControllerScript.gamePlay);
		Assert.StartsWith("ui0: BP: 0 | Time: 0", Run("press start0"));

		System.Console.SetIn(new StringReader("wait 5\npress options\npress quit\nwait 1\n"));
		Clear();
		Program.Main();
		// One options line comes from press options and one from press quit, whose frame still
		// prints a status; the wait after quit is never read.
		Assert.Equal(2, Said.Split('\n').Count(l => l.StartsWith("options:")));
	}

	[Fact]
	public void Video_reward_gives_fifty_points () {
		Run("wait 5", "press start0");
		Assert.StartsWith("ui0: BP: 50", Run("press video"));
	}
}
