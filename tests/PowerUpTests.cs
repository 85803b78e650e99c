/*
 * Buys each main-game upgrade through typed presses and checks its effect in the status or on
 * scene objects: the bubble's size and ball speed, the tracker's laser end point, the spawn
 * interval, the game speed, and the popup and marks that spending shows. The tests earn BP only
 * with "press video", so a press made without enough BP shows the purchase being refused.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 7 to 11 of shared/jobs.md.
public class PowerUpTests : Scene {
	[Fact]
	public void Bubble_grows_halves_the_speed_of_balls_inside_then_shrinks_away () {
		Run("wait 5", "press start0");
		Assert.Contains("bubble 0", Run("press bubble"));
		Assert.DoesNotContain("play buy", Said);
		var status = Run("press video", "press bubble");
		// One video gives 50 and the bubble costs 50, which leaves 0 and a -50 popup.
		Assert.StartsWith("ui0: BP: 0", status);
		Assert.Contains("popups: -50", status);
		Assert.Contains("play buy", Said);
		Run("wait 1");
		Assert.True(Named("bubble").transform.localScale.x >= 3);
		// BP stays at 50 because a second bubble is not bought while the first is up.
		Assert.StartsWith("ui0: BP: 50", Run("press video", "press bubble"));

		var body = Ball(-4, 0).GetComponent<Rigidbody2D>();
		Run("wait 0.3");
		Assert.Equal(1, body.velocity.x, 3);
		Run("wait 1");
		Assert.Equal(2, body.velocity.x, 3);
		// The comma after 0 keeps a scale such as 0.5 from matching.
		Assert.Contains("bubble 0,", Run("wait 0.5"));

		// Bought again while the last bubble is still shrinking, the new one grows all the same.
		Run("press options", "press restart", "press start0", "press video", "press bubble", "wait 2.1", "press video");
		Assert.StartsWith("ui0: BP: 0", Run("press bubble", "wait 0.7"));
		Assert.True(Named("bubble").transform.localScale.x >= 3);
	}

	[Fact]
	public void Tracker_lasers_the_nearest_ball_for_its_time_even_with_sound_off () {
		Run("wait 5", "press start0", "press tracker");
		Assert.False(ControllerScript.tracker);
		var status = Run("press video", "press tracker");
		Assert.StartsWith("ui0: BP: 25", status);
		Assert.Contains("popups: -25", status);
		Assert.Contains("play buy", Said);
		var near = Ball(-3, 0);
		Ball(0, -4.5f);
		Run("wait 0.5");
		// The ball at (-3, 0) is nearer the player at the origin than the one at (0, -4.5), 3
		// units against 4.5.
		Assert.Equal(near.transform.position, Named("tracker").GetComponent<LineRenderer>().GetPosition(1));
		// 25 + 50 = 75 is left unspent, because the tracker is not bought again while it runs.
		Assert.StartsWith("ui0: BP: 75", Run("press video", "press tracker"));
		Assert.Contains("laser 0,0", Run("wait 2.6"));

		Run("press options", "press sound", "press resume");
		Clear();
		status = Run("press tracker");
		Assert.DoesNotContain("play buy", Said);
		Assert.Contains("popups: -25", status);
	}

	[Fact]
	public void Slow_spawn_lengthens_the_interval_by_a_shrinking_factor () {
		Run("wait 5", "press start0", "press video", "press video", "press slowspawn");
		Assert.Equal(4, Controller.spawnTime, 4);
		Assert.StartsWith("ui0: BP: 0", Run("press video", "press slowspawn"));
		// Going from 4 to 7.2 is a factor of 1.8, and the next factor, 1.62, is 1.8 × 0.9.
		Assert.Equal(7.2f, Controller.spawnTime, 4);
		Assert.Equal(1.62f, Controller.slowSpawnFactor, 4);
		Assert.StartsWith("ui0: BP: 50", Run("press video", "press slowspawn"));
		// With 50 BP against a cost of 75 the press buys nothing, so the interval stays the same.
		Assert.Equal(7.2f, Controller.spawnTime, 4);
	}

	[Fact]
	public void Slow_time_runs_the_game_at_half_speed_for_its_time () {
		Run("wait 5", "press start0", "press video");
		Assert.Contains("speed 1", Run("press slowtime"));
		Assert.Contains("speed 0.5", Run("press video", "press slowtime"));
		// The 100 BP stays unspent while slow time runs.
		Assert.StartsWith("ui0: BP: 100", Run("press video", "press video", "press slowtime"));
		Assert.Contains("speed 0.5", Run("wait 3.8"));
		Assert.Contains("speed 1", Run("wait 0.4"));
	}

	[Fact]
	public void Spending_shows_a_fading_popup_available_upgrades_and_pulsing_marks () {
		Run("wait 5", "press start0");
		var status = Run("press video");
		// With 50 BP, bubble (50) and tracker (25) are affordable, while slowspawn (75) and
		// slowtime (100) are not.
		Assert.Contains("[bubble:available] | [tracker:available] | [slowspawn:normal] | [slowtime:normal]", status);
		var button = Engine.scene.First(o => o.name == "bubble" && o.GetComponent<Button>() != null).GetComponent<Button>();
		Assert.Equal(1, button.colors.normalColor.r);
		status = Run("press bubble");
		Assert.Contains("[bubble:normal]", status);
		Assert.Equal(0.5f, button.colors.normalColor.r);
		Assert.Contains("bubble-on", status);
		Assert.DoesNotContain("tracker-on", status);
		var popup = Named("popup(Clone)");
		float top = popup.GetComponent<RectTransform>().anchorMax.y, size = Named("bubble-on").transform.localScale.x;
		Run("wait 1");
		Assert.True(popup.GetComponent<RectTransform>().anchorMax.y < top && popup.GetComponent<Text>().color.a < 1);
		Assert.NotEqual(size, Named("bubble-on").transform.localScale.x);
		status = Run("wait 2.2");
		// The popups canvas has nothing left to list, and the world line follows on the next line.
		Assert.Contains("popups: \n", status);
		Assert.DoesNotContain("bubble-on", status);
	}
}
