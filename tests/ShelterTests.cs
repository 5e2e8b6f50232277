using UnityEngine;
using Xunit;

public class ShelterTests
{
    [Fact]
    public void Intro_opens_on_the_text_display_and_the_valve_trigger_asks_to_close_it()
    {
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
        var output = Game.Play(0, "point button_wheel\nwait 0.1\nshow");
        Assert.Contains("button_wheel (20.00, -1.00, 1.00) renderer on", output);
        Assert.Contains("button_wheel_label (20.00, 0.00, 1.00) renderer on label text \"valve: turn it shut\"", output);
        Assert.Contains("wheel (21.00, -1.00, 1.00) renderer on wheel rigidbody kinematic", output);
        output = Game.Then("click\nwait 4.9");
        Assert.Contains("sound button_wheel", output);
        Assert.Contains("screen: label \"Did you shut off the gas? Did we make it?\"", output);
        Assert.True(Game.Find("wheel").transform.position.y < -20);
        Assert.Equal("in_game_beginning", player_cont.state);
        Game.Then("wait 0.1");
        Assert.Equal("title_screen", player_cont.state);
    }
}
