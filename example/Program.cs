// The start: does the host's part for the game's scripts. It builds one small level the way a scene
// would, then runs frames on standard input, a line at a time: the key names pressed in the line's
// first frame (F, Space, C, Escape, I, E, Z), axis values held from then on (Horizontal=1,
// Vertical=-1, Up/Down=1), and a number of frames to run (1 when none is given). After each line it
// prints what the scripts computed.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Level level = Level.Build();
string line;
while ((line = Console.ReadLine()) != null)
{
    int frames = 1;
    foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
    {
        string[] axis = word.Split('=');
        if (axis.Length == 2) Input.SetAxis(axis[0], float.Parse(axis[1], CultureInfo.InvariantCulture));
        else if (int.TryParse(word, out int n)) frames = n;
        else Input.Press(Enum.Parse<KeyCode>(word));
    }
    for (int i = 0; i < frames; i++) Host.Frame();
    Console.WriteLine(level.Status());
}

/// <summary>
/// One small level, made from the game's own classes and wired as a scene's inspector would.
/// </summary>
public class Level
{
    public PlayerController body;
    public GhostController ghost;
    public GameObject diePanel;
    public GameObject wall;
    public Text energy;
    public Pause pause;

    /// <summary>
    /// Empties the scene and builds the level: a body on a floor with its checkpoint and death
    /// panel, its ghost, a wall the ghost flies through, the two sounds, the energy display, the
    /// pause menus and a hazard.
    /// </summary>
    public static Level Build()
    {
        Host.Clear();
        Level level = new Level();
        Box("Floor", new Vector3(0, -0.5f, 0), new Vector3(20, 1, 20));
        level.wall = Box("Wall", new Vector3(0, 1, 3), new Vector3(6, 2, 0.5f)).gameObject;
        level.wall.tag = "GhostThrough";
        level.wall.AddComponent<MeshRenderer>();
        BoxCollider hazard = Box("Hazard", new Vector3(-4, 0.5f, 0), new Vector3(1, 1, 1));
        hazard.isTrigger = true;
        hazard.gameObject.AddComponent<Hazard>();

        // The ghost is made first, so its script runs before the body's in a frame.
        GameObject ghost = new GameObject("Ghost") { tag = "Ghost" };
        ghost.transform.position = new Vector3(0, 0.5f, 0);
        level.ghost = ghost.AddComponent<GhostController>();
        level.ghost.body = ghost.AddComponent<Rigidbody>();
        ghost.AddComponent<BoxCollider>().isTrigger = true;
        level.ghost.model = Child("GhostModel", ghost);
        ghost.SetActive(false);

        GameObject body = new GameObject("Body") { tag = "Player" };
        body.transform.position = new Vector3(0, 0.5f, 0);
        body.AddComponent<BoxCollider>();
        level.body = body.AddComponent<PlayerController>();
        body.AddComponent<Player>();
        level.body.body = body.AddComponent<Rigidbody>();
        level.body.anim = body.AddComponent<Animator>();
        level.body.model = Child("BodyModel", body);
        level.body.checkpoint = new GameObject("Checkpoint");
        level.body.checkpoint.transform.position = new Vector3(0, 0.5f, -3);
        level.body.jumpForce = 300;
        level.diePanel = level.body.diePanel = Panel("DiePanel", false);
        level.ghost.pc = level.body;
        level.body.ghost = ghost;

        level.body.env = new GameObject("Environment").AddComponent<EnviornmentManager>();
        AudioManager audio = new GameObject("AudioManager").AddComponent<AudioManager>();
        audio.sounds = new[] { Sound("humanSound"), Sound("ghostSound") };

        GameObject energy = new GameObject("EnergyText");
        level.energy = energy.AddComponent<Text>();
        energy.AddComponent<EnergyUI>();

        level.pause = new GameObject("Pause").AddComponent<Pause>();
        level.pause.pauseMenu = Panel("PauseMenu", false);
        level.pause.instructionPnael = Panel("InstructionsPanel", false);
        level.pause.insturction = Panel("InstructionsHint", true);
        return level;
    }

    /// <summary>
    /// A box with a collider, solid unless made a trigger.
    /// </summary>
    public static BoxCollider Box(string name, Vector3 position, Vector3 size)
    {
        GameObject box = new GameObject(name);
        box.transform.position = position;
        BoxCollider collider = box.AddComponent<BoxCollider>();
        collider.size = size;
        return collider;
    }

    public static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        child.transform.position = parent.transform.position;
        child.transform.parent = parent.transform;
        return child;
    }

    public static GameObject Panel(string name, bool shown)
    {
        GameObject panel = new GameObject(name);
        panel.SetActive(shown);
        return panel;
    }

    private static Sound Sound(string name)
    {
        return new Sound { name = name, clip = new AudioClip { name = name }, volume = 1, pitch = 1 };
    }

    public string Status()
    {
        GameObject g = ghost.gameObject;
        return $"frame {Host.frameCount} | body {body.transform.position} | ghost {Shown(g)} {g.transform.position}"
            + $" | energy {energy.text} | death panel {Shown(diePanel)} | pause menu {Shown(pause.pauseMenu)}"
            + $" | instructions {Shown(pause.instructionPnael)} | timeScale {Time.timeScale}"
            + $" | scene {SceneManager.lastLoaded ?? "-"}";
    }

    private static string Shown(GameObject panel)
    {
        return panel.activeSelf ? "shown" : "hidden";
    }
}
