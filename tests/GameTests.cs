/*
 * Each test loads a scene through Load, issues text commands through Program.Run (wait, touch,
 * leave, move, key, click, particles), then inspects objects, components, PlayerPrefs and the
 * sound lines written to the console. Console output goes into a per-instance writer that is never
 * cleared, so every Sounds count includes all earlier sounds of the same test. Objects are looked
 * up by name through Program.Find and Engine.Objects, so renaming a scene object breaks each test
 * that names it.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game through the example's scenes and commands, from a fresh scene and fresh PlayerPrefs.
public class GameTests
{
    private readonly StringWriter output = new StringWriter();

    /// <summary>
    /// xUnit creates a new instance for every test, so this reset runs before each one; with
    /// PlayerPrefs wiped, the menu tests expect Language, MusicOn and LevelsComp to read 1 after
    /// the first MainMenu load.
    /// </summary>
    public GameTests()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        Scenes.Register();
    }

    // Loads the scene, then runs the frame in which its scripts start.
    private static void Load(string scene, int language = 0)
    {
        // A language of 0 leaves any stored choice alone; by the assertions, 1 gives the German
        // texts and 2 the English ones.
        if (language > 0)
        {
            PlayerPrefs.SetInt("Language", language);
        }
        // LoadScene only records the name, and the stub loads it at the end of a frame, so one
        // Frame is spent on the switch before the second can start the new scripts.
        SceneManager.LoadScene(scene);
        Engine.Frame();
        Engine.Frame();
    }

    private static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            // A reply containing "error:" fails the test at that command, and the commands after
            // it in the same call are not issued.
            Assert.DoesNotContain("error:", Program.Run(command));
        }
    }

    // Touches the tip star first with the ghost, and all other stars once the tips have gone.
    private static void CollectStars()
    {
        // The order matters: Star3 counts only after StarSwitch has turned it on, so StarText
        // falls from 3 to 0 only if the switch is touched before Star3.
        Run("wait 0.2", "touch Star2 GhostPelvis", "wait 3.2", "touch Star1", "touch StarSwitch", "touch Star3");
    }

    private static GameObject O(string name) => Program.Find(name);
    private static T C<T>(string name) where T : Component => O(name).GetComponent<T>();
    /// <summary>
    /// Also true for a name that never existed, so a misspelled name passes silently.
    /// </summary>
    private static bool Gone(string name) => Engine.Objects.All(o => o.name != name);
    /// <summary>
    /// Counts only instantiated copies, named with the "(Clone)" suffix; the PickupEffect template
    /// itself stays in the scene and is not counted.
    /// </summary>
    private static int Effects => Engine.Objects.Count(o => o.name == "PickupEffect(Clone)");
    private static string Info => C<Text>("InfoText").text;
    private static GameManager Manager => C<GameManager>("GameManager");
    private static Transform Player => O("vThirdPersonController").transform;
    /// <summary>
    /// Matches whole lines, so BirthSoundOffset and BirthSound are counted apart even though one
    /// name starts with the other.
    /// </summary>
    private int Sounds(string clip) => output.ToString().Split('\n').Count(l => l.TrimEnd() == "sound: " + clip);

    /// <summary>
    /// ENGToggle stores Language 2 and relabels at once; a reload restores toggles and texts from
    /// the stored value.
    /// </summary>
    [Fact]
    public void MenuRestoresAndSwitchesTheLanguage()
    {
        Load("MainMenu");
        Assert.Equal(1, PlayerPrefs.GetInt("Language"));
        Assert.True(C<Toggle>("GERToggle").isOn);
        Run("click ENGToggle");
        Assert.Equal(2, PlayerPrefs.GetInt("Language"));
        Assert.Equal("Music", C<Text>("MusicLabel").text);
        Load("MainMenu");
        Assert.True(C<Toggle>("ENGToggle").isOn);
        Assert.False(C<Toggle>("GERToggle").isOn);
        Assert.Equal("Quit", C<Text>("QuitLabel").text);
        Assert.Equal("by Sam Sample \n www.music.example", C<Text>("CreditText").text);
        Run("click GERToggle");
        Assert.Equal("Ende", C<Text>("QuitLabel").text);
    }

    /// <summary>
    /// The toggle writes MusicOn and enables or disables the menu's AudioSource; a reload takes
    /// both from the pref.
    /// </summary>
    [Fact]
    public void MenuRestoresAndSwitchesTheMusic()
    {
        Load("MainMenu");
        Assert.Equal(1, PlayerPrefs.GetInt("MusicOn"));
        Run("click MusicToggle");
        Assert.Equal(0, PlayerPrefs.GetInt("MusicOn"));
        Assert.False(C<AudioSource>("MainMenu").enabled);
        Load("MainMenu");
        Assert.False(C<Toggle>("MusicToggle").isOn);
        Assert.False(C<AudioSource>("MainMenu").enabled);
        Run("click MusicToggle");
        Assert.True(C<AudioSource>("MainMenu").enabled);
    }

    [Fact]
    public void QuitEndsTheGame()
    {
        Load("MainMenu");
        Run("click Quit");
        Assert.False(Application.isPlaying);
    }

    /// <summary>
    /// With LevelsComp 1, Level02's button is grey and its click keeps the menu; LevelsComp 2
    /// enables it.
    /// </summary>
    [Fact]
    public void OnlyFreeLevelButtonsLoadTheirLevel()
    {
        Load("MainMenu");
        Assert.Equal(1, PlayerPrefs.GetInt("LevelsComp"));
        Assert.Equal(new Color(0f, 1f, 0f), C<Image>("Level01Button").color);
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f), C<Image>("Level02Button").color);
        Run("click Level02Button");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        PlayerPrefs.SetInt("LevelsComp", 2);
        Load("MainMenu");
        Assert.True(C<Button>("Level02Button").enabled);
        Run("click Level02Button");
        Assert.Equal("Level02", SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// The play position is mirrored against 441000 samples: 1000 samples in becomes 440000 in the
    /// BackMain clip.
    /// </summary>
    [Fact]
    public void RewindReversesTimeAndMirrorsTheMusic()
    {
        // On a wiped store Music starts inactive, as KeyUTogglesTheLevelMusic shows.
        PlayerPrefs.SetInt("MusicOn", 1);
        Load("Level01");
        C<AudioSource>("Music").timeSamples = 1000;
        Run("key R");
        Assert.Equal(1, Sounds("RewindClip"));
        Assert.Equal(-1, Manager.currentDir);
        Assert.False(O("RewindPanel").activeSelf);
        Assert.Equal("BackMain", C<AudioSource>("Music").clip.name);
        Assert.Equal(441000 - 1000, C<AudioSource>("Music").timeSamples);
    }

    /// <summary>
    /// The count starts at 1, the pickup makes it 2 and the first R uses one; the immediate second
    /// R only plays FailClip. Three seconds later R turns time forward (count 0), and the last R,
    /// with none left, plays neither clip.
    /// </summary>
    [Fact]
    public void RewindFailsWithinThreeSecondsAndDoesNothingWithNoneLeft()
    {
        Load("Level01");
        Run("touch RewindPickup", "key R", "key R");
        Assert.Equal(1, Sounds("FailClip"));
        Assert.Equal(-1, Manager.currentDir);
        Assert.Equal("1", C<Text>("RewindText").text);
        Run("wait 3", "key R", "wait 3", "key R");
        Assert.Equal(1, Manager.currentDir);
        Assert.Equal(2, Sounds("RewindClip"));
        Assert.Equal(1, Sounds("FailClip"));
    }

    /// <summary>
    /// The ghost appears once a path is recorded; R puts GhostPelvis at the newest point (x 2) and
    /// 0.2 s later at the older x 1. A later R ends the replay and hides Koerper again.
    /// </summary>
    [Fact]
    public void GhostReplaysThePlayersPathNewestFirst()
    {
        Load("Level01");
        Assert.False(O("Ghost").activeSelf);
        Run("wait 0.1", "move vThirdPersonController 1 0 0", "wait 0.2", "move vThirdPersonController 2 0 0", "wait 0.1");
        Assert.True(O("Ghost").activeSelf);
        Run("key R");
        Assert.Equal(2f, O("GhostPelvis").transform.position.x);
        Assert.False(O("Koerper").activeSelf);
        Run("wait 0.2");
        Assert.Equal(1f, O("GhostPelvis").transform.position.x);
        Assert.True(O("Koerper").activeSelf);
        Run("touch RewindPickup", "wait 3", "key R");
        Assert.False(O("Koerper").activeSelf);
        Assert.False(C<PlayerRewind>("GhostPelvis").isRewinding);
    }

    /// <summary>
    /// During the rewind F moves the player from x 9 to the ghost's x 3, height -0.72, and hides
    /// BeamPanel.
    /// </summary>
    [Fact]
    public void BeamPutsThePlayerAtTheGhostOnlyDuringARewind()
    {
        Load("Level01");
        Run("move vThirdPersonController 3 0 0", "wait 0.2", "key F");
        Assert.Equal("1", C<Text>("BeamText").text);
        Run("key R", "move vThirdPersonController 9 0 0", "key F");
        Assert.Equal(3f, Player.position.x);
        Assert.Equal(-0.72f, Player.position.y, 4);
        Assert.False(O("BeamPanel").activeSelf);
    }

    /// <summary>
    /// U sets MusicOn and plays ForwMain, a second U turns both off, and U during a rewind plays
    /// BackMain.
    /// </summary>
    [Fact]
    public void KeyUTogglesTheLevelMusic()
    {
        Load("Level01");
        Assert.False(O("Music").activeSelf);
        Run("key U");
        Assert.Equal(1, PlayerPrefs.GetInt("MusicOn"));
        Assert.Equal(1, Sounds("ForwMain"));
        Run("key U");
        Assert.False(O("Music").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("MusicOn"));
        Run("key R", "key U");
        Assert.Equal(1, Sounds("BackMain"));
    }

    /// <summary>
    /// After 1.1 s the level is rebuilt: StarText is back at 3 and Star1 exists again.
    /// </summary>
    [Fact]
    public void KeyNRestartsTheLevel()
    {
        Load("Level01", 1);
        Run("touch Star1", "key N");
        Assert.Equal("Level-Neustart", Info);
        Run("wait 1.1");
        Assert.Equal("3", C<Text>("StarText").text);
        Assert.False(Gone("Star1"));
    }

    /// <summary>
    /// At 5 s the slider lies between x 330 and 340; past its end time reverses by itself with
    /// three SecClip sounds, without spending a rewind (RewindText stays 1), and after 20 more
    /// seconds it turns forward with three more.
    /// </summary>
    [Fact]
    public void TimeSliderReversesTimeByItselfAtEitherEnd()
    {
        Load("Level01");
        Run("wait 5");
        Assert.InRange(O("TimeSlider").GetComponent<RectTransform>().anchoredPosition.x, 330f, 340f);
        Run("wait 5.1");
        Assert.Equal(-1, Manager.currentDir);
        Assert.Equal(1, Sounds("RewindClip"));
        Assert.Equal(3, Sounds("SecClip"));
        Assert.Equal("1", C<Text>("RewindText").text);
        Assert.True(C<PlayerRewind>("GhostPelvis").isRewinding);
        Run("wait 20");
        Assert.Equal(1, Manager.currentDir);
        Assert.False(C<PlayerRewind>("GhostPelvis").isRewinding);
        Assert.Equal(6, Sounds("SecClip"));
    }

    /// <summary>
    /// Finishing Level01 stores LevelsComp 2; Level02 loads about 2.16 s later, and finishing it
    /// stores 3 and switches from NormalCam to FinalCam.
    /// </summary>
    [Fact]
    public void CollectingAllStarsCompletesTheLevelsAndTheGame()
    {
        Load("Level01", 1);
        CollectStars();
        Assert.Equal("0", C<Text>("StarText").text);
        Assert.Equal("Level 1 abgeschlossen!", Info);
        Assert.Equal(2, PlayerPrefs.GetInt("LevelsComp"));
        Assert.Equal(1, Sounds("LevelCompleted"));
        Run("wait 2.04");
        Assert.Equal("Lade Level 2", Info);
        Run("wait 0.12");
        Assert.Equal("Level02", SceneManager.GetActiveScene().name);
        CollectStars();
        Run("wait 2.04");
        Assert.Equal("Alle Level abgeschlossen!", Info);
        Assert.Equal(3, PlayerPrefs.GetInt("LevelsComp"));
        Assert.Equal(1, Sounds("GameCompleted"));
        Assert.False(C<Camera>("NormalCam").enabled);
        Assert.True(O("FinalCam").activeSelf);
    }

    [Fact]
    public void LevelsCompIsNotLoweredByAnEarlierLevel()
    {
        PlayerPrefs.SetInt("LevelsComp", 3);
        Load("Level01");
        CollectStars();
        Assert.Equal(3, PlayerPrefs.GetInt("LevelsComp"));
    }

    /// <summary>
    /// About 4 s after the completion text, FinalCam and Latal3D are within 0.1 of their targets,
    /// the Sun, its rotator off, stands at 10 degrees about X, and the info panel has closed.
    /// </summary>
    [Fact]
    public void FinalFlightGlidesToItsTargets()
    {
        Load("Level02", 2);
        CollectStars();
        Run("wait 2.2");
        Assert.Equal("Game Completed!", Info);
        Assert.False(C<LightRotator>("Sun").enabled);
        Assert.False(O("TimePanel").activeSelf || O("RewindPanel").activeSelf || O("BeamPanel").activeSelf || O("StarPanel").activeSelf);
        Assert.True(O("InfoPanel").activeSelf);
        Run("wait 4");
        Assert.InRange(Vector3.Distance(O("FinalCam").transform.position, O("FinalCamTarget").transform.position), 0f, 0.1f);
        Assert.InRange(Vector3.Distance(O("Latal3D").transform.position, O("Latal3DTarget").transform.position), 0f, 0.1f);
        Assert.Equal(10f, O("Sun").transform.rotation.eulerAngles.x, 0);
        Assert.False(O("InfoPanel").activeSelf);
    }

    /// <summary>
    /// Sounds are checked after one more short wait, once the particle counts given by the commands
    /// have been seen; FireWorks particles give BirthSound, while the first SubSystem burst gives
    /// DieSound and BirthSoundOffset.
    /// </summary>
    [Fact]
    public void FireworksSoundWhenTheirParticlesAreBorn()
    {
        Load("Level02");
        CollectStars();
        Run("wait 2.2", "particles SubSystem 5", "wait 0.02");
        Assert.Equal(1, Sounds("DieSound"));
        Assert.Equal(1, Sounds("BirthSoundOffset"));
        Assert.Equal(0, Sounds("BirthSound"));
        Run("particles SubSystem 2", "particles FireWorks 3", "wait 0.02");
        Assert.Equal(1, Sounds("DieSound"));
        Assert.Equal(1, Sounds("BirthSound"));
    }

    /// <summary>
    /// The ghost's touch leaves the count at 1; the player's raises it to 2, removes the pickup
    /// with one effect and shows a cyan tip that clears, with its panel, about 3 s later.
    /// </summary>
    [Fact]
    public void RewindPickupAddsARewindForThePlayerOnlyAndShowsItsTip()
    {
        Load("Level01", 1);
        Run("wait 3.2", "touch RewindPickup GhostPelvis");
        Assert.Equal("1", C<Text>("RewindText").text);
        Run("touch RewindPickup", "wait 0.02");
        Assert.Equal("2", C<Text>("RewindText").text);
        Assert.True(Gone("RewindPickup"));
        Assert.Equal(1, Effects);
        Assert.Equal("Ein Rewind mehr!", Info);
        Assert.Equal(new Color(0f, 1f, 1f), C<Text>("InfoText").color);
        Run("wait 3.1");
        Assert.Equal("", Info);
        Assert.False(O("InfoPanel").activeSelf);
    }

    /// <summary>
    /// The clone exists after 0.9 s and is gone after 1.1 s, which brackets its lifetime.
    /// </summary>
    [Fact]
    public void PickupEffectsRemoveThemselvesAfterTheirLifetime()
    {
        Load("Level01");
        Run("touch Star1");
        Assert.True(C<AudioSource>("PickupEffect(Clone)").enabled);
        Run("wait 0.9");
        Assert.Equal(1, Effects);
        Run("wait 0.2");
        Assert.Equal(0, Effects);
        Assert.False(Gone("PickupEffect"));
    }

    /// <summary>
    /// Key opens for any toucher, here Bomb, removing key, keyhole and door with two effects;
    /// KeyPlayer ignores Bomb but opens for GhostPelvis.
    /// </summary>
    [Fact]
    public void KeysOpenTheirDoorsAndThePlayersKeyOnlyForThePlayerOrTheGhost()
    {
        Load("Level01");
        Run("touch Key Bomb");
        Assert.True(Gone("Key") && Gone("KeyHole") && Gone("Door"));
        Assert.Equal(2, Effects);
        Run("touch KeyPlayer Bomb");
        Assert.False(Gone("KeyPlayer"));
        Run("wait 0.2", "touch KeyPlayer GhostPelvis");
        Assert.True(Gone("KeyPlayer") && Gone("KeyHole2") && Gone("Door2"));
    }

    /// <summary>
    /// The switch colours Star3's material and StarShine yellow and removes itself with one effect;
    /// only then does touching Star3 lower StarText from 3 to 2.
    /// </summary>
    [Fact]
    public void StarSwitchTurnsItsStarOn()
    {
        Load("Level01");
        Run("touch Star3");
        Assert.Equal("3", C<Text>("StarText").text);
        Run("touch StarSwitch");
        Color active = new Color(1f, 1f, 0f);
        Assert.Equal(active, C<MeshRenderer>("Star3").material.color);
        Assert.Equal(active, C<ParticleSystem>("StarShine").main.startColor);
        Assert.True(Gone("StarSwitch"));
        Assert.Equal(1, Effects);
        Run("touch Star3");
        Assert.Equal("2", C<Text>("StarText").text);
    }

    /// <summary>
    /// The block carries the parented player from x 10 to 12 in 1 s and about 20 by the end, where
    /// the player is unparented; after R the block heads back below x 20.
    /// </summary>
    [Fact]
    public void MovingPlatformCarriesThePlayerAndJumpsBackAtEitherEnd()
    {
        Load("Level01");
        Run("move vThirdPersonController 10 0 0", "touch MBATrigger PlayerEmpty", "wait 1");
        Assert.Equal("MBABlock", Player.parent.name);
        Assert.Equal(12f, Player.position.x, 1);
        Run("wait 4.1");
        Assert.Null(Player.parent);
        Assert.Equal(20f, Player.position.x, 0);
        Run("key R", "wait 0.2");
        Assert.InRange(O("MBABlock").transform.position.x, 19f, 20f);
        Run("touch MBATrigger Bomb", "leave MBATrigger Bomb");
        Assert.Null(O("Bomb").transform.parent);
    }

    /// <summary>
    /// The platform carries the player on a circle of radius 3 about (0, 0, 10), and the Sun's X
    /// angle grows with time and shrinks after R.
    /// </summary>
    [Fact]
    public void TurningThingsTurnWithTimeAndCarryThePlayer()
    {
        Load("Level01");
        Run("move vThirdPersonController 3 0 10", "touch TurnTrigger PlayerEmpty", "wait 1");
        Assert.Equal("TurnPlatform", Player.parent.name);
        Assert.Equal(8.5f, Player.position.z, 1);
        Assert.Equal(3f, Vector3.Distance(Player.position, new Vector3(0f, 0f, 10f)), 3);
        Assert.InRange(O("Sun").transform.rotation.eulerAngles.x, 51f, 52f);
        Run("leave TurnTrigger PlayerEmpty", "touch RiesenradDach Bomb");
        Assert.Null(Player.parent);
        Assert.Equal("Riesenrad", O("Bomb").transform.parent.name);
        Run("key R", "wait 1");
        Assert.InRange(O("TurnPlatform").transform.rotation.eulerAngles.y, 0f, 3f);
        Assert.InRange(O("Sun").transform.rotation.eulerAngles.x, 50f, 50.5f);
    }

    /// <summary>
    /// The German tip shows in green after about 1 s and is cleared with its panel and LevelTip by
    /// about 3.1 s.
    /// </summary>
    [Fact]
    public void LevelTipShowsAndClearsItself()
    {
        Load("Level01", 1);
        Run("wait 1.04");
        Assert.Equal("Sammle alle Sterne!", Info);
        Assert.Equal(new Color(0f, 1f, 0f), C<Text>("InfoText").color);
        Run("wait 2.1");
        Assert.Equal("", Info);
        Assert.False(O("InfoPanel").activeSelf);
        Assert.False(O("LevelTip").activeSelf);
    }

    /// <summary>
    /// Star2's tip at 2 s takes over the panel: LevelTip is gone by 3.5 s while Star2's text stays.
    /// </summary>
    [Fact]
    public void LevelTipLeavesThePanelToAnotherTip()
    {
        Load("Level01");
        Run("wait 2", "touch Star2", "wait 1.5");
        Assert.False(O("LevelTip").activeSelf);
        Assert.Equal("A star!", Info);
        Assert.True(O("InfoPanel").activeSelf);
    }

    [Fact]
    public void EnglishTextsInTheLevel()
    {
        Load("Level01", 2);
        Run("wait 1.04");
        Assert.Equal("Collect all the stars!", Info);
        CollectStars();
        Assert.Equal("Level 1 Completed!", Info);
        Run("wait 2.04");
        Assert.Equal("Loading Level 2", Info);
        Run("wait 0.14", "key N");
        Assert.Equal("Restarting Level", Info);
    }

    /// <summary>
    /// Each entry pairs a start rotation with the two keys it should reveal; the assert compares a
    /// sequence, so the keys' order in Engine.Objects matters too.
    /// </summary>
    [Fact]
    public void DiceShowsTheKeyPairOfTheFaceThrownUp()
    {
        foreach ((Quaternion turn, string first, string second) in new[] { (Quaternion.identity, "Key1", "Key4"),
            (Quaternion.Euler(-90f, 0f, 0f), "Key2", "Key5"), (Quaternion.Euler(0f, 0f, -90f), "Key3", "Key6") })
        {
            Load("Level01");
            O("Dice").transform.rotation = turn;
            Run("wait 0.1");
            Assert.False(O(first).activeSelf);
            Run("move Dice 0 2.5 30", "wait 0.02");
            Assert.Equal(new[] { first, second }, Engine.Objects.Where(o => o.activeSelf && o.name.Length == 4 && o.name.StartsWith("Key")).Select(o => o.name));
            Assert.Equal(1, Effects);
        }
    }

    /// <summary>
    /// Five loads must all land within 0.5 degrees of quarter turns and not all alike; from (10,
    /// 85, 0) the slot ignores the player and snaps the Dice onto itself at y 90, x 0.
    /// </summary>
    [Fact]
    public void DiceStartsTurnedByQuarterTurnsAndSnapsIntoItsSlot()
    {
        Vector3[] starts = Enumerable.Range(0, 5).Select(_ => { Load("Level01"); return O("Dice").transform.rotation.eulerAngles; }).ToArray();
        Assert.All(starts, e => Assert.All(new[] { e.x, e.y, e.z }, a => Assert.InRange(MathF.Abs(MathF.IEEERemainder(a, 90f)), 0f, 0.5f)));
        Assert.True(starts.Distinct().Count() > 1);
        O("Dice").transform.rotation = Quaternion.Euler(10f, 85f, 0f);
        Run("touch DiceSlot Dice", "move vThirdPersonController 3.5 0 30", "touch DiceSlot");
        Assert.Equal(3.5f, O("vThirdPersonController").transform.position.x);
        Run("move Dice 3.5 0 30", "touch DiceSlot Dice");
        Assert.Equal(0f, Vector3.Distance(O("Dice").transform.position, O("DiceSlot").transform.position), 4);
        Vector3 snapped = O("Dice").transform.rotation.eulerAngles;
        Assert.Equal(90f, snapped.y, 2);
        Assert.InRange(MathF.Abs(MathF.IEEERemainder(snapped.x, 360f)), 0f, 0.5f);
    }

    /// <summary>
    /// Bomb's touch leaves the Ball's upward speed at 0; the player's sets it to 6.
    /// </summary>
    [Fact]
    public void BallIsKickedUpByThePlayerOnly()
    {
        Load("Level01");
        Run("touch Ball Bomb");
        Assert.Equal(0f, C<Rigidbody>("Ball").velocity.y);
        Run("touch Ball");
        Assert.Equal(6f, C<Rigidbody>("Ball").velocity.y, 3);
    }
}
