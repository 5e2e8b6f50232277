/*
 * Drives levels 1 and 2 by replaying text commands such as wait, press, point, mouse and click
 * through Game.Play and Game.Then. It then checks object positions, script fields and the printed
 * log, where each line is prefixed with the game time. Every test begins with Game.Play, so
 * statics are reset and no state carries over. Then continues the same game and returns only the
 * new output, so a test can assert on what one stretch of commands printed. Positions and
 * directions are compared as Vector3 strings, which rounds both sides to two decimals.
 */
using UnityEngine;
using Xunit;

// The runner (level 1) and the torpedo range (level 2).
public class PrototypeTests
{
    static GameObject Find(string name) => GameObject.Find(name);

    [Fact]
    public void Hero_runs_and_counts_jumps_while_Jump_is_held_and_falls_off_the_ground()
    {
        // After one second of running, the hero is at x 5 with distance 50; both values are
        // asserted together as one tuple.
        Game.Play(1, "wait 1");
        var hero = Find("hero").GetComponent<hero>();
        Assert.Equal(("(5.00, 0.50, 0.00)", 50), (hero.transform.position.ToString(), hero.distance));
        // Holding Jump for half a second leaves the hero at 0.6, 0.1 above its running height of
        // 0.5, and not grounded; releasing it brings the hero back down within 0.1 s.
        Game.Then("press Jump\nwait 0.5");
        Assert.Equal((0.6f, false), (hero.transform.position.y, hero.grounded));
        Game.Then("release Jump\nwait 0.1");
        Assert.Equal((0.5f, true), (hero.transform.position.y, hero.grounded));
        // Seven more seconds take the hero past the end of the ground, so it ends ungrounded and
        // below y 0.
        Game.Then("wait 7");
        Assert.False(hero.grounded);
        Assert.True(hero.transform.position.y < 0);
    }

    [Fact]
    public void Hero_is_grounded_by_ground_triggers_alone_and_ungrounded_while_in_another()
    {
        Game.Play(1, "wait 0.1");
        var hero = Find("hero").GetComponent<hero>();
        var ground = Find("ground_0").GetComponent<Collider>();
        var other = Find("obstacle_1").GetComponent<Collider>();
        // The trigger callbacks are called directly rather than through physics. Entering and
        // leaving a non-ground collider leaves grounded set, but staying inside one clears it.
        // Staying in or entering ground sets it, and leaving ground clears it.
        hero.OnTriggerEnter(other);
        hero.OnTriggerExit(other);
        Assert.True(hero.grounded);
        hero.OnTriggerStay(other);
        Assert.False(hero.grounded);
        hero.OnTriggerStay(ground);
        Assert.True(hero.grounded);
        hero.OnTriggerExit(ground);
        Assert.False(hero.grounded);
        hero.OnTriggerEnter(ground);
        Assert.True(hero.grounded);
    }

    [Fact]
    public void Camera_looks_at_the_hero_from_local_x_minus_2_at_height_0_84()
    {
        Game.Play(1, "wait 1");
        var camera = Find("camera").transform;
        // Local x is checked to three decimals. The facing check turns both the camera's forward
        // vector and the normalised direction to the hero into strings, so both are rounded the
        // same way.
        Assert.Equal(-2, camera.localPosition.x, 3);
        Assert.Equal(0.84f, camera.position.y, 3);
        var toHero = (Find("hero").transform.position - camera.position).normalized;
        Assert.Equal(toHero.ToString(), (camera.rotation * Vector3.forward).ToString());
    }

    [Fact]
    public void Obstacle_goes_when_the_hero_runs_into_it()
    {
        var output = Game.Play(1, "wait 3");
        // The obstacle must be destroyed at 2.80 s, while obstacle_2 further along must still
        // exist.
        Assert.Contains("2.80 destroyed obstacle_1", output);
        Assert.NotNull(Find("obstacle_2"));
    }

    [Fact]
    public void Torpedo_homes_on_its_target_after_0_25_s_and_explodes_where_it_touches()
    {
        Game.Play(2, "wait 0.24");
        // At 0.24 s, just before homing starts, the torpedo is still at (20, 0, 20).
        Assert.Equal("(20.00, 0.00, 20.00)", Find("test_torpedo").transform.position.ToString());
        var output = Game.Then("wait 1");
        // The explosion is logged before the torpedo is destroyed, both at 1.14 s. FindLast picks
        // the newest explosion, because the enemy torpedo has already made one at 0.38 s.
        Assert.Contains("1.14 created explosion(Clone)\n1.14 destroyed test_torpedo", output);
        Assert.Equal("(28.60, 0.00, 20.00)", Engine.objects.FindLast(g => g.name == "explosion(Clone)").transform.position.ToString());
    }

    [Fact]
    public void Explosion_removes_itself_after_its_self_destruct_time()
    {
        Game.Play(2, "wait 2.1");
        // The explosion made at 1.14 s is still in place at 2.1 s and is destroyed at 2.16 s, 1.02
        // s after its creation.
        Assert.Equal("(28.60, 0.00, 20.00)", Find("explosion(Clone)").transform.position.ToString());
        Assert.Contains("2.16 destroyed explosion(Clone)", Game.Then("wait 0.1"));
    }

    [Fact]
    public void Enemy_torpedo_flies_on_and_ends_on_the_defence_target()
    {
        // By 0.38 s the enemy torpedo touches the defence target and explodes, but it only hides
        // its renderer. It stays alive, turned to face -x, until it is destroyed at 1.38 s.
        Game.Play(2, "wait 0.3");
        var torpedo = Find("torpedo_enemy_homing_to_target");
        Assert.Equal("(-5.00, 0.00, -20.00)", torpedo.transform.position.ToString());
        var output = Game.Then("wait 0.1");
        Assert.Contains("0.38 created explosion(Clone)", output);
        Assert.False(torpedo.renderer.enabled);
        Game.Then("wait 0.64");
        Assert.Equal("(-1.00, 0.00, 0.00)", (torpedo.transform.rotation * Vector3.forward).ToString());
        Assert.Contains("1.38 destroyed torpedo_enemy_homing_to_target", Game.Then("wait 0.4"));
    }

    [Fact]
    public void Enemy_torpedo_passes_other_tags_and_ends_after_its_delay()
    {
        // An empty command list runs no wait, so the tag and the delay are changed before any time
        // passes.
        Game.Play(2, "");
        Find("defence_target").tag = "Untagged";
        var torpedo = Find("torpedo_enemy_homing_to_target");
        torpedo.GetComponent<torpedo_enemy_homing_to_target>().self_destruct_delay = 0.5f;
        // With the target untagged, the torpedo flies past it: its renderer is still on at 1.48 s,
        // and it explodes at 1.50 s.
        Game.Then("wait 1.48");
        Assert.True(torpedo.renderer.enabled);
        Assert.Contains("1.50 created explosion(Clone)", Game.Then("wait 0.1"));
        Assert.False(torpedo.renderer.enabled);
    }

    [Fact]
    public void Missile_flies_toward_its_target_and_a_click_on_an_object_makes_it_the_target()
    {
        Game.Play(2, "wait 0.2");
        var missile = Find("homing_missile").GetComponent<homing_missile>();
        // By 0.2 s the missile has moved to (-27, 0, 0.07). The point command puts the mouse over
        // crate_1, and the click on it prints HIT SOMETHING and makes crate_1 the missile's
        // target.
        Assert.Equal("(-27.00, 0.00, 0.07)", missile.transform.position.ToString());
        var output = Game.Then("point crate_1\nclick");
        Assert.Contains("HIT SOMETHING", output);
        Assert.Equal("crate_1", missile.target.gameObject.name);
    }

    [Fact]
    public void Missile_keeps_its_target_when_a_click_hits_nothing()
    {
        // The screen point (1000, 700) is clicked with nothing under it, so nothing is printed and
        // missile_target stays the target.
        var output = Game.Play(2, "mouse 1000 700\nclick");
        Assert.DoesNotContain("HIT SOMETHING", output);
        Assert.Equal("missile_target", Find("homing_missile").GetComponent<homing_missile>().target.gameObject.name);
    }

    [Fact]
    public void Dragged_object_follows_the_mouse_in_x_and_z_and_stays_where_let_go()
    {
        // While Fire1 is held, crate_2 follows the mouse to screen point (100, 100) in x and z
        // with y kept at 0. After release, moving the mouse to (500, 500) leaves it where it was.
        Game.Play(2, "point crate_2\npress Fire1\nwait 0.04\nmouse 100 100\nwait 0.1\nrelease Fire1\nwait 0.04\nmouse 500 500\nwait 0.1");
        Assert.Equal("(-32.19, 0.00, -22.19)", Find("crate_2").transform.position.ToString());
    }

    [Fact]
    public void Test_target_publishes_its_whole_coordinates()
    {
        Game.Play(2, "wait 0.02");
        // The target is moved between updates, and one more frame republishes its coordinates.
        // They are cut toward zero, so 12.7 becomes 12 and -4.9 becomes -4.
        Find("test_target").transform.position = new Vector3(12.7f, 3.2f, -4.9f);
        Game.Then("wait 0.02");
        Assert.Equal((12, 3, -4), (test_target.coordinates_x, test_target.coordinates_y, test_target.coordinates_z));
    }
}
