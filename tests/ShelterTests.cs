/*
 * Plays level 0 through Game.Play and Game.Then and checks the state in player_cont.state, the
 * day, ration and oxygen counts, and what the scripts print: screen contents, sounds, created and
 * destroyed objects, cursor changes, music and page calls. Tests get past the intro with Day1 and
 * end a day with Bed. Counts are set directly through Stock or by writing player_cont fields
 * between commands, and these writes take effect once time advances. Every test starts with
 * Game.Play, which resets all statics, so such writes never leak into another test.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ShelterTests
{
    // The valve wheel, the title, and day 1 long enough for the bed to end it.
    const string Day1 = "point button_wheel\nclick\nwait 18.1\n";
    /// <summary>
    /// Clicking the bed and waiting 3.5 s covers the reset_player step and the 3 s bed lock.
    /// Callers stock at least one ration and one oxygen first, because a reset with either at 0
    /// ends in the dead state.
    /// </summary>
    const string Bed = "point bed\nclick\nwait 3.5\n";

    static GameObject Find(string name) => GameObject.Find(name);
    /// <summary>
    /// Counts how many of the ten digit objects, for example ration_display_0 to ration_display_9,
    /// have their renderer on. This is the amount the display shows.
    /// </summary>
    static int Shown(string display) => Enumerable.Range(0, 10).Count(i => Find(display + i).renderer.enabled);

    static void Stock(int rations, int oxygen)
    {
        // The fields are written directly, without going through pickups, so the next feeding or
        // day reset uses these counts.
        player_cont.rations = rations;
        player_cont.oxygen = oxygen;
    }

    [Fact]
    public void Intro_opens_on_the_text_display_and_the_valve_trigger_asks_to_close_it()
    {
        // At 0.00 s the screen shows an empty label. The warning appears only after a small
        // Vertical input moves the player into the valve trigger, and the state stays
        // in_game_beginning.
        var output = Game.Play(0, "wait 1");
        Assert.Contains("0.00 screen: label \"\"", output);
        Assert.DoesNotContain("Quickly!", output);
        output = Game.Then("axis Vertical 0.01\nwait 3");
        Assert.Contains("screen: label \"Quickly! Close the valve before \\n the gas kills us all!\"", output);
        Assert.Equal("in_game_beginning", player_cont.state);
    }

    [Fact]
    public void Valve_wheel_hover_click_lets_the_wheel_fall_and_leads_to_the_title()
    {
        // The point command hovers the mouse over button_wheel, and show dumps each object's
        // position and renderer state. Hovering turns on the label one unit above the button,
        // while the wheel stays kinematic until the click.
        var output = Game.Play(0, "point button_wheel\nwait 0.1\nshow");
        Assert.Contains("button_wheel (20.00, -1.00, 1.00) renderer on", output);
        Assert.Contains("button_wheel_label (20.00, 0.00, 1.00) renderer on label text \"valve: turn it shut\"", output);
        Assert.Contains("wheel (21.00, -1.00, 1.00) renderer on wheel rigidbody kinematic", output);
        // After the click, the wheel has dropped below y -20 by 5.0 s, yet the state becomes
        // title_screen only during the next 0.1 s.
        output = Game.Then("click\nwait 4.9");
        Assert.Contains("sound button_wheel", output);
        Assert.Contains("screen: label \"Did you shut off the gas? Did we make it?\"", output);
        Assert.True(Find("wheel").transform.position.y < -20);
        Assert.Equal("in_game_beginning", player_cont.state);
        Game.Then("wait 0.1");
        Assert.Equal("title_screen", player_cont.state);
    }

    [Fact]
    public void Title_then_day_1_puts_the_player_back_and_uses_a_ration_and_an_oxygen()
    {
        // Horizontal 0.1 for half a second turns the player before the intro, so the later facing
        // of -x shows that day 1 puts the player back. At 5 s the title shows day_6 with no music.
        // 3.1 s later, day 1 runs in_game at (31, -7, 7) with both counts at 0.
        var output = Game.Play(0, "axis Horizontal 0.1\nwait 0.5\naxis Horizontal 0\npoint button_wheel\nclick\nwait 5");
        Assert.Equal("title_screen", player_cont.state);
        Assert.Contains("screen: texture day_6", output);
        Assert.DoesNotContain("music started", output);
        output = Game.Then("wait 3.1");
        Assert.Equal("in_game", player_cont.state);
        Assert.Equal((1, 0, 0), (player_cont.day, player_cont.rations, player_cont.oxygen));
        var player = Find("player").transform;
        Assert.Equal("(31.00, -7.00, 7.00)", player.position.ToString());
        Assert.Equal(-1, (player.rotation * Vector3.forward).x, 3);
        Assert.Contains("music started", output);
        Assert.NotNull(Find("lamp_1"));
        Assert.Contains("destroyed post_intro_self_destruct", output);
    }

    [Fact]
    public void Hud_counts_the_days_and_shows_the_credit_the_checklist_and_the_manual()
    {
        var output = Game.Play(0, "point button_wheel\nclick\nwait 8.5");
        // The HUD prints its widgets on one line joined by " | ". The checklist label is absent at
        // 8.5 s, present at 12.5 s, and empty again at 22.5 s.
        Assert.Contains("box \"day 1 alone\" | box \"5 days till rescue\" | box \"rations: 0\" | box \"oxygen: 0\" | label \"a 48h-game by Sam Rivers\"", output);
        Assert.DoesNotContain("survival-checklist", output);
        Assert.Contains("label \"survival-checklist: \\n -count rations", Game.Then("wait 4"));
        Assert.Contains("box \"oxygen: 0\" | label \"\"", Game.Then("wait 10"));
        Stock(1, 1);
        // After a stocked bed, day 2 shows the manual. Writing day 5 switches the rescue count to
        // "rescue arrives tomorrow" on the next frame.
        output = Game.Then(Bed);
        Assert.Contains("box \"day 2 alone\" | box \"4 days till rescue\"", output);
        Assert.Contains("label \"feline research-manual: \\n", output);
        player_cont.day = 5;
        Assert.Contains("box \"day 5 alone\" | box \"rescue arrives tomorrow\"", Game.Then("wait 0.02"));
    }

    [Fact]
    public void Dispenser_buttons_stay_pressed_and_give_an_item_at_the_target_until_the_day_reset()
    {
        // On day 1 both dispenser buttons are clicked. The ration button's material becomes
        // clicked, and the ration appears at (20, -10, 1).
        var output = Game.Play(0, Day1 + "point ration_button\nclick\npoint oxygen_button\nclick\nwait 0.5");
        Assert.Contains("sound ration_dispenser", output);
        Assert.Contains("created oxygen(Clone)", output);
        Assert.Equal("clicked", Find("ration_button").renderer.material.name);
        Assert.Equal("(20.00, -10.00, 1.00)", Find("ration(Clone)").transform.position.ToString());
        Stock(1, 1);
        // The bed resets both buttons to normal and clears activated, so a new click dispenses
        // again.
        Game.Then(Bed);
        Assert.Equal("normal", Find("ration_button").renderer.material.name);
        Assert.False(Find("oxygen_button").GetComponent<button_once>().activated);
        Assert.Contains("created ration(Clone)", Game.Then("point ration_button\nclick\nwait 0.5"));
    }

    [Fact]
    public void Dispenser_gives_one_item_a_day_however_long_pressed_and_the_ration_one_breaks_from_day_4()
    {
        // Holding for 5 s still leaves exactly one ration(Clone) among Engine.objects. Setting the
        // day then takes effect on the next frame: on day 3 the ration dispenser stays, and on day
        // 4 it is replaced by dispenser_broken(Clone) while the oxygen dispenser remains.
        Game.Play(0, Day1 + "point ration_button\nclick\nwait 5");
        Assert.Single(Engine.objects, g => g.name == "ration(Clone)");
        player_cont.day = 3;
        Game.Then("wait 0.1");
        Assert.NotNull(Find("ration_dispenser"));
        player_cont.day = 4;
        var output = Game.Then("wait 0.1");
        Assert.Contains("created dispenser_broken(Clone)", output);
        Assert.Null(Find("ration_dispenser"));
        Assert.NotNull(Find("oxygen_dispenser"));
    }

    [Fact]
    public void Pickups_show_border_and_label_and_a_click_adds_the_item()
    {
        // Pointing at the dispensed ration shows its border at the item's spot and its label.
        // Clicking each pickup then raises its count from 0 to 1 and destroys the pickup.
        var output = Game.Play(0, Day1 + "point ration_button\nclick\npoint oxygen_button\nclick\nwait 0.5\npoint ration(Clone)\nwait 0.1\nshow");
        Assert.Contains("ration_border (20.00, -10.00, 1.00) renderer on border", output);
        Assert.Contains("renderer on label text \"ration: pick it up\"", output);
        output = Game.Then("click\npoint oxygen(Clone)\nclick");
        Assert.Equal((1, 1), (player_cont.rations, player_cont.oxygen));
        Assert.Contains("destroyed ration(Clone)", output);
        Assert.Null(Find("oxygen(Clone)"));
    }

    [Fact]
    public void Cat_fed_for_a_ration_and_an_oxygen_starts_the_next_day_hungry()
    {
        Game.Play(0, Day1);
        // Stock(2, 2) lets feeding leave one of each, which is enough for the bed reset to go on.
        // Afterwards the cat component still converts to true, since it was not destroyed, but it
        // is hungry again and no remains were created.
        Stock(2, 2);
        Game.Then("point cat\nclick");
        var cat = Find("cat").GetComponent<cat>();
        Assert.Equal((1, 1, true), (player_cont.rations, player_cont.oxygen, cat.cat_fed));
        Game.Then(Bed);
        Assert.True(cat);
        Assert.False(cat.cat_fed);
        Assert.Null(Find("cat_dead(Clone)"));
    }

    [Fact]
    public void Cat_is_not_fed_without_a_ration_or_without_an_oxygen()
    {
        Game.Play(0, Day1);
        // Feeding needs both counts: with either at 0, the click changes neither count nor
        // cat_fed. This is why the loop can reuse one game.
        foreach (var (rations, oxygen) in new[] { (0, 1), (1, 0) })
        {
            Stock(rations, oxygen);
            Game.Then("point cat\nclick");
            Assert.Equal((rations, oxygen, false), (player_cont.rations, player_cont.oxygen, Find("cat").GetComponent<cat>().cat_fed));
        }
    }

    [Fact]
    public void Unfed_cat_dies_at_the_day_reset_and_its_remains_give_a_ration()
    {
        Game.Play(0, Day1);
        Stock(1, 1);
        // Without feeding, the bed reset replaces the cat with cat_dead(Clone) at (20, -1, 10).
        // Clicking the remains leaves rations at 1 and destroys them.
        Assert.Contains("created cat_dead(Clone)", Game.Then(Bed));
        Assert.Null(Find("cat"));
        Assert.Equal("(20.00, -1.00, 10.00)", Find("cat_dead(Clone)").transform.position.ToString());
        var output = Game.Then("point cat_dead(Clone)\nclick");
        Assert.Equal(1, player_cont.rations);
        Assert.Contains("destroyed cat_dead(Clone)", output);
    }

    [Fact]
    public void Bed_hover_shows_border_and_label_and_a_click_ends_the_day_and_locks_it_3_s()
    {
        // Hovering the bed shows its border and its label one unit above.
        var output = Game.Play(0, "point bed\nwait 0.1\nshow");
        Assert.Contains("bed_border (20.00, -1.00, 4.00) renderer on border", output);
        Assert.Contains("bed_label (20.00, 0.00, 4.00) renderer on label text \"bed: sleep till tomorrow\"", output);
        // The click moves the state to reset_player. The bed lock is checked on both sides of 3 s:
        // still activated at 2.9 s and cleared by 3.0 s.
        Game.Then("click");
        Assert.Equal("reset_player", player_cont.state);
        var bed = Find("bed").GetComponent<bed>();
        Game.Then("wait 2.9");
        Assert.True(bed.activated);
        Game.Then("wait 0.1");
        Assert.False(bed.activated);
    }

    [Theory]
    [InlineData("dead.txt", "texture dead")]
    [InlineData("rescued.txt", "texture rescued")]
    public void Game_ends_dead_or_rescued_and_a_key_loads_level_0_again(string input, string screen)
    {
        // The whole command script is read from the named file. Each ending shows its texture, and
        // only the rescue submits the survived stat. A key then loads level 0 again, so "level 0
        // loaded" appears twice counting the first load, and state and day are back to their
        // starting values.
        var output = Game.Play(0, File.ReadAllText(input));
        Assert.Contains("screen: " + screen, output);
        Assert.Equal(screen == "texture rescued", output.Contains("page call: kongregate.stats.submit(\"survived\", 1)"));
        Assert.Equal(2, Regex.Matches(output, "level 0 loaded").Count);
        Assert.Equal(("in_game_beginning", 0), (player_cont.state, player_cont.day));
    }

    [Fact]
    public void Check_player_kills_without_rations_or_oxygen_rescues_at_day_5_else_starts_the_next_day()
    {
        var output = Game.Play(0, "wait 1");
        // Each case forces reset_player with the given counts and day and runs one frame. No
        // ration or no oxygen gives dead, day 5 gives rescued, and otherwise the state stays
        // reset_player.
        foreach (var (rations, oxygen, day, state) in new[] { (0, 1, 2, "dead"), (1, 0, 2, "dead"), (1, 1, 5, "rescued"), (1, 1, 4, "reset_player") })
        {
            Stock(rations, oxygen);
            player_cont.day = day;
            player_cont.state = "reset_player";
            output = Game.Then("wait 0.02");
            Assert.Equal(state, player_cont.state);
        }
        // The last case, day 4, shows day_10 and is in_game on day 5 three seconds later.
        Assert.Contains("screen: texture day_10", output);
        Game.Then("wait 3");
        Assert.Equal((5, "in_game"), (player_cont.day, player_cont.state));
    }

    [Fact]
    public void Door_button_click_slides_the_door_open_and_back_and_resets_after_3_s()
    {
        // The door slides from x 20 to 23 by 0.8 s. The button is back to normal by 3.1 s, and the
        // door is back at 20 by 3.9 s.
        var output = Game.Play(0, "point door_button_1\nclick\nwait 0.8");
        var button = Find("door_button_1");
        Assert.Equal(("clicked", true), (button.renderer.material.name, button.GetComponent<button>().activated));
        Assert.Contains("sound door", output);
        Assert.Equal(23, Find("door").transform.position.x, 3);
        Game.Then("wait 2.3");
        Assert.Equal(("normal", false), (button.renderer.material.name, button.GetComponent<button>().activated));
        Game.Then("wait 0.8");
        Assert.Equal(20, Find("door").transform.position.x, 3);
    }

    [Fact]
    public void Displays_follow_the_counts_and_rack_labels_show_while_hovered()
    {
        Game.Play(0, "wait 0.6");
        // With Stock(3, 10), three ration digits are lit, ration_display_2 among them, along with
        // all ten oxygen digits. The rack labels give the count in days, as "3 days" and "1 day".
        Stock(3, 10);
        var output = Game.Then("point ration_rack\nwait 0.1\nshow");
        Assert.Equal((3, 10), (Shown("ration_display_"), Shown("oxygen_display_")));
        Assert.True(Find("ration_display_2").renderer.enabled);
        Assert.Contains("ration_rack_border (20.00, -1.00, 13.00) renderer on border", output);
        Assert.Contains("ration_rack_label (20.00, 0.00, 13.00) renderer on label text \"rations: 3 days\"", output);
        Stock(0, 1);
        output = Game.Then("point oxygen_rack\nwait 0.1\nshow");
        Assert.Equal((0, 1), (Shown("ration_display_"), Shown("oxygen_display_")));
        // Moving the pointer to the oxygen rack turns the ration rack's label off.
        Assert.Contains("ration_rack_label (20.00, 0.00, 13.00) renderer off", output);
        Assert.Contains("oxygen_rack_label (20.00, -9.00, 10.00) renderer on label text \"oxygen-supply: 1 day\"", output);
    }

    [Fact]
    public void Music_source_comes_after_its_delay_plays_when_active_and_M_silences_it_and_the_sounds()
    {
        // The music source does not exist at 0.98 s and is created at 1.00 s. Forcing
        // sound_source.sound_active to 1 starts the music.
        Assert.DoesNotContain("sound_source(Clone)", Game.Play(0, "wait 0.98"));
        Assert.Contains("1.00 created sound_source(Clone)", Game.Then("wait 0.04"));
        Game.Then("wait 0.6");
        sound_source.sound_active = 1;
        Assert.Contains("music started", Game.Then("wait 0.1"));
        // After M is pressed, the music keeps playing at volume 0, and the door button click plays
        // no sound.
        var output = Game.Then("press M\nwait 0.02\nrelease M\nwait 0.5\npoint door_button_1\nclick\nshow");
        Assert.Contains("sound_source(Clone) (0.00, 0.00, 0.00) audio playing volume 0", output);
        Assert.DoesNotContain("sound door_button_1", output);
    }

    [Fact]
    public void Music_key_held_switches_once_then_again_after_the_pause()
    {
        // With M held from 1.1 s, music_on has switched off by 0.3 s after the press and back on
        // by 0.45 s, while the key is still held.
        Game.Play(0, "wait 1.1\npress M\nwait 0.3");
        Assert.False(sound_source.music_on);
        Game.Then("wait 0.15");
        Assert.True(sound_source.music_on);
    }

    [Fact]
    public void Cursor_is_locked_at_start_by_both_controllers_Escape_toggles_it_and_a_click_locks_it()
    {
        // Two controllers lock the cursor, giving three lock lines at 0.10, 0.50 and 0.60 s.
        // Escape frees the cursor at 1.00 s and locks it again at 1.42 s, and a click also leaves
        // it locked.
        var output = Game.Play(0, "wait 1");
        Assert.Contains("0.10 cursor locked", output);
        Assert.Contains("0.50 cursor locked", output);
        Assert.Contains("0.60 cursor locked", output);
        output = Game.Then("press Escape\nwait 0.02\nrelease Escape\nwait 0.4\npress Escape\nwait 0.02\nrelease Escape");
        Assert.Contains("1.00 cursor freed", output);
        Assert.Contains("1.42 cursor locked", output);
        Game.Then("click");
        Assert.True(Screen.lockCursor);
    }

    [Fact]
    public void Portal_is_created_once_answers_the_page_and_submits_the_stat()
    {
        // The portal object appears at 0.10 s and not by 0.08 s. The send command calls
        // OnKongregateAPILoaded with the user id, name and token separated by pipes, and the GUI
        // shows them after "Connected!".
        Assert.DoesNotContain("KongregateAPI(Clone)", Game.Play(0, "wait 0.08"));
        var output = Game.Then("wait 0.04\nsend KongregateAPI(Clone) OnKongregateAPILoaded 42|sam|abc\nwait 0.02");
        Assert.Contains("0.10 created KongregateAPI(Clone)", output);
        Assert.Contains("page eval: if(typeof(kongregateUnitySupport) != 'undefined'){ kongregateUnitySupport.initAPI('KongregateAPI(Clone)', 'OnKongregateAPILoaded');}", output);
        Assert.Contains("label \"Connected!\" | label \"UserID: 42\" | label \"UserName: sam\" | label \"gameAuthToken: abc\"", output);
        // The gui command presses buttons by their label, keeping the label's spelling, and type
        // enters text. Pressing +, + and - gives 1 for the stat named kills.
        output = Game.Then("gui +\nwait 0.02\ngui +\nwait 0.02\ngui -\nwait 0.02\ntype kills\nwait 0.02\ngui sumbit stat!\nwait 0.02");
        Assert.Contains("page call: kongregate.stats.submit(\"kills\", 1)", output);
        // Reloading level 0 creates no second portal object, so exactly one stays in
        // Engine.objects.
        Application.LoadLevel(0);
        output = Game.Then("wait 1");
        Assert.Contains("level 0 loaded", output);
        Assert.DoesNotContain("created KongregateAPI", output);
        Assert.Single(Engine.objects, g => g.name == "KongregateAPI(Clone)");
    }

    [Fact]
    public void Stat_minus_stops_at_0()
    {
        // Pressing - with the stat at 0 leaves it at 0 when it is submitted.
        Assert.Contains("submit(\"stat\", 0)", Game.Play(0, "wait 0.2\ngui -\nwait 0.02\ngui sumbit stat!\nwait 0.02"));
    }

    [Fact]
    public void Player_coordinates_follow_the_player()
    {
        // The static player_coord matches the player's position after 0.2 s of forward input.
        Game.Play(0, "axis Vertical 0.1\nwait 0.2");
        Assert.Equal("(30.50, -7.00, 7.00)", player_coordinates.player_coord.ToString());
    }

    [Fact]
    public void Vertical_drives_the_player_along_its_z_and_Horizontal_turns_it()
    {
        // Vertical moves x down, so the player's own z starts along -x, and one second brings x to
        // 12.5. Horizontal 0.2 held for one second then turns the player to face (-0.71, 0, 0.71).
        Game.Play(0, "axis Vertical 0.1\nwait 1\naxis Vertical 0\naxis Horizontal 0.2\nwait 1");
        var player = Find("player").transform;
        Assert.Equal("(12.50, -7.00, 7.00)", player.position.ToString());
        Assert.Equal("(-0.71, 0.00, 0.71)", (player.rotation * Vector3.forward).ToString());
    }
}
