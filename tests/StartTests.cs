/*
 * Drives the game from boot through the menu, play, aiming, collecting and game over by feeding
 * text commands to Program.Run, then checks the returned status text, the printed log, scene
 * objects and saved prefs. Each test gets a fresh boot from Scene, so "wait 5" first carries it
 * past the splash to the start canvas before any press. Status text starts with the active canvas
 * name, which is why most checks use StartsWith.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 1 to 6 of shared/jobs.md.
public class StartTests : Scene {
	[Fact]
	public void Intro_fades_the_splash_in_then_loads_the_main_game () {
		var splash = Named("splash").GetComponent<Image>();
		// Times add up: at 3.4 s the splash alpha is still 0, at 4.4 s it is at least half, and at
		// 5.0 s the start canvas is up.
		Assert.StartsWith("intro: splash", Run("wait 3.4"));
		Assert.Equal(0, splash.color.a);
		Assert.StartsWith("intro: splash", Run("wait 1"));
		Assert.InRange(splash.color.a, 0.5f, 1);
		Assert.StartsWith("start:", Run("wait 0.6"));
	}

	[Fact]
	public void Main_menu_shows_the_start_canvas_creates_the_bests_and_asks_for_ads () {
		// The status has one line per part: first the canvas with its buttons in brackets, then
		// the popups, empty here.
		var lines = Run("wait 5").Split('\n');
		Assert.Equal("start: [start0] | [start1] | [highscores] | [options]", lines[0]);
		Assert.Equal("popups: ", lines[1]);
		Assert.True(PlayerPrefs.HasKey("HighScore0") && PlayerPrefs.HasKey("HighScore1"));
		Assert.Equal(0, PlayerPrefs.GetInt("HighScore0") + PlayerPrefs.GetInt("HighScore1"));
		Assert.True(Controller.musicObj.GetComponent<AudioSource>().isPlaying);
		// Each check runs before that pass's restart, so loads 1 to 4 show one interstitial
		// request and the fifth load adds the second.
		for (int load = 2; load <= 5; load++) {
			Assert.Equal(1, Said.Split('\n').Count(l => l == "interstitial asked for at MainGame"));
			Run("press options", "press restart");
		}
		Assert.Equal(2, Said.Split('\n').Count(l => l == "interstitial asked for at MainGame"));

		// The music setting chosen in options must hold across the restart.
		Run("press options", "press music", "press restart");
		Assert.False(Controller.musicObj.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void Play_spawns_balls_on_the_circle_that_fly_to_the_centre () {
		Run("wait 5");
		Assert.StartsWith("ui0: BP: 0 | Time: 0", Run("press start0"));
		Assert.StartsWith("ui0: BP: 0 | Time: 3", Run("wait 3"));
		// The expected spawn interval is 2 scaled by 0.99, compared to four decimals.
		Assert.Equal(2 * 0.99f, Controller.spawnTime, 4);
		var ball = Assert.Single(ControllerScript.enemies);
		var p = ball.transform.position;
		var v = ball.GetComponent<Rigidbody2D>().velocity;
		// The ball flies at speed 2 straight at the origin; scaling its direction to radius 5 must
		// give a whole-number x, as a spawn at (3, 4) gives 3.
		Assert.Equal(2, Mathf.Sqrt(v.x * v.x + v.y * v.y), 3);
		Assert.Equal(-p.x / p.magnitude, v.x / 2, 3);
		Assert.Equal(-p.y / p.magnitude, v.y / 2, 3);
		float spawnX = 5 * p.x / p.magnitude;
		Assert.Equal(Math.Round(spawnX), spawnX, 2);

		Assert.StartsWith("ui1: BP: 0 | Time: 0", Run("press options", "press restart", "press start1"));
		Assert.Equal(1, ControllerScript.gamemode);
	}

	[Fact]
	public void Aim_turns_the_barrel_toward_the_touch_until_released_and_not_while_paused () {
		Run("wait 5", "press start0");
		Assert.Contains("barrel 270", Run("touch 1000 500"));
		Assert.Contains("barrel 90", Run("touch 0 500"));
		// After release, moving the mouse must not turn the barrel, nor may a touch while options
		// pauses play.
		Run("release");
		Input.mousePosition = new Vector3(500, 0, 0);
		Assert.Contains("barrel 90", Run("wait 0"));
		Run("press options");
		Assert.Contains("barrel 90", Run("touch 1000 500"));
	}

	[Fact]
	public void Collect_gives_a_point_a_pickup_sound_and_a_growing_fading_effect () {
		Run("wait 5", "press start0");
		Ball(-2, 0);
		Assert.StartsWith("ui0: BP: 1", Run("wait 0.7"));
		Assert.Contains("play center", Said);
		Assert.InRange(Named("center").GetComponent<AudioSource>().pitch, 2, 3);
		var effect = Named("collect(Clone)");
		Assert.True(effect.transform.localScale.x > 1 && effect.GetComponent<SpriteRenderer>().color.a < 1);
		Run("wait 0.5");
		Assert.False(effect);

		// In normal mode a benchmark vibrates instead; in survival it does not.
		Clear();
		// A bp of 9 becomes 10 on collect, which in normal mode vibrates instead of playing the
		// centre sound.
		ControllerScript.bp = 9;
		Ball(2, 0);
		Run("wait 0.7");
		Assert.Equal(10, ControllerScript.bp);
		Assert.Contains("play vibrate", Said);
		Assert.DoesNotContain("play center", Said);
		Run("press options", "press restart", "press start1");
		Clear();
		ControllerScript.bp = 24;
		Ball(2, 0);
		Run("wait 0.7");
		Assert.Contains("play center", Said);
		Assert.DoesNotContain("play vibrate", Said);
	}

	[Fact]
	public void Game_over_explodes_stops_spawning_and_saves_a_better_time () {
		Run("wait 5", "press start0");
		Ball(0, 4);
		// The saved best is 0, so a time of 1 earns NEW HIGHSCORE.
		Assert.StartsWith("gameover: Time: 1 | 1 | 0 | NEW HIGHSCORE | [restart] | [options]", Run("wait 1.5"));
		Assert.Contains("play player", Said);
		Assert.Contains(Engine.scene, o => o.name == "explosion(Clone)");
		Assert.False(ControllerScript.gamePlay);
		float size = Named("newhs").transform.localScale.x;
		// The NEW HIGHSCORE label keeps changing size after game over.
		Run("wait 0.1");
		Assert.NotEqual(size, Named("newhs").transform.localScale.x);
		Run("wait 0.5");
		Assert.DoesNotContain(Engine.scene, o => o.name == "explosion(Clone)");

		// A lower time keeps the best of its own mode.
		PlayerPrefs.SetInt("HighScore1", 5);
		Run("press restart", "press start1");
		Ball(0, 4);
		Assert.StartsWith("gameover: Time: 1 | 1 | 5 | [restart] | [options]", Run("wait 1.5"));
	}
}
