/*
 * Builds the game's scenes in code and registers them with SceneManager: MainMenu, plus Level01
 * and Level02, which share one builder. Each builder creates GameObjects with the names, tags,
 * positions, parents and component fields that the scripts read. It also refills the clicks map
 * that Program.Run uses to turn "click NAME" into a handler call. The map is replaced at the start
 * of each builder, so only the loaded scene's handlers stay reachable, and the level builder adds
 * none. Small helpers create plain objects, colliders, labels, audio sources and clips, and each
 * returns what the next call needs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The game's scenes, built in code in place of Unity's scene files: names, tags and inspector fields as the scripts expect.
public static class Scenes
{
    // What a click on each toggle or button of the scene calls, as wired in the inspector.
    public static Dictionary<string, Action> clicks = new Dictionary<string, Action>();

    public static void Register()
    {
        if (SceneManager.sceneCountInBuildSettings == 0)
        {
            SceneManager.AddScene("MainMenu", MainMenu);
            // Both levels use the same builder, so Level01 and Level02 hold the same objects and
            // differ only in scene name.
            SceneManager.AddScene("Level01", Level);
            SceneManager.AddScene("Level02", Level);
        }
    }

    /// <summary>
    /// Objects start tagged Untagged, at the origin and with no parent. x, y and z are world
    /// coordinates, because the parent setter keeps the world pose and the position setter then
    /// converts to local space. An inactive object still exists and Program.Find can reach it, but
    /// the engine runs none of its scripts.
    /// </summary>
    private static GameObject New(string name, float x = 0f, float y = 0f, float z = 0f, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        GameObject o = new GameObject(name) { tag = tag };
        o.transform.parent = parent?.transform;
        o.transform.position = new Vector3(x, y, z);
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Program's touch and leave commands do nothing on an object without a Collider, so only
    /// objects given one, here or otherwise, react to contacts.
    /// </summary>
    private static GameObject Solid(GameObject o)
    {
        o.AddComponent<Collider>();
        return o;
    }

    /// <summary>
    /// A null parent leaves the label at the root. A white label with non-empty text shows up in
    /// every status line while it is active in the hierarchy.
    /// </summary>
    private static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = New(name, parent: parent).AddComponent<Text>();
        label.text = text;
        label.color = new Color(1f, 1f, 1f);
        return label;
    }

    private static AudioSource Audio(GameObject o, AudioClip clip)
    {
        AudioSource source = o.AddComponent<AudioSource>();
        source.clip = clip;
        return source;
    }

    private static AudioClip Clip(string name)
    {
        return new AudioClip { name = name, samples = 441000 };
    }

    private static void MainMenu()
    {
        // A new map replaces the old one, so the previous scene's handlers are dropped when this
        // scene is built.
        clicks = new Dictionary<string, Action>();
        MainMenuScript menu = New("MainMenu").AddComponent<MainMenuScript>();
        Audio(menu.gameObject, Clip("MenuMusic"));
        Toggle music = New("MusicToggle").AddComponent<Toggle>();
        Toggle german = New("GERToggle").AddComponent<Toggle>();
        Toggle english = New("ENGToggle").AddComponent<Toggle>();
        GameObject quit = New("Quit");
        quit.AddComponent<Button>();
        menu.MusicToggle = music.gameObject;
        menu.GERToggle = german.gameObject;
        menu.ENGToggle = english.gameObject;
        menu.MusicLabel = Label("MusicLabel", music.gameObject, "Musik").gameObject;
        menu.QuitLabel = Label("QuitLabel", quit, "Ende").gameObject;
        menu.CreditText = Label("CreditText", null, "von Sam Sample \n www.music.example").gameObject;
        // isOn is flipped before SwitchMusic runs, so the script reads the new state.
        clicks["MusicToggle"] = () => { music.isOn = !music.isOn; menu.SwitchMusic(); };
        // The language toggles are set as a pair, one on and the other off, before SwitchLanguage
        // reads them.
        clicks["GERToggle"] = () => { german.isOn = true; english.isOn = false; menu.SwitchLanguage(); };
        clicks["ENGToggle"] = () => { german.isOn = false; english.isOn = true; menu.SwitchLanguage(); };
        clicks["Quit"] = menu.QuitGame;
        // Creates Level01Button with LevNr 1 and Level02Button with LevNr 2, each with a green
        // Free and a grey Blocked material. The click key is the object's name, which is what
        // Program's click command looks up.
        for (int nr = 1; nr <= 2; nr++)
        {
            LevelButton button = New("Level0" + nr + "Button").AddComponent<LevelButton>();
            button.LevNr = nr;
            button.FreeMat = new Material { name = "Free", color = new Color(0f, 1f, 0f) };
            button.BlockMat = new Material { name = "Blocked", color = new Color(0.5f, 0.5f, 0.5f) };
            button.gameObject.AddComponent<Image>();
            // Program's click command lets a click through only while this Button is enabled.
            button.gameObject.AddComponent<Button>();
            clicks[button.name] = button.LoadLevel;
        }
    }

    private static void Level()
    {
        clicks = new Dictionary<string, Action>();
        // touch and leave use this name when no second object is given.
        GameObject player = Solid(New("vThirdPersonController", tag: "Player"));
        Solid(New("PlayerEmpty", parent: player, tag: "PlayerEmpty"));

        // The HUD
        GameObject canvas = New("Canvas");
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<CanvasScaler>().referenceResolution = new Vector2(1920f, 1080f);
        // Only StarPanel starts active, so labels under the other panels stay out of status lines
        // until their panel is switched on.
        GameObject rewindPanel = New("RewindPanel", parent: canvas, active: false);
        GameObject beamPanel = New("BeamPanel", parent: canvas, active: false);
        GameObject starPanel = New("StarPanel", parent: canvas);
        GameObject infoPanel = New("InfoPanel", parent: canvas, active: false);
        Text infoText = Label("InfoText", infoPanel);
        // Passing typeof(RectTransform) makes the transform a RectTransform.
        // GetComponent<RectTransform> can then find it, because the transform is itself one of the
        // object's components.
        GameObject timePanel = new GameObject("TimePanel", typeof(RectTransform));
        timePanel.transform.parent = canvas.transform;
        timePanel.GetComponent<RectTransform>().anchorMin = new Vector2(0.15f, 0f);
        GameObject slider = new GameObject("TimeSlider", typeof(RectTransform));
        slider.transform.parent = timePanel.transform;
        TimeSliderScript timeSlider = slider.AddComponent<TimeSliderScript>();
        timeSlider.MaxTime = 10f;
        timeSlider.MyCanvas = canvas.GetComponent<Canvas>();
        timeSlider.MyPanel = timePanel;

        GameObject music = New("Music");
        GameManager manager = New("GameManager").AddComponent<GameManager>();
        Audio(manager.gameObject, null);
        manager.currentDir = 1;
        manager.currentRewind = 1;
        manager.currentBeam = 1;
        manager.RewindPanel = rewindPanel;
        manager.RewindText = Label("RewindText", rewindPanel);
        manager.BeamPanel = beamPanel;
        manager.BeamText = Label("BeamText", beamPanel);
        manager.StarPanel = starPanel;
        manager.StarText = Label("StarText", starPanel);
        manager.InfoPanel = infoPanel;
        manager.InfoText = infoText;
        manager.Player = player;
        manager.Music = music;
        // ForwMain is the very clip given to the Music object's source; the other clips exist only
        // as the manager's fields.
        manager.ForwMain = Audio(music, Clip("ForwMain")).clip;
        manager.BackMain = Clip("BackMain");
        manager.RewindClip = Clip("RewindClip");
        manager.FailClip = Clip("FailClip");
        manager.SecClip = Clip("SecClip");
        manager.LevelCompleted = Clip("LevelCompleted");
        manager.GameCompleted = Clip("GameCompleted");

        // The ghost: a pelvis that replays the player's path, with the body parts it shows
        PlayerRewind pelvis = Solid(New("GhostPelvis", parent: New("Ghost"), tag: "PlayerRewind")).AddComponent<PlayerRewind>();
        pelvis.isPelvis = true;
        pelvis.OrigObject = player;
        pelvis.TimeSlider = slider;
        pelvis.ThisKoerper = New("Koerper", parent: pelvis.gameObject, active: false);
        pelvis.ThisLEye = New("LEye", parent: pelvis.gameObject, active: false);
        pelvis.ThisLLid = New("LLid", parent: pelvis.gameObject, active: false);
        pelvis.ThisREye = New("REye", parent: pelvis.gameObject, active: false);
        pelvis.ThisRLid = New("RLid", parent: pelvis.gameObject, active: false);
        pelvis.ThisTongue = New("Tongue", parent: pelvis.gameObject, active: false);
        pelvis.ThisLTeeth = New("LTeeth", parent: pelvis.gameObject, active: false);
        pelvis.ThisUTeeth = New("UTeeth", parent: pelvis.gameObject, active: false);
        manager.RewindHeldPelvis = pelvis.gameObject;

        // The cameras, and the final flight with its fireworks
        Camera normalCam = New("NormalCam", 0f, 5f, -10f).AddComponent<Camera>();
        normalCam.gameObject.AddComponent<AudioListener>();
        Camera finalCam = New("FinalCam", active: false).AddComponent<Camera>();
        finalCam.gameObject.AddComponent<AudioListener>();
        manager.PlayerCamera = normalCam;
        manager.NormalCam = normalCam;
        manager.FinalCam = finalCam;
        FinalScript flight = finalCam.gameObject.AddComponent<FinalScript>();
        flight.FinalCameraLerpTarget = New("FinalCamTarget", 0f, 20f, -30f);
        flight.FinalCameraLerpTarget.transform.rotation = Quaternion.Euler(30f, 0f, 0f);
        flight.Sunlight = New("Sun");
        flight.Sunlight.transform.rotation = Quaternion.Euler(50f, 0f, 0f);
        flight.Sunlight.AddComponent<LightRotator>();
        flight.SunlightLerpTarget = New("SunTarget");
        flight.SunlightLerpTarget.transform.rotation = Quaternion.Euler(10f, 0f, 0f);
        flight.Latal3D = New("Latal3D", 0f, -5f, 0f);
        flight.Latal3DLerpTarget = New("Latal3DTarget", 0f, 3f, 0f);
        flight.TimePanel = timePanel;
        flight.RewindPanel = rewindPanel;
        flight.BeamPanel = beamPanel;
        flight.StarPanel = starPanel;
        flight.InfoPanel = infoPanel;
        flight.LerpCamSpeed = 2f;
        flight.LerpLatal3DSpeed = 2f;
        FireWorkSound fireworks = New("FireWorks", parent: finalCam.gameObject).AddComponent<FireWorkSound>();
        fireworks.gameObject.AddComponent<ParticleSystem>();
        Audio(fireworks.gameObject, null);
        fireworks.SubSystem = New("SubSystem", parent: fireworks.gameObject).AddComponent<ParticleSystem>();
        fireworks.BirthAudio = Audio(New("BirthAudio", parent: fireworks.gameObject), null);
        fireworks.BirthSound = Clip("BirthSound");
        fireworks.BirthSoundOffset = Clip("BirthSoundOffset");
        fireworks.DieSound = Clip("DieSound");

        // The pickups' effect, cloned by each pickup, which turns its timer and sound on
        GameObject effect = New("PickupEffect", 0f, -100f, 0f);
        DestroyOverTime timer = effect.AddComponent<DestroyOverTime>();
        timer.lifetime = 1f;
        timer.enabled = false;
        Audio(effect, Clip("PickupSound")).enabled = false;

        // Builds a disabled IconTipps on its own object that writes to the shared InfoText,
        // holding the German and English tip, the colour values as passed and three seconds to
        // show.
        GameObject Tip(string name, string tip, string tipEnglish, float r, float g, float b)
        {
            IconTipps icon = New(name).AddComponent<IconTipps>();
            icon.enabled = false;
            icon.InfoText = infoText;
            icon.ShowTip = tip;
            icon.ShowTipENG = tipEnglish;
            icon.ShowColorR = r;
            icon.ShowColorG = g;
            icon.ShowColorB = b;
            icon.TimeToShow = 3f;
            return icon.gameObject;
        }

        // Places a star at (x, 1, 0), tagged StarPrefab, that shares the one pickup effect.
        StarRotator Star(string name, float x)
        {
            StarRotator star = New(name, x, 1f, 0f, tag: "StarPrefab").AddComponent<StarRotator>();
            star.pickupEffect_Star = effect;
            return star;
        }

        // Star1 at x = 5 is plain, Star2 at x = 7 carries a tip, and Star3 at x = 9 starts dim.
        Solid(Star("Star1", 5f).gameObject);
        StarRotator tipStar = Star("Star2", 7f);
        Solid(tipStar.gameObject);
        tipStar.WithTip = true;
        tipStar.gameObject.AddComponent<IconTippsGO>().ScriptObject = Tip("StarTip", "Ein Stern!", "A star!", 255f, 255f, 0f);
        GameObject dimStar = Star("Star3", 9f).gameObject;
        // Star3 gets no plain Collider, so GetComponent<Collider> finds this disabled
        // SphereCollider, and a touch on Star3 is ignored until a script enables it.
        dimStar.AddComponent<SphereCollider>().enabled = false;
        dimStar.AddComponent<MeshRenderer>().material = new Material { name = "Dim", color = new Color(0.3f, 0.3f, 0.3f) };
        New("StarShine", 9f, 1f, 0f, dimStar).AddComponent<ParticleSystem>();
        // The switch, two units along z from Star3, points at it through MyStar and holds the
        // Active material.
        StarAppearScript starSwitch = Solid(New("StarSwitch", 9f, 0f, 2f)).AddComponent<StarAppearScript>();
        starSwitch.MyStar = dimStar;
        starSwitch.ActiveMaterial = new Material { name = "Active", color = new Color(1f, 1f, 0f) };
        starSwitch.pickupEffect_starAppear = effect;

        RewindRotator rewindPickup = Solid(New("RewindPickup", -5f, 1f, 0f)).AddComponent<RewindRotator>();
        rewindPickup.pickupEffect_Rewind = effect;
        rewindPickup.WithTip = true;
        rewindPickup.gameObject.AddComponent<IconTippsGO>().ScriptObject = Tip("RewindTip", "Ein Rewind mehr!", "One more rewind!", 0f, 255f, 255f);

        // Key at x = -5 and KeyPlayer at x = -8 each get a keyhole 3 units and a door 4 units
        // further along z.
        KeyRotator key = Solid(New("Key", -5f, 1f, 5f)).AddComponent<KeyRotator>();
        key.pickupEffect_Key = effect;
        key.KeyHole = New("KeyHole", -5f, 1f, 8f);
        key.Door = New("Door", -5f, 0f, 9f);
        KeyOnlyPlayer playerKey = Solid(New("KeyPlayer", -8f, 1f, 5f)).AddComponent<KeyOnlyPlayer>();
        playerKey.pickupEffect_Key = effect;
        playerKey.KeyHole = New("KeyHole2", -8f, 1f, 8f);
        playerKey.Door = New("Door2", -8f, 0f, 9f);

        // The moving platform, the turning one and the ferris wheel
        MBAScript mover = New("MBA").AddComponent<MBAScript>();
        mover.StartPos = New("MBAStart", 10f, 0f, 0f);
        mover.StartPos.AddComponent<MeshRenderer>();
        mover.ZielPos = New("MBAGoal", 20f, 0f, 0f);
        mover.ZielPos.AddComponent<MeshRenderer>();
        mover.Block = New("MBABlock");
        mover.BlockChild = Solid(New("MBATrigger", parent: mover.Block));
        mover.BlockChild.AddComponent<MBAChildScript>();
        mover.Speed = 2f;
        // TurnPlatform at z = 10 gets Rspeed 30, and Riesenrad at z = 20 gets Rspeed 20. Each has
        // a solid child with its own script.
        GameObject turner = New("TurnPlatform", 0f, 0f, 10f);
        turner.AddComponent<MBRotateScript>().Rspeed = 30f;
        Solid(New("TurnTrigger", 0f, 0.5f, 10f, turner)).AddComponent<MBRotateChild>();
        GameObject wheel = New("Riesenrad", 0f, 5f, 20f);
        wheel.AddComponent<MBRotateScript>().Rspeed = 20f;
        // RefParent is a child of the wheel at the wheel's centre (0, 5, 20), one unit below the
        // roof.
        Solid(New("RiesenradDach", 0f, 6f, 20f, wheel)).AddComponent<RiesenradDach>().RefParent = New("RiesenradRef", 0f, 5f, 20f, wheel);

        // LevelTip writes to the same InfoText as the icon tips, and only its green value is set,
        // to 255.
        LevelTips levelTip = New("LevelTip").AddComponent<LevelTips>();
        levelTip.InfoText = infoText;
        levelTip.ShowTip = "Sammle alle Sterne!";
        levelTip.ShowTipENG = "Collect all the stars!";
        levelTip.ShowColorG = 255f;
        levelTip.TimeShow = 1f;
        levelTip.TimeToShow = 2f;

        // The dice with its face markers, the keys it shows, and its slot
        GameObject dice = Solid(New("Dice", 0f, 5f, 30f, tag: "DicePrefeab"));
        dice.AddComponent<RandomRotate>();
        dice.AddComponent<Rigidbody>();
        GambleScript gamble = dice.AddComponent<GambleScript>();
        gamble.WS1 = New("WS1", 0f, 5.5f, 30f, dice);
        gamble.WS2 = New("WS2", 0.5f, 5f, 30f, dice);
        gamble.WS3 = New("WS3", 0f, 5f, 30.5f, dice);
        gamble.WS4 = New("WS4", 0f, 5f, 29.5f, dice);
        gamble.WS5 = New("WS5", -0.5f, 5f, 30f, dice);
        gamble.WS6 = New("WS6", 0f, 4.5f, 30f, dice);
        // Key1 to Key6 stand in two rows of three, at z = 35 and z = 38, with x = 2, 4 and 6.
        gamble.Key1 = New("Key1", 2f, 1f, 35f);
        gamble.Key2 = New("Key2", 4f, 1f, 35f);
        gamble.Key3 = New("Key3", 6f, 1f, 35f);
        gamble.Key4 = New("Key4", 2f, 1f, 38f);
        gamble.Key5 = New("Key5", 4f, 1f, 38f);
        gamble.Key6 = New("Key6", 6f, 1f, 38f);
        gamble.AppearEffect = effect;
        // The slot's EinrastGO is the slot object itself, with DistThres 1.
        EinrastScript slot = Solid(New("DiceSlot", 3f, 0f, 30f)).AddComponent<EinrastScript>();
        slot.EinrastGO = slot.gameObject;
        slot.DistThres = 1f;

        GameObject ball = Solid(New("Ball", 0f, 0.5f, 40f));
        ball.AddComponent<Rigidbody>();
        // The ball gets a collider, a Rigidbody and kickforce 300.
        ball.AddComponent<SoccerScript>().kickforce = 300;
        Solid(New("Bomb", 12f, 1f, 0f, tag: "BombPrefab"));
    }
}
