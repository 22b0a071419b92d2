using UnityEngine;
using Xunit;

// The stand-in's scene is static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and drives the stand-in's frame loop.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Host.Clear();
    }

    /// <summary>
    /// Runs frames, with the key pressed for the first of them.
    /// </summary>
    protected static void Frames(int count, KeyCode? key = null)
    {
        if (key is KeyCode pressed) Input.Press(pressed);
        for (int i = 0; i < count; i++) Host.Frame();
    }

    /// <summary>
    /// How far a transform rises over three frames.
    /// </summary>
    protected static float Rise(Transform t)
    {
        float before = t.position.y;
        Frames(3);
        return t.position.y - before;
    }

    /// <summary>
    /// A trigger zone with an Interactable, its prompt and sound, wired to an Interaction of type
    /// T on the same object, a new one unless given.
    /// </summary>
    protected static T Zone<T>(Vector3 at, out Interactable zone, GameObject on = null) where T : Interaction, new()
    {
        GameObject go = on ?? new GameObject(typeof(T).Name);
        go.transform.position = at;
        go.AddComponent<BoxCollider>().isTrigger = true;
        go.AddComponent<AudioSource>();
        zone = go.AddComponent<Interactable>();
        zone.OpenPanel = Level.Panel("Prompt", false);
        zone.triggerSound = new AudioClip { name = "trigger" };
        return (T)(zone.interact = go.AddComponent<T>());
    }
}
