/*
 * Plays levels of the game through the same text commands the game's players send, then checks the
 * scene by object name. Start clears saved preferences, resets the time scale, installs and loads
 * a level, stores the helicopter choice and runs one frame before handing back the interface
 * controller. Flying builds on Start by skipping the fly-in, waiting out the tutorial dialogs and
 * pushing the power slider to full. Play sends each command through Program.Do and fails on the
 * first one that returns false. Tests run one at a time because they share PlayerPrefs,
 * Time.timeScale, the loaded level and Engine.Objects.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job played on the example's level, by the start's own commands.
/// </summary>
public class GameTests
{
    static Gameinterfacecontroller Start(string level, int heli = 1)
    {
        // Clearing every key first means values such as LocalRetry, Earning or GameOver left by an
        // earlier test cannot leak into this one.
        PlayerPrefs.DeleteAll();
        // Pause and crash tests leave the time scale at 0, so it is put back before the next level
        // loads.
        Time.timeScale = 1;
        Level.Install();
        Engine.Load(level);
        // The choice is stored after the load but before the first frame, and the selection test
        // checks that it still takes effect.
        PlayerPrefs.SetInt("Heli Selection", heli);
        Engine.Frame();
        return Find("Game Interface").GetComponent<Gameinterfacecontroller>();
    }

    /// <summary>Started, the fly-in skipped, the dialogs over and powered up.</summary>
    static Gameinterfacecontroller Flying(string level)
    {
        Gameinterfacecontroller c = Start(level);
        // In Level1 the slider appears between 6.5 and 7.1 seconds after skipping (2.9 + 3 + 0.6 +
        // 0.6), so waiting 8 seconds clears the longest tutorial before "slide 1" gives full
        // power.
        Play("click skip", "wait 8", "slide 1");
        return c;
    }

    static void Play(params string[] lines)
    {
        foreach (string line in lines)
        {
            // The first word is the verb and the rest are its arguments, so "stick 1 1" gives
            // stick with ["1", "1"], and "enter Drop Trigger" passes the name split into "Drop"
            // and "Trigger".
            string[] words = line.Split(' ');
            // The command line is the assertion message, so a failure names the step that
            // Program.Do refused.
            Assert.True(Program.Do(words[0], words.Skip(1).ToArray()), line);
        }
    }

    /// <summary>
    /// First throws when no object has the name, and with duplicates the earliest in Engine.Objects
    /// wins.
    /// </summary>
    static GameObject Find(string name) => Engine.Objects.First(o => o.name == name);
    /// <summary>
    /// activeSelf reads only the object's own flag, not whether its parents are active.
    /// </summary>
    static bool Shown(string name) => Find(name).activeSelf;
    static string Text(string name) => Find(name).GetComponent<Text>().text;
    static bool Plays(string name, string clip) => Find(name).GetComponent<Animation>().IsPlaying(clip);
    static bool Sounds(string name) => Find(name).GetComponent<AudioSource>().isPlaying;
    /// <summary>
    /// Exact name match, so spawned copies are counted under their "(Clone)" names.
    /// </summary>
    static int Count(string name) => Engine.Objects.Count(o => o.name == name);
    /// <summary>
    /// The helicopter's position is read from the object named ParentHingeJoint, which the start
    /// links to the chosen helicopter's Rigidbody.
    /// </summary>
    static Vector3 Heli => Find("ParentHingeJoint").transform.position;

    [Fact]
    public void LevelStartShowsTheSelectedHelicopterWithControlsOff()
    {
        Gameinterfacecontroller c = Start("Level2");
        Assert.True(c.helicopters[0].activeSelf);
        Assert.Same(c.helicopters[0].GetComponent<Rigidbody>(), Find("ParentHingeJoint").GetComponent<HingeJoint>().connectedBody);
        Assert.Equal(0f, Find("Top Blades").GetComponent<Animation>()["topBlades4th"].speed);
        Assert.Equal(0f, Find("Back Blades").GetComponent<Animation>()["backBlades4th"].speed);
        // Before power-up the first material is opaque and the second fully transparent.
        Assert.Equal((1f, 0f), (c.mat[0].color.a, c.mat2[0].color.a));
        // Ammo counts are shown with two digits, so 3 guided missiles read "03".
        Assert.Equal(("12", "03"), (Text("Missiles Count"), Text("Guided Missiles Count")));
        Assert.False(Shown("Save Me"));
        // A fresh start grants one retry, which the Save Me offer spends.
        Assert.Equal(1, PlayerPrefs.GetInt("LocalRetry"));
        Assert.False(c.joypad.activeSelf || c.pausepad.activeSelf || c.gun.activeSelf || c.crossHair[0].activeSelf || c.time.status);
        Assert.NotNull(c.pauseDialog.GetComponent<Image>().sprite);
    }

    [Fact]
    public void FlyInKeepsControlsOffUntilTheCameraIsReadyAndSkipEndsIt()
    {
        Gameinterfacecontroller c = Start("Level1");
        Play("wait 1");
        Assert.True(Shown("Skip"));
        // One second in, the camera is still flying in, so the stick is not ready and the joypad
        // stays hidden.
        Assert.False(c.jsScript.ready || c.joypad.activeSelf);
        Play("click skip");
        Assert.True(c.jsScript.ready);
        Assert.False(Shown("Skip"));
        Assert.True(Plays("How To Fly", "bigDialogAnimations"));

        // Without a skip, Level2's camera is ready by 5.1 seconds.
        c = Start("Level2");
        Play("wait 5.1");
        Assert.True(c.jsScript.ready);
    }

    [Fact]
    public void Level1TutorialShowsHowToFlyThenLegendsThenTheSlider()
    {
        Start("Level1");
        Play("click skip", "wait 2.9");
        Assert.True(Shown("How To Fly"));
        Play("wait 3");
        Assert.False(Shown("How To Fly"));
        Assert.True(Shown("Legends") && Plays("Legends", "bigDialogAnimations"));
        Play("wait 0.6");
        Assert.False(Shown("Legends") || Shown("Power Slider"));
        Play("wait 0.6");
        Assert.True(Shown("Power Slider"));
        // Level1's slider comes without the rings, and Level2 jumps straight to the slider 0.1
        // seconds after the skip.
        Assert.False(Shown("Ring1") || Shown("Ring2"));

        Start("Level2");
        Play("click skip", "wait 0.1");
        Assert.True(Shown("Power Slider"));
        Assert.False(Shown("Ring1"));
    }

    [Fact]
    public void PoweringUpSpinsTheBladesThenHandsOverTheControls()
    {
        Gameinterfacecontroller c = Start("Level2");
        // Half power sets the blade speeds and the engine pitch to the slider value.
        Play("click skip", "wait 0.1", "slide 0.5");
        Assert.Equal(0.5f, Find("Top Blades").GetComponent<Animation>()["topBlades4th"].speed);
        Assert.Equal(0.5f, Find("Back Blades").GetComponent<Animation>()["backBlades4th"].speed);
        Assert.Equal(0.5f, Find("Engine").GetComponent<AudioSource>().pitch);
        // The first alpha follows 1 - power and the second follows power / 2: at 0.5 that gives
        // 0.5 and 0.25, and at full power 0 and 0.5.
        Assert.Equal((0.5f, 0.25f), (c.mat[0].color.a, c.mat2[0].color.a));
        Assert.Equal("Transparent/Diffuse", c.mat[0].shader.name);
        Assert.False(c.joypad.activeSelf);

        // Only full power hides the slider and turns on the joypad, pause button, gun, crosshair
        // and timer.
        Play("slide 1");
        Assert.False(Shown("Power Slider"));
        Assert.True(c.joypad.activeSelf && c.pausepad.activeSelf && c.gun.activeSelf && c.crossHair[0].activeSelf && c.time.status);
        Assert.Same(Find("Values"), Find("ParentHingeJoint").GetComponent<Helicopter_Physics>().mwogController);
        // With the stick fully over for one second, the helicopter moves about 10 units along x
        // and the altitude label reads 30.
        Play("stick 1 1", "wait 1");
        Assert.InRange(Heli.x, 9.9f, 10.4f);
        Assert.Equal("30", Text("Altitude"));
    }

    [Fact]
    public void PauseStopsTheGameAndPlayOnResumesIt()
    {
        Gameinterfacecontroller c = Flying("Level2");
        Play("click enableGameDialog");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("Pause Dialog") && Shown("Pause Background"));
        Assert.False(c.joypad.activeSelf || c.gun.activeSelf || Shown("X Symbol") || Sounds("Music"));
        int seconds = c.time.seconds;
        // The timer is frozen while paused, so two waited seconds change nothing.
        Play("wait 2");
        Assert.Equal(seconds, c.time.seconds);

        // After resuming, 1.1 seconds take exactly one second off the countdown, and Level2 keeps
        // the missile button hidden.
        Play("click disableGameDialog", "wait 1.1");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("Pause Dialog") || Shown("Missiles"));
        Assert.True(c.joypad.activeSelf && c.gun.activeSelf && Shown("X Symbol") && Sounds("Music"));
        Assert.Equal(seconds - 1, c.time.seconds);
    }

    [Fact]
    public void HelpTurnsItsPagesAndBackPlaysOn()
    {
        Gameinterfacecontroller c = Flying("Level2");
        Play("click enableHelpDialog");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("How To Fly") && Shown("Next") && Shown("Back"));
        Assert.False(Shown("Previous") || c.joypad.activeSelf);
        Assert.Equal("返回", Text("Back Label"));
        Assert.NotNull(Find("Back Label").GetComponent<Text>().font);
        // Help has two pages: Next shows only on How To Fly and Previous only on Legends.
        Play("click nextHelp");
        Assert.True(Shown("Legends") && Shown("Previous"));
        Assert.False(Shown("How To Fly") || Shown("Next"));
        Play("click preHelp");
        Assert.True(Shown("How To Fly") && Shown("Next"));
        Assert.False(Shown("Legends") || Shown("Previous"));
        Play("click disableHelpDialog");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("How To Fly") || Shown("Next") || Shown("Back"));
        Assert.True(c.joypad.activeSelf);
    }

    [Fact]
    public void WeaponsAreChosenAndFired()
    {
        Gameinterfacecontroller c = Flying("Level18");
        // A quarter second of firing spawns between 2 and 4 bullets, and after stopping the bullet
        // count stays the same for a full second.
        Play("click fireMachineGun", "wait 0.25");
        Assert.InRange(Count("Bullet(Clone)"), 2, 4);
        Assert.True(Sounds("Heli1 Gun"));
        Play("click stopMachineGun");
        int bullets = Count("Bullet(Clone)");
        Play("wait 1");
        Assert.Equal(bullets, Count("Bullet(Clone)"));

        Play("click selectMissile");
        // Selecting a weapon shows its sight, hides the others, plays selectAmmo on it, plays
        // unactive on the deselected weapon and plays the selection sound.
        Assert.True(Shown("Missile Sight") && Plays("Missiles", "selectAmmo") && Plays("Guns", "unactive") && Sounds("Missiles"));
        Assert.False(Shown("Gun Sight"));
        Play("click fireMissile");
        // One launch takes the stock from 12 to 11, updates the label and spawns a single rocket.
        Assert.Equal((11, "11", 1), (c.lmissileCount, Text("Missiles Count"), Count("Rocket(Clone)")));

        Play("click selectGmissile");
        Assert.True(Shown("Guided Sight") && Plays("Guided Missiles", "selectAmmo"));
        Assert.False(Shown("Missile Sight"));
        Play("click fireGuidedMissile");
        Assert.Equal((2, "02"), (c.lgmissileCount, Text("Guided Missiles Count")));
        // The guided missile is spawned with a yaw between 36 and 38 degrees.
        Assert.InRange(Find("Guided Missile(Clone)").transform.rotation.eulerAngles.y, 36f, 38f);
        Assert.True(Sounds("Heli1 Guided System"));

        Play("click selectGun");
        Assert.True(Shown("Gun Sight") && Plays("Guns", "selectAmmo"));
        Assert.False(Shown("Guided Sight"));
    }

    [Fact]
    public void MenuAndRestartLoadTheirLevels()
    {
        Gameinterfacecontroller c = Flying("Level2");
        // The Save Me offer spends the retry before the restart, so LocalRetry being 1 again and a
        // new controller show that the level was rebuilt, with its fly-in and Skip button back.
        Play("crash", "click Yes", "click enableGameDialog", "click restartLevel", "wait 0.1");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("Level2", Application.loadedLevelName);
        Assert.NotSame(c, Find("Game Interface").GetComponent<Gameinterfacecontroller>());
        Assert.Equal(1, PlayerPrefs.GetInt("LocalRetry"));
        Assert.True(Shown("Skip"));

        Play("click enableGameDialog", "click loadMainMenu");
        Assert.Equal(1f, Time.timeScale);
        // The main menu is level index 0 and leaves no objects in the engine.
        Assert.Equal(("Main Menu", 0), (Application.loadedLevelName, Application.loadedLevel));
        Assert.Empty(Engine.Objects);
    }

    [Fact]
    public void CrashOffersSaveMeOnceAndNoLosesTheLevel()
    {
        Flying("Level2");
        Play("crash");
        // A crash pauses the game and shows the Save Me offer.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("Save Me"));
        Play("click Yes");
        // Yes resumes and uses up the only retry.
        Assert.Equal((1f, 0), (Time.timeScale, PlayerPrefs.GetInt("LocalRetry")));
        Assert.False(Shown("Save Me"));

        // With no retry left, a second crash goes straight to Game Over with LevelFailed and the
        // time scale restored.
        Play("crash");
        Assert.Equal(("Game Over", "LevelFailed", 1f), (Application.loadedLevelName, PlayerPrefs.GetString("GameOver"), Time.timeScale));

        Flying("Level2");
        // No also fails the level, with the same result.
        Play("crash", "click No");
        Assert.Equal(("Game Over", "LevelFailed", 1f), (Application.loadedLevelName, PlayerPrefs.GetString("GameOver"), Time.timeScale));
    }

    [Fact]
    public void DropZoneHoistsBothPeopleAndEachReachingTheHelicopterScores()
    {
        Gameinterfacecontroller c = Flying("Level2");
        Play("stick 1 0", "enter Drop Trigger");
        // Entering the drop zone hides its marker and takes the controls away while the hoist
        // runs.
        Assert.False(Shown("Drop Zone") || c.joypad.activeSelf || c.jsScript.ready);
        Vector3 braked = Heli;
        float low = Find("Person2").transform.position.y;
        Play("wait 1");
        // Even with the stick held over, the helicopter does not move during the hoist.
        Assert.Equal(braked, Heli);
        Assert.Same(Find("Person1 Hook").transform, Find("Person1").transform.parent);
        Assert.True(Find("Person2").transform.position.y > low + 1);
        // The stick's target is pointed at Person1 so the later check can see the rescue set temp
        // to that same transform.
        c.jsScript.target = Find("Person1").transform;
        int seconds = c.time.seconds;

        Play("enter Person1");
        RescueCount rescued = Find("Rescued").GetComponent<RescueCount>();
        Rescuer_Look look = Find("Rescuer Look").GetComponent<Rescuer_Look>();
        // One rescue adds 20 to Earning, sets the rescuer's counter to 1 and adds 10 seconds to
        // the timer.
        Assert.Equal((1, 20, 1, seconds + 10), (rescued.ResuedPeople, PlayerPrefs.GetInt("Earning"), look.i, c.time.seconds));
        Assert.Equal("1", Text("Rescued"));
        Assert.Same(c.jsScript.temp, c.jsScript.target);
        Assert.True(c.jsScript.ready && c.joypad.activeSelf);
        Assert.False(Shown("Person1 Rope") || Shown("Person1") || Shown("Person1 Blip"));
        Play("wait 1");
        // After the rescue the controls return, and the still-held stick moves the helicopter more
        // than 9 units in one second.
        Assert.True(Heli.x > braked.x + 9);

        Play("enter Person2");
        // The second rescue raises the count and earnings again but leaves the rescuer's counter
        // at 1.
        Assert.Equal((2, 40, 1), (rescued.ResuedPeople, PlayerPrefs.GetInt("Earning"), look.i));
        Assert.False(Shown("Person2"));
    }

    [Fact]
    public void HelicopterAtTheFinishCompletesTheLevel()
    {
        Flying("Level2");
        Play("wait 2", "enter Finish Zone");
        // The finish loads Game Over with LevelComplete and stores 118 under Time.
        Assert.Equal(("Game Over", "LevelComplete", 118), (Application.loadedLevelName, PlayerPrefs.GetString("GameOver"), PlayerPrefs.GetInt("Time")));
    }

    [Fact]
    public void HeliSelectionPicksTheHelicopterAndItsParts()
    {
        // Helicopters 2 and 3 use the same blade clip names, and only helicopter 1 has its own.
        foreach ((int heli, string top, string back) in new[] { (1, "topBlades4th", "backBlades4th"), (2, "top_blades_2nd Heli", "tail_2nd Helicopter"), (3, "top_blades_2nd Heli", "tail_2nd Helicopter") })
        {
            Gameinterfacecontroller c = Start("Level2", heli);
            // Only the chosen helicopter is active.
            Assert.Equal(new[] { heli == 1, heli == 2, heli == 3 }, c.helicopters.Select(h => h.activeSelf));
            Assert.Same(c.helicopters[heli - 1].GetComponent<Rigidbody>(), Find("ParentHingeJoint").GetComponent<HingeJoint>().connectedBody);
            Assert.Equal((0f, 0f), (Find("Top Blades").GetComponent<Animation>()[top].speed, Find("Back Blades").GetComponent<Animation>()[back].speed));
            Assert.Equal((1f, 0f), (c.mat[heli - 1].color.a, c.mat2[heli - 1].color.a));
            Play("click skip", "wait 0.1", "slide 1", "click fireMachineGun", "click selectGmissile");
            c.lgmissileCount = 1;
            Play("click fireGuidedMissile", "click selectMissile", "click fireMissile");
            // Each weapon plays the sound that belongs to the chosen helicopter, and the crosshair
            // matching it is shown.
            Assert.True(c.crossHair[heli - 1].activeSelf && Sounds("Heli" + heli + " Gun") && Sounds("Heli" + heli + " Rocket Launcher") && Sounds("Heli" + heli + " Guided System"));
            Assert.Equal((0f, 0.5f), (c.mat[heli - 1].color.a, c.mat2[heli - 1].color.a));
        }
    }

    [Fact]
    public void MissilesComeFromLevelIndex8AndGuidedMissilesFrom18()
    {
        // Missiles appear from Level8 and guided missiles from Level18, and pausing or opening
        // help must give back the same visibility.
        foreach ((string level, bool missiles, bool guided) in new[] { ("Level7", false, false), ("Level8", true, false), ("Level17", true, false), ("Level18", true, true) })
        {
            Flying(level);
            Assert.Equal((missiles, guided), (Shown("Missiles"), Shown("Guided Missiles")));
            Play("click enableGameDialog", "click disableGameDialog");
            Assert.Equal((missiles, guided), (Shown("Missiles"), Shown("Guided Missiles")));
            Play("click enableHelpDialog", "click disableHelpDialog");
            Assert.Equal((missiles, guided), (Shown("Missiles"), Shown("Guided Missiles")));
        }
    }

    [Fact]
    public void FiringWithNoneLeftOnlyPlaysTheSound()
    {
        Gameinterfacecontroller c = Flying("Level18");
        c.lmissileCount = 0;
        c.lgmissileCount = 0;
        // With nothing left, firing plays the sight's sound, spawns nothing and leaves both counts
        // at 0.
        Play("click fireMissile", "click fireGuidedMissile");
        Assert.True(Sounds("Missile Sight") && Sounds("Guided Sight"));
        Assert.Equal((0, 0, 0, 0), (c.lmissileCount, c.lgmissileCount, Count("Rocket(Clone)"), Count("Guided Missile(Clone)")));
    }

    [Fact]
    public void ChoosingTheChosenWeaponChangesNothing()
    {
        Flying("Level18");
        // The gun is already chosen after Flying, so choosing it again plays neither its sound nor
        // its animation.
        Play("click selectGun");
        Assert.False(Sounds("Guns") || Plays("Guns", "selectAmmo"));
        Assert.True(Shown("Gun Sight"));
    }

    [Fact]
    public void AColliderThatIsNotTheHelicoptersChangesNothing()
    {
        Flying("Level2");
        // A collider on an object that is not the helicopter must leave the drop zone, the person
        // and the finish untouched.
        Collider rock = new GameObject("Rock").AddComponent<Collider>();
        Find("Drop Trigger").SendMessage("OnTriggerEnter", rock);
        Assert.True(Shown("Drop Zone"));
        Play("enter Drop Trigger", "wait 0.1");
        Find("Person1").SendMessage("OnTriggerEnter", rock);
        Find("Finish Zone").SendMessage("OnTriggerEnter", rock);
        Play("wait 0.1");
        Assert.True(Shown("Person1"));
        Assert.False(Plays("Person1", "applause3"));
        // The rescue count, level and game-over key are unchanged, and GameOver is still empty
        // after being cleared at start.
        Assert.Equal((0, "Level2", ""), (Find("Rescued").GetComponent<RescueCount>().ResuedPeople, Application.loadedLevelName, PlayerPrefs.GetString("GameOver")));
    }

    [Fact]
    public void Level11ShowsItsSignOnceForSevenSeconds()
    {
        Flying("Level11");
        Play("enter Person1");
        Assert.True(Shown("four") && Plays("Person1", "applause3"));
        // The sign stays up through 6.9 seconds and is gone once 7.1 have passed.
        Play("wait 6.9");
        Assert.True(Shown("four"));
        Play("wait 0.2", "exit Person1");
        Assert.False(Shown("four"));
        // Leaving Person1 switches the person to the run_panik clip.
        Assert.True(Plays("Person1", "run_panik"));
        Play("enter Person1");
        // The sign is shown only once per level, and Level12 has none.
        Assert.False(Shown("four"));

        Flying("Level12");
        Play("enter Person1");
        Assert.False(Shown("four"));
    }
}
