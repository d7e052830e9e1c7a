/*
 * Each fact below plays the game in a new process through Game.Play, starts it in the scene named
 * by the first argument (empty for the start menu), types the given lines in order and then checks
 * the printed output with substring, count or regex assertions. Stations in the level are reached
 * with WalkTo, whose D presses move the player one unit for every 24: D 24 takes the player from x
 * 0 to x 1.00. Because each run gets a new working directory, no saved choice carries over from
 * one fact to the next.
 */
using Xunit;
using static Game;

/// <summary>One test a job of shared/JOBS.md, played from the scene where the job begins.</summary>
public class JobTests
{
    [Fact]
    public void StartMenuLoadsCreditsAndBackAndExitQuits()
    {
        var output = Play("", "click Credits", "click Main menu", "click Exit", "click Yes", "click Skip");
        Assert.Contains("Cursor visible True", output);
        Assert.Contains("Scene credits loaded", output);
        // One load happens at the start and a second after Main menu is clicked in the credits.
        Assert.Equal(2, Count(output, "Scene Startmenu loaded"));
        // Click Skip is the last line typed, so an output that ends on Application.Quit shows that
        // nothing more is printed after the quit.
        Assert.EndsWith("Application.Quit\n", output);
    }

    [Fact]
    public void OptionsSetResolutionQualityVolumeAndGoBack()
    {
        var output = Play("", "click Options", "wait 0.1", "click 1600", "click Low", "click Medium", "click High",
            "slide Volume 0.3", "show GameManager", "click Back");
        Assert.Contains("Screen 1600 x 900 windowed", output);
        // The .* does not cross a newline, so Low, Medium and High must give levels 1, 3 and 5 in
        // that order, with exactly one printed line between each pair.
        Assert.Matches("Quality level 1\n.*\nQuality level 3\n.*\nQuality level 5", output);
        Assert.Contains("AudioSource: loop=True, volume=0.3,", output);
        // The first load is the start and the second follows Back.
        Assert.Equal(2, Count(output, "Scene Startmenu loaded"));
    }

    [Fact]
    public void StoryTypesFadesAndLoadsTheLoadingScreen()
    {
        // After 1 s the story shows only a short prefix and after 2 s more a longer one. The final
        // wait of 7 s lets the scene move on to LoadingScreen.
        var output = Play("", "click Start", "wait 1", "show Story", "show Black", "wait 2", "show Story", "show Black", "wait 7");
        Assert.Contains("text=\"You wake \"", output);
        Assert.Contains("text=\"You wake up in a locked r\"", output);
        Assert.Contains("color=RGBA(0.000, 0.000, 0.000, 1.017)", output);
        Assert.Contains("color=RGBA(0.000, 0.000, 0.000, 0.000)", output);
        Assert.Contains("Scene LoadingScreen loaded", output);
    }

    [Fact]
    public void LoadingScreenOpensTheLevelOnlyAtNinetyPercent()
    {
        var output = Play("LoadingScreen", "wait 5.4", "show Slider", "wait 0.2");
        // The text before the Slider's show is what was printed in the first 5.4 s. The level must
        // not be named there while the slider reads 0.88, and the extra 0.2 s then loads it.
        var before = output.Split("Slider: active")[0];
        Assert.Contains("value=0.88", output);
        Assert.DoesNotContain(Level, before);
        Assert.Contains($"Scene {Level} loaded", output);
    }

    [Fact]
    public void WalkingMovesThePlayerWithFootsteps()
    {
        // W 60 moves the player 60 / 24 = 2.5 units forward, to z 2.50. The footsteps start before
        // the show and stop after it.
        var output = Play(Level, "W 60", "show Player", "wait 0.1");
        Assert.Contains("Player: active True, position (0.00, 1.00, 2.50)", output);
        Assert.Matches("Player plays\n(.|\n)*Player: active(.|\n)*Player stops", output);
    }

    [Fact]
    public void MouseTurnsTheBodyAndClampsThePitchAndIsFrozenWhileLocked()
    {
        var output = Play(Level, "mouse 1 0 10", "wait 0.5", "show Player", "mouse 0 40 30", "wait 0.5", "show Camera",
            "Escape", "mouse 1 0 10", "show Player");
        // Both shows must print the same yaw of 60. The second mouse move comes after Escape and
        // must leave the body unturned.
        Assert.Equal(2, Count(output, "Player: active True, position (0.00, 1.00, 0.00), rotation (0.00, 60.00, 0.00)"));
        // A pitch of 270.02 is −89.98 written in the 0–360 range, so the large vertical move is
        // clamped just short of 90 degrees.
        Assert.Contains("Camera: active True, position (0.00, 0.70, 0.00), rotation (270.02,", output);
        Assert.Contains("Cursor visible True", output);
    }

    [Fact]
    public void TakeCarriesTheCupAtTheHandAndDropLetsItFall()
    {
        // The wait of 3 s passes the silent first seconds of the level (see
        // AFloorHitInTheFirstTwoAndAHalfSecondsIsSilent), so this drop prints a floor hit with a
        // sound. D 12 is half a unit, which puts the Key at 2.50 beside the Cup at 2.00.
        var output = Play(Level, "wait 3", "E", "wait 0.1", "show Cup", WalkTo(2), "E", "D 12", "F", "wait 1", "show Cup", "show Key");
        Assert.Contains("GUI: [Press 'E' to take object]", output);
        Assert.Contains("Take", output);
        Assert.Contains("Cup: active True, position (0.00, 1.50, 0.60)", output);
        Assert.Contains("Cup: active True, position (2.00, 0.10, 0.60)", output);
        Assert.Contains("Key: active True, position (2.50, 0.10, 0.60)", output);
        Assert.Contains("HitBoden\nCup plays", output);
    }

    [Fact]
    public void InspectHoldsTheStatueRotatesItAndPutsItBack()
    {
        // S 20 during the inspect turns the Statue by −20 degrees, printed as 340, and leaves the
        // player at x 4. F then puts the Statue back upright at z 1.20, and the Cup taken at x 0
        // ends on the floor at x 4.
        var output = Play(Level, "E", "wait 0.1", WalkTo(4), "E", "wait 0.1", "S 20", "show Statue", "show Player", "F", "wait 0.5", "show Statue", "show Cup");
        Assert.Contains("GUI: [Press 'E' to inspect object]", output);
        Assert.Contains("Statue: active True, position (4.00, 1.70, 0.50), rotation (340.00, 0.00, 0.00)", output);
        Assert.Contains("Player: active True, position (4.00, 1.00, 0.00)", output);
        Assert.Contains("Statue: active True, position (4.00, 1.70, 1.20), rotation (0.00, 0.00, 0.00)", output);
        Assert.Contains("Cup: active True, position (4.00, 0.10, 0.60)", output);
    }

    [Fact]
    public void RRotatesTheCarriedCupWhileWalkingIsFrozen()
    {
        // While R is on, W 30 tilts the Cup to 30 degrees and the player does not walk. After the
        // second R, D 24 walks one unit to x 1.
        var output = Play(Level, "E", "wait 0.1", "R", "W 30", "show Cup", "show Player", "R", "D 24", "show Player");
        Assert.Contains("Cup: active True, position (0.00, 1.70, 0.50), rotation (30.00, 0.00, 0.00)", output);
        Assert.Contains("Player: active True, position (0.00, 1.00, 0.00)", output);
        Assert.Contains("Player: active True, position (1.00, 1.00, 0.00)", output);
    }

    [Fact]
    public void EPlaysTheRadio()
    {
        // WalkTo(6) is D 144, which reaches the radio's station.
        var output = Play(Level, WalkTo(6), "E");
        Assert.Contains("GUI: [Press 'E' to play]", output);
        Assert.Contains("Sound\nRadio plays", output);
    }

    [Fact]
    public void EShowsTheDescriptionAndFHidesIt()
    {
        // The same image is shown twice: it is active after E and inactive after F.
        var output = Play(Level, WalkTo(8), "E", "wait 0.1", "show Description image", "F", "show Description image");
        Assert.Contains("GUI: [Press 'E' to read description]", output);
        Assert.Matches("Description image: active True(.|\n)*Description image: active False", output);
    }

    [Fact]
    public void TheRightCodeOpensTheLock()
    {
        // The keypad is at x 10 (D 240). The code 1234 followed by Check must print Right Code,
        // and after that the keypad's open prompt appears again.
        var output = Play(Level, WalkTo(10), "E", "click 1", "click 2", "click 3", "click 4", "click Check", "wait 0.1");
        Assert.Contains("GUI: [Press 'E' to open and 'F' to close keypad]", output);
        Assert.Contains("GUI: [] [123] [1] [2] [3] [4] [5] [6] [7] [8] [9] [0] [Clear] [Check]", output);
        Assert.Matches("Right Code\n(.|\n)*GUI: \\[Press 'E' to open", output);
    }

    [Fact]
    public void EscapePausesAndQuitGoesToTheStartMenu()
    {
        var output = Play(Level, "Escape", "click Quit");
        Assert.Contains("Pause", output);
        Assert.Contains("[Continue] [Options] [Quit]", output);
        Assert.Contains("Scene Startmenu loaded", output);
    }

    [Fact]
    public void EOpensTheDoor()
    {
        // WalkTo(15) is D 360. Opening the door disables both its MeshRenderer and its
        // BoxCollider.
        var output = Play(Level, WalkTo(15), "E", "show Door");
        Assert.Contains("GUI: [Press 'E' to open the door]", output);
        Assert.Contains("Door plays", output);
        Assert.Contains("MeshRenderer: enabled=False\n  BoxCollider: size=(1.00, 1.00, 1.00), enabled=False", output);
    }

    [Fact]
    public void AKeyInTheZoneStartsTheNextPhase()
    {
        // The Key taken at x 2 and carried to the zone at x 10 solves the first phase. The printed
        // pitch becomes 1.05, and the three object groups switch as asserted.
        var output = Play(Level, WalkTo(2), "E", WalkTo(10), "show GameManager", "show just_phaseZero_objects", "show phaseOne_objects", "show phaseOne_objects_del");
        Assert.Contains("Puzzle solved/Phase1", output);
        Assert.Contains("pitch=1.05", output);
        Assert.Contains("phaseZero=False, phaseOne=True", output);
        Assert.Contains("just_phaseZero_objects: active False", output);
        Assert.Contains("phaseOne_objects: active True", output);
        Assert.Contains("phaseOne_objects_del: active False", output);
    }

    [Fact]
    public void SpaceSkipsEachPhaseInOrder()
    {
        var output = Play(Level, "Space", "wait 0.1", "show GameManager", "Space", "wait 0.1", "show GameManager",
            "Space", "wait 0.1", "show GameManager", "Space", "wait 0.1", "show GameManager", "show phaseFour_objects");
        // Each Space press skips one phase, so the pitches must appear in this order. The comma
        // after 1.1, 1.2 and 1.5 keeps a longer number such as 1.15 from matching.
        Assert.Matches("pitch=1.05(.|\n)*pitch=1.1,(.|\n)*pitch=1.2,(.|\n)*pitch=1.5,", output);
        Assert.Contains("phaseThree=False, phaseFour=True", output);
        Assert.Contains("phaseFour_objects: active True", output);
    }

    [Fact]
    public void TheEndZoneOpensTheCredits()
    {
        // D 456 takes the player to the end zone at x 19.
        var output = Play(Level, WalkTo(19));
        Assert.Contains("credits\nScene credits loaded", output);
    }

    [Fact]
    public void TheRoomFlickersAndTheKeyGlows()
    {
        var output = Play(Level, "show Lamp", "wait 2.1", "show Lamp");
        var intensities = Intensities(output);
        Assert.NotEqual(intensities[0], intensities[1]);
        // Two intensities printed 2.1 s apart must differ, and the three lines after the first one
        // must follow it in the order shown.
        Assert.Matches("Corutineischan\nAn\n(.|\n)*Aus\n(.|\n)*An\n", output);
    }

    [Fact]
    public void TheOlderKitTakesInspectsAndOpensTheKeypad()
    {
        // The --take-things argument runs the older kit. D 144 from x 4 moves the player six more
        // units, to the keypad at x 10. The final Escape must clear the prompts, so the last GUI
        // line printed is nothing.
        var output = Play($"{Level} --take-things", "R", "W 5", "R", "E", "wait 0.1", "show Cup", "F", WalkTo(4), "E", "wait 0.1", "show Statue", "F",
            "wait 0.1", "D 144", "wait 0.1", "E", "click 1", "click 2", "click 3", "click 4", "click Check", "E", "wait 0.1", "Escape", "wait 0.1");
        Assert.Contains("Take", output);
        Assert.Contains("Cup: active True, position (0.00, 1.50, 0.60)", output);
        Assert.Contains("Inspect", output);
        Assert.Contains("Statue: active True, position (4.00, 1.70, 0.50)", output);
        Assert.Contains("Right Code", output);
        Assert.DoesNotContain("Exception", output);
        Assert.Equal("GUI: nothing", output.Split('\n').Last(line => line.StartsWith("GUI:")));
    }
}
