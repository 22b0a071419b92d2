/*
 * Checks the Interactable with the level's body and ghost, building each zone through Zone. Tests
 * press E, F and Z through Frames and assert on where the body or ghost ends up, the prompt and
 * note panels, possession, lock flags, played sounds and a gate's height.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The Interactable with the example's body and ghost: E, possession, notes, locks and keys, and
/// pressure plates.
/// </summary>
public class InteractTests : SceneTest
{
    private readonly Level level;
    private readonly GameObject outside;

    public InteractTests()
    {
        level = Level.Build();
        // outside is the destination handed to each Vent as outLoc, away from the body's start.
        outside = new GameObject("Outside") { transform = { position = new Vector3(5, 0.5f, -5) } };
    }

    [Fact]
    public void BodyPressingEFiresTheInteractionAndAnObjectThatRemovesItselfClosesItsPrompt()
    {
        Zone<Vent>(level.body.transform.position, out Interactable zone).outLoc = outside;
        // doi is set to the zone's own object; after E the zone is expected to compare equal to
        // null with its prompt hidden.
        zone.doi = zone.gameObject;
        Frames(1);
        Assert.True(zone.OpenPanel.activeSelf);
        Frames(1, KeyCode.E);
        Assert.Equal(outside.transform.position, level.body.transform.position);
        Assert.True(zone == null);
        Assert.False(zone.OpenPanel.activeSelf);
        Assert.Contains("trigger", AudioSource.played);
    }

    [Fact]
    public void GhostPossessesOnEAndFiresAndLeavesOnTheNextE()
    {
        raiseGate gate = Zone<raiseGate>(new Vector3(2, 0.5f, 0), out Interactable zone);
        gate.distance = -10;
        Frames(1, KeyCode.F);
        level.ghost.transform.position = zone.transform.position;
        Frames(1);
        Assert.True(zone.OpenPanel.activeSelf);
        // The first E starts possession and plays the trigger sound, yet the gate stays at 0.5; it
        // moves only after the second E, which also ends possession.
        Frames(3, KeyCode.E);
        Assert.True(level.ghost.possessing);
        Assert.True(level.ghost.body.isKinematic);
        Assert.False(level.ghost.model.activeSelf);
        Assert.Equal("trigger", AudioSource.played[^1]);
        Assert.Equal(0.5f, gate.transform.position.y);

        Frames(3, KeyCode.E);
        Assert.True(gate.transform.position.y < 0.5f);
        Assert.False(level.ghost.possessing);
        Assert.False(level.ghost.body.isKinematic);
        Assert.True(level.ghost.model.activeSelf);
    }

    [Fact]
    public void BodyAndGhostTogetherBlockEUntilFReturnsTheGhost()
    {
        Zone<Vent>(level.body.transform.position, out Interactable zone).outLoc = outside;
        Frames(1);
        // With the ghost released beside the body, E does nothing: the body stays put and the
        // ghost does not possess.
        Frames(2, KeyCode.F);
        Frames(1, KeyCode.E);
        Assert.Equal(new Vector3(0, 0.5f, 0), level.body.transform.position);
        Assert.False(level.ghost.possessing);

        // Once F has taken the ghost back, the same E moves the body to outside.
        Frames(1, KeyCode.F);
        Assert.False(level.ghost.gameObject.activeSelf);
        Frames(1, KeyCode.E);
        Assert.Equal(outside.transform.position, level.body.transform.position);
    }

    [Fact]
    public void NoteStopsTimeUntilZDestroysIt()
    {
        Zone<Note>(level.body.transform.position, out Interactable zone);
        zone.isANote = true;
        zone.notes = Level.Panel("Notes", false);
        zone.destory = new GameObject("Paper");
        Frames(1);
        // E shows the note, hides the prompt and stops time; Z destroys the object given as
        // destory, hides the note and restarts time.
        Frames(1, KeyCode.E);
        Assert.True(zone.notes.activeSelf);
        Assert.False(zone.OpenPanel.activeSelf);
        Assert.Equal(0, Time.timeScale);

        Frames(1, KeyCode.Z);
        Assert.True(zone.destory == null);
        Assert.False(zone.notes.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void LockedZoneIgnoresTheBodyUntilAKeyUnlocksItAndTheBodyComesBack()
    {
        Zone<Vent>(level.body.transform.position, out Interactable zone).outLoc = outside;
        zone.locked = true;
        // Gcolect is set from ghostCollects; the test expects only the ghost to take the true one
        // and only the body the false one.
        Key Key(Vector3 at, bool ghostCollects)
        {
            BoxCollider box = Level.Box("Key", at, new Vector3(1, 1, 1));
            box.isTrigger = true;
            Key key = box.gameObject.AddComponent<Key>();
            key.unlocks = zone;
            key.Gcolect = ghostCollects;
            return key;
        }
        Key bodyKey = Key(new Vector3(2, 0.5f, 0), false);
        Key ghostKey = Key(new Vector3(2, 0.5f, -2), true);
        Frames(1);
        // While locked, E shows no prompt and leaves the body where it is.
        Frames(1, KeyCode.E);
        Assert.False(zone.OpenPanel.activeSelf);
        Assert.Equal(new Vector3(0, 0.5f, 0), level.body.transform.position);

        Frames(1, KeyCode.F);
        level.ghost.transform.position = bodyKey.transform.position;
        Frames(1);
        Assert.True(bodyKey != null);
        Assert.True(zone.locked);
        // The ghost's key unlocks the zone, yet the prompt stays hidden though the body still
        // stands in it; it shows only after the body walks out and back in.
        level.ghost.transform.position = ghostKey.transform.position;
        Frames(1);
        Assert.True(ghostKey == null);
        Assert.False(zone.locked);
        Assert.False(zone.OpenPanel.activeSelf);

        level.body.transform.position = bodyKey.transform.position;
        Frames(1);
        Assert.True(bodyKey == null);
        level.body.transform.position = new Vector3(0, 0.5f, 0);
        Frames(1);
        Assert.True(zone.OpenPanel.activeSelf);
        Frames(1, KeyCode.E);
        Assert.Equal(outside.transform.position, level.body.transform.position);
    }

    [Fact]
    public void PlateFiresForTheFirstBodyOnAndTheLastOffButNotForGhosts()
    {
        BoxCollider plate = Level.Box("Plate", new Vector3(2, 0.5f, 0), new Vector3(1, 1, 1));
        plate.isTrigger = true;
        raiseGate gate = new GameObject("Gate").AddComponent<raiseGate>();
        gate.distance = -100;
        plate.gameObject.AddComponent<PressurePlate>().interact = gate;
        Frames(1, KeyCode.F);
        level.ghost.transform.position = plate.transform.position;
        // Rise measures three frames: the ghost on the plate leaves the gate still, the body on it
        // makes the gate sink.
        Assert.Equal(0, Rise(gate.transform));
        level.body.transform.position = plate.transform.position;
        Assert.True(Rise(gate.transform) < 0);

        // A crate with a rigidbody keeps the gate down after the body steps off; moving the crate,
        // the last thing on the plate, lifts the gate.
        GameObject crate = Level.Box("Crate", plate.transform.position, new Vector3(1, 1, 1)).gameObject;
        crate.AddComponent<Rigidbody>();
        Assert.True(Rise(gate.transform) < 0);
        level.body.transform.position = new Vector3(0, 0.5f, 0);
        Assert.True(Rise(gate.transform) < 0);
        crate.transform.position = new Vector3(9, 0.5f, 0);
        Assert.True(Rise(gate.transform) > 0);
    }
}
