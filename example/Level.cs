/*
 * Registers twenty-two level names and a builder with Engine. The builder makes nothing for names
 * that don't start with "Level". For the rest it builds, in order: the interface root with its
 * controller, the helicopter root with its physics child, three hidden helicopters with their
 * weapons, the interface widgets, the camera and a drop zone with two people. The controller's
 * arrays are filled in parallel, so entry i of each belongs to helicopter i+1. Hidden objects, and
 * everything under them, can't be reached by GameObject.Find until shown. The timer, the joypad
 * and the physics object are each handed to several consumers, which all share the one instance.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The example's part of the host: the build list and a builder that makes each level's objects,
/// wired as the level's scene would wire them. "Main Menu" and "Game Over" are empty scenes.
/// </summary>
public static class Level
{
    /// <summary>
    /// Hands the build list and the builder to the engine.
    /// </summary>
    public static void Install()
    {
        // The list's order sets Application.loadedLevel through IndexOf: "Main Menu" is 0,
        // "Level1" to "Level20" are 1 to 20, and "Game Over" is 21.
        Engine.levels = new List<string> { "Main Menu" };
        for (int i = 1; i <= 20; i++)
        {
            Engine.levels.Add("Level" + i);
        }
        Engine.levels.Add("Game Over");
        // Engine.Load calls this with the level's name after clearing the previous scene's
        // objects.
        Engine.builder = Build;
    }

    /// <summary>
    /// A new object starts at the origin; zeroing localPosition after parenting puts it on its
    /// parent's world position, so a child of an object at (0,20,0) sits at (0,20,0).
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", bool shown = true)
    {
        GameObject made = new GameObject(name) { tag = tag };
        if (parent != null)
        {
            made.transform.parent = parent.transform;
            made.transform.localPosition = Vector3.zero;
        }
        made.SetActive(shown);
        return made;
    }

    /// <summary>
    /// With sound, an AudioSource goes on the same object, which csGun and csGuidedSystem reach
    /// through GetComponent when they fire.
    /// </summary>
    static T Add<T>(string name, GameObject parent, bool sound = false) where T : Component, new()
    {
        GameObject made = Make(name, parent);
        if (sound)
        {
            made.AddComponent<AudioSource>();
        }
        return made.AddComponent<T>();
    }

    /// <summary>
    /// A weapon button: its sound, its animation and a child Text for the ammo.
    /// </summary>
    static GameObject Button(string name, GameObject parent)
    {
        // The ammo Text sits on a child named name + " Count", for example "Guns Count".
        GameObject button = Add<Animation>(name, parent, true).gameObject;
        Make(name + " Count", button).AddComponent<Text>();
        return button;
    }

    public static void Build(string level)
    {
        // Any other name, such as "Main Menu" or "Game Over", loads as a scene with no objects.
        if (!level.StartsWith("Level"))
        {
            return;
        }
        GameObject ui = Make("Game Interface");
        Gameinterfacecontroller c = ui.AddComponent<Gameinterfacecontroller>();
        GameObject root = Make("Final Heli Prefab Finals");
        GameObject physics = Make("ParentHingeJoint", root);
        physics.AddComponent<HingeJoint>();
        physics.AddComponent<Helicopter_Physics>();
        // The root stays at the origin, so the physics object's local and world positions are both
        // (0,20,0), and Altitude starts by showing 20.
        physics.transform.position = new Vector3(0, 20, 0);

        // These templates are hidden and unparented; weapons copy them through Instantiate when
        // they fire.
        GameObject bullet = Make("Bullet", null, "Untagged", false);
        GameObject rocket = Make("Rocket", null, "Untagged", false);
        GameObject guidedMissile = Make("Guided Missile", null, "Untagged", false);
        GameObject target = Make("Target");
        target.transform.position = new Vector3(60, 10, 80);
        // All seven arrays have length 3 and are indexed alike, helicopter i+1 at index i.
        c.helicopters = new GameObject[3];
        c.machineGun = new csGun[3];
        c.rocket = new csGun[3];
        c.guided = new csGuidedSystem[3];
        c.mat = new Material[3];
        c.mat2 = new Material[3];
        c.crossHair = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            string heli = "Heli" + (i + 1);
            // Because the helicopter is hidden, its gun, launcher and guided-system children are
            // out of reach too, since shown-ness follows the parents.
            // GameObject.FindGameObjectWithTag("Player") finds only a shown one.
            c.helicopters[i] = Make(heli, root, "Player", false);
            c.helicopters[i].AddComponent<Rigidbody>();
            c.helicopters[i].AddComponent<Collider>();
            c.machineGun[i] = Add<csGun>(heli + " Gun", c.helicopters[i], true);
            c.machineGun[i].projectile = bullet;
            c.rocket[i] = Add<csGun>(heli + " Rocket Launcher", c.helicopters[i], true);
            c.rocket[i].projectile = rocket;
            c.guided[i] = Add<csGuidedSystem>(heli + " Guided System", c.helicopters[i], true);
            c.guided[i].guidedMissile = guidedMissile;
            c.guided[i].target = target.transform;
            // Each material gets its own name so its alpha can be told apart, for example "Heli2
            // Body" and "Heli2 Glow".
            c.mat[i] = new Material(Shader.Find("Diffuse")) { name = heli + " Body" };
            c.mat2[i] = new Material(Shader.Find("Transparent/Diffuse")) { name = heli + " Glow" };
            c.crossHair[i] = Make(heli + " Cross-hair", ui);
        }
        // The tags let other code find these objects by tag; the "model" tag is the one the crash
        // command looks for.
        Make("Top Blades", root, "blades").AddComponent<Animation>();
        Make("Back Blades", root, "bblades").AddComponent<Animation>();
        // The engine sound is playing from the moment the level is built.
        Make("Engine", root, "Heli").AddComponent<AudioSource>().Play();
        Make("Model", root, "model").AddComponent<HeliDest>().SaveMe = Make("Save Me", ui, "Save Me");
        GameObject board = Make("Score Board", ui, "ScoreBoard");
        board.AddComponent<Animation>();
        board.AddComponent<AudioSource>();

        c.joypad = Make("Joypad", ui);
        // "Values" is the stick: moving its local position is how stick input reaches the game.
        Make("Values", c.joypad);
        c.pausepad = Make("Pause Pad", ui);
        // Hidden widgets such as this dialog can't be found by name until the controller shows
        // them.
        c.pauseDialog = Make("Pause Dialog", ui, "Untagged", false);
        c.pauseDialog.AddComponent<Image>();
        c.pauseButton = Make("Pause Button", ui);
        c.pauseBackground = Make("Pause Background", ui, "Untagged", false);
        c.addIcon = Make("Add Icon", ui, "Untagged", false);
        c.howTofly = Add<Animation>("How To Fly", ui).gameObject;
        c.legends = Add<Animation>("Legends", ui).gameObject;
        c.HeliPowerUpSlider = Make("Power Slider", ui, "Untagged", false);
        c.Skip = Make("Skip", ui, "Untagged", false);
        c.rings = new[] { Make("Ring1"), Make("Ring2") };
        c.clips = new[] { Make("Music").AddComponent<AudioSource>() };
        c.clips[0].Play();
        c.gun = Make("Gun Sight", ui);
        c.missile = Add<AudioSource>("Missile Sight", ui).gameObject;
        // Add has no shown argument, so both sights are made shown and then hidden here.
        c.missile.SetActive(false);
        c.guidedsystem = Add<AudioSource>("Guided Sight", ui).gameObject;
        c.guidedsystem.SetActive(false);
        c.xsymbol = Make("X Symbol", ui, "clone");
        c.guns = Button("Guns", ui);
        c.missiles = Button("Missiles", ui);
        c.gmissiles = Button("Guided Missiles", ui);
        c.lgmissileCount = 3;
        c.help = Make("Help", ui);
        c.nhlp = Make("Next", ui, "Untagged", false);
        c.phlp = Make("Previous", ui, "Untagged", false);
        c.back = Make("Back", ui, "Untagged", false);
        Make("Back Label", c.back).AddComponent<Text>();

        // target and temp both start as the physics object, so the camera follows where the stick
        // moves it.
        SmoothFollow cam = c.jsScript = Make("heck").AddComponent<SmoothFollow>();
        cam.target = cam.temp = physics.transform;
        Altitude_Calculator altitude = Add<Text>("Altitude", ui).gameObject.AddComponent<Altitude_Calculator>();
        altitude.helicopter = physics.transform;
        // One timer is shared by the controller, every person's handler and the finish zone, so a
        // bonus added by one is seen by all.
        timer tm = c.time = Add<Text>("Timer", ui).gameObject.AddComponent<timer>();
        RescueCount count = Add<Text>("Rescued", ui).gameObject.AddComponent<RescueCount>();
        Rescuer_Look look = Make("Rescuer Look", ui).AddComponent<Rescuer_Look>();
        GameObject four = Make("four", ui, "Untagged", false);

        GameObject zone = Make("Drop Zone");
        // The trigger is parented with a zero local offset, so it sits at (40,0,0) as well.
        zone.transform.position = new Vector3(40, 0, 0);
        Helidropzone drop = Make("Drop Trigger", zone).AddComponent<Helidropzone>();
        drop.physicsEngine = physics;
        drop.joypad = c.joypad;
        drop.scr = cam;
        // peoples and look.people are filled in the same order, so index i names the same person
        // in both, and Rescuer_Look counts 2 at Start.
        drop.peoples = new GameObject[2];
        look.people = new Transform[2];
        for (int i = 0; i < 2; i++)
        {
            string person = "Person" + (i + 1);
            drop.peoples[i] = Make(person);
            // Person1 stands at (40,0,5) and Person2 at (43,0,5).
            drop.peoples[i].transform.position = new Vector3(40 + 3 * i, 0, 5);
            look.people[i] = drop.peoples[i].transform;
            drop.peoples[i].AddComponent<Animation>();
            drop.peoples[i].AddComponent<SphereCollider>();
            // Only the sphere collider is enabled at first; the capsule is made but switched off.
            drop.peoples[i].AddComponent<CapsuleCollider>().enabled = false;
            Animation_Handler_Water handler = drop.peoples[i].AddComponent<Animation_Handler_Water>();
            // The rope hangs under the physics object and the carrier under the rope, so both move
            // with the helicopter.
            handler.carrier = Make(person + " Carrier", Make(person + " Rope", physics));
            // With the physics object at (0,20,0), the carrier's world position comes to about
            // (0.40, 10.15, -0.34).
            handler.carrier.transform.localPosition = new Vector3(0.4000411f, -9.849998f, -0.3399564f);
            handler.tBattached = Make(person + " Hook", handler.carrier);
            handler.redBlip = Make(person + " Blip", ui);
            handler.mainController = c.joypad;
            handler.helicopterObject = physics;
            handler.altiCal = altitude.gameObject;
            handler.rescue = count;
            handler.tm = tm;
            handler.arhandler = look;
            handler.four = four;
        }
        // The finish zone sits at the origin and gets the same shared timer.
        Make("Finish Zone").AddComponent<FinishZone>().tm = tm;
    }
}
