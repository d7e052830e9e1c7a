/*
 * These facts play the game the same way JobTests does but push it into refusals and edge cases:
 * input that is too long or blocked, buttons clicked while they are hidden or locked, settings
 * read back after a restart, time stopped by the pause, and phases played a second time. A refused
 * click prints a line of the form "nothing called X can be clicked", and the asserts look for that
 * line.
 */
using Xunit;
using static Game;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests
{
    [Fact]
    public void TheKeypadTakesFourDigitsBlocksThemAfterAWrongCodeUntilClearAndFClearsIt()
    {
        // Five digits are typed, but the input holds only four (1235). After Wrong Code the digit
        // 1 is refused until Clear. Then 7 is accepted, and F empties the input.
        var output = Play(Level, WalkTo(10), "E", "click 1", "click 2", "click 3", "click 5", "click 5", "click Check",
            "click 1", "show Camera", "click Clear", "click 7", "show Camera", "F", "wait 0.1", "show Camera");
        Assert.Contains("GUI: [] [1235] [1]", output);
        Assert.DoesNotContain("12355", output);
        Assert.Contains("Wrong Code", output);
        Assert.Matches("input=\"Wrong Code\"(.|\n)*input=\"7\"(.|\n)*input=\"\"", output);
        Assert.DoesNotContain("Right Code", output);
    }

    [Fact]
    public void WhileTheQuitQuestionIsOpenStartAndExitDoNothingAndNoGivesThemBack()
    {
        // Yes is refused before Exit has opened the question. While the question is open, Start
        // and Exit are refused too. After No, Start loads StoryScene and no quit happens.
        var output = Play("", "click Yes", "click Exit", "click Start", "click Exit", "click No", "click Start");
        Assert.Contains("nothing called Yes can be clicked", output);
        Assert.Contains("nothing called Start can be clicked", output);
        Assert.Contains("nothing called Exit can be clicked", output);
        Assert.Contains("Scene StoryScene loaded", output);
        Assert.DoesNotContain("Application.Quit", output);
    }

    [Fact]
    public void FullscreenLocksTheResolutionTogglesAndBothChoicesAreRememberedAfterARestart()
    {
        var home = NewHome();
        // Once Fullscreen is on, the 1280 choice can no longer be clicked.
        var output = PlayIn(home, "", "click Options", "click 1920", "click Fullscreen", "click 1280");
        Assert.Contains("Screen 1920 x 1080 windowed", output);
        Assert.Contains("Screen 2560 x 1440 fullscreen", output);
        Assert.Contains("nothing called 1280 can be clicked", output);

        // The second run reuses the same working directory, so it starts with the stored 1920 and
        // Fullscreen choices. Both resolution toggles come back non-interactable, with 1920 on and
        // the other off.
        var restart = PlayIn(home, "", "click Options", "wait 0.1", "show 1920", "show 1280", "show Fullscreen");
        Assert.Contains("Screen 2560 x 1440 fullscreen", restart);
        Assert.Contains("1920: active True, position (0.00, 0.00, 0.00), rotation (0.00, 0.00, 0.00)\n  Toggle: interactable=False, enabled=True, isOn=True", restart);
        Assert.Contains("  Toggle: interactable=False, enabled=True, isOn=False", restart);
        Assert.Contains("Fullscreen: active True, position (0.00, 0.00, 0.00), rotation (0.00, 0.00, 0.00)\n  Toggle: interactable=True, enabled=True, isOn=True", restart);
    }

    [Fact]
    public void ThePauseStopsTimeAndWalkingOptionsHidesItsButtonsUntilBack2AndQuitLetsTimeRunAgain()
    {
        // While paused, W 30 leaves the player at z 0, and the lamp's intensity stays the same
        // across a full second. Options hides Continue until Back2 is clicked. After Quit and
        // Start, the 10 s wait must reach LoadingScreen, which only happens if time is running
        // again.
        var output = Play(Level, "Escape", "W 30", "show Player", "show Lamp", "wait 1", "show Lamp",
            "click Options", "click Continue", "click Back2", "click Continue", "W 25", "show Player",
            "Escape", "click Quit", "click Start", "wait 10");
        Assert.Contains("Player: active True, position (0.00, 1.00, 0.00)", output);
        var intensities = Intensities(output);
        Assert.Equal(intensities[0], intensities[1]);
        Assert.Contains("nothing called Continue can be clicked", output);
        Assert.Matches("Options\n(.|\n)*GUI: \\[Press 'E' to take object\\]\n(.|\n)*\\[Continue\\](.|\n)*Fortsetzen", output);
        Assert.Contains("Player: active True, position (0.00, 1.00, 1.00)", output);
        Assert.Contains("Scene LoadingScreen loaded", output);
    }

    [Fact]
    public void AFloorHitInTheFirstTwoAndAHalfSecondsIsSilent()
    {
        // E and F right at the start drop the Cup within the first seconds. It lands at y 0.10
        // with no HitBoden line and no sound.
        var output = Play(Level, "E", "wait 0.1", "F", "wait 1", "show Cup");
        Assert.Contains("Cup: active True, position (0.00, 0.10, 0.60)", output);
        Assert.DoesNotContain("HitBoden", output);
        Assert.DoesNotContain("Cup plays", output);
    }

    [Fact]
    public void KeysSolveThePhasesOneAtATimeAlsoWhenTheLevelIsPlayedAgain()
    {
        // After the first key, A 240 walks the player ten units back to x 0. There E takes a
        // second object, and walking again to x 10 gives Phase2. Then Quit and Skip start the
        // level over, and the first key must give Phase1 again, not Phase3.
        var firstKey = new[] { WalkTo(2), "E", WalkTo(10) };
        var output = Play("", new[] { "click Skip" }.Concat(firstKey)
            .Concat(new[] { "F", "A 240", "wait 0.1", "E", WalkTo(10), "show GameManager", "Escape", "click Quit", "click Skip" })
            .Concat(firstKey).Concat(new[] { "show GameManager" }).ToArray());
        Assert.Equal(2, Count(output, "Puzzle solved/Phase1"));
        Assert.Equal(1, Count(output, "Puzzle solved/Phase2"));
        Assert.DoesNotContain("Phase3", output);
        // The first run shows pitch 1.1 with phaseTwo, and the replay goes back to pitch 1.05 with
        // phaseOne.
        Assert.Matches("pitch=1.1,(.|\n)*phaseTwo=True(.|\n)*pitch=1.05,(.|\n)*phaseOne=True", output);
    }

    [Fact]
    public void EAwayFromTheDoorDoesNothing()
    {
        // D 288 stops the player at x 12, three units short of the door at x 15, so E finds
        // nothing to open.
        var output = Play(Level, WalkTo(12), "E", "wait 0.1", "show Door");
        Assert.DoesNotContain("Door plays", output);
        Assert.DoesNotContain("open the door", output);
        Assert.Contains("MeshRenderer: enabled=True", output);
    }

    [Fact]
    public void InTheOlderKitOnlyAGlassObjectKeepsItsColliderWhileCarried()
    {
        // While the Cup is carried its CapsuleCollider is off. After F the collider is on again
        // while the Cup is still falling, at a height from 1.0 to 1.4. The Key taken at x 2 keeps
        // its collider on at the hand.
        var output = Play($"{Level} --take-things", "E", "wait 0.1", "show Cup", "F", "wait 0.1", "show Cup",
            WalkTo(2), "E", "wait 0.1", "show Key");
        Assert.Matches("Cup: active True, position \\(0.00, 1.50, 0.60\\).*\n  CapsuleCollider: enabled=False", output);
        Assert.Matches("Cup: active True, position \\(0.00, 1.[0-4].*\n  CapsuleCollider: enabled=True", output);
        Assert.Matches("Key: active True, position \\(2.00, 1.50, 0.60\\).*\n  CapsuleCollider: enabled=True", output);
    }
}
