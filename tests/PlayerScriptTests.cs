/*
 * Drives a Scene through typed lines and checks the printed description and the player's body
 * position: walking, the interaction icon in range, the first conversation that asks for a name,
 * and every later one.
 */
using UnityEngine;
using Xunit;

public class PlayerScriptTests
{
    /// <summary>
    /// The shortest line run that carries a first conversation from its opening e to its end, as
    /// FirstTalkAsksForAName traces it.
    /// </summary>
    static readonly string[] FirstTalk = { "e", "space", "space", "space", "space", "name Ada", "space", "space", "space" };

    /// <summary>Walks from the start into the computer's range and stops there.</summary>
    static Scene AtComputer()
    {
        var scene = new Scene();
        for (int i = 0; i < 6; i++)
            scene.Type("right");
        // The empty line holds no key, so the player stops inside the range.
        scene.Type("");
        return scene;
    }

    [Fact]
    public void WalksAFixedStepAtItsSpeedButNotWhileTalking()
    {
        var scene = AtComputer();
        float x = scene.body.position.x;
        Assert.Contains("PlayerWalkingRight", scene.Type("right"));
        // One typed line runs two frames yet is expected to move x by a single playerSpeed times
        // fixedDeltaTime step.
        Assert.Equal(x + scene.script.playerSpeed * Time.fixedDeltaTime, scene.body.position.x, 4);
        Assert.Contains("PlayerWalkingFront", scene.Type("down"));

        // Opens the talk with right also held.
        scene.Type("e right");
        var position = scene.body.position;
        // While talking, left neither moves the player nor turns them.
        Assert.Contains("PlayerIdleRight", scene.Type("left"));
        Assert.Equal(position, scene.body.position);
    }

    [Fact]
    public void ShowsTheIconWhileInRange()
    {
        var scene = AtComputer();
        Assert.EndsWith("icon on | computer ComputerSleep | name box off", scene.Type(""));
        // Only after the second left step is the player out of range.
        scene.Type("left");
        Assert.Contains("icon off", scene.Type("left"));
    }

    [Fact]
    public void FirstTalkAsksForAName()
    {
        var scene = AtComputer();
        Assert.Contains("icon off | computer ComputerActive | name box off | player: W-w-where am I?", scene.Type("e"));
        Assert.Contains("computer: Hey there!", scene.Type("space"));
        // Pressing e during the talk leaves the line unchanged.
        Assert.Contains("computer: Hey there!", scene.Type("e"));
        scene.Type("space");
        scene.Type("space");
        Assert.Contains("name box on | computer: Aha!", scene.Type("space"));
        Assert.Contains("name box on | computer: Aha!", scene.Type("space"));
        // An empty name keeps the box open.
        Assert.Contains("name box on | computer: Aha!", scene.Type("name "));
        Assert.Contains("name box off | player: Well I guess you can call me Ada from now on!", scene.Type("name Ada"));
        scene.Type("space");
        Assert.Contains("player: Not really...", scene.Type("space"));
        // The last space ends the talk, and 308 to 310 show that walking works again.
        Assert.EndsWith("icon on | computer ComputerSleep | name box off", scene.Type("space"));

        float x = scene.body.position.x;
        scene.Type("left");
        Assert.True(scene.body.position.x < x);
    }

    [Fact]
    public void EveryLaterTalkIsTheReplayLine()
    {
        var scene = AtComputer();
        foreach (var line in FirstTalk)
            scene.Type(line);
        // After the first talk, e gives only the replay line, and one space ends it.
        Assert.Contains("computer ComputerActive | name box off | computer: Nothin' new here.", scene.Type("e"));
        Assert.EndsWith("icon on | computer ComputerSleep | name box off", scene.Type("space"));
        Assert.Contains("computer: Nothin' new here.", scene.Type("e"));
    }
}
