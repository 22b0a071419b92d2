/*
 * Checks each kind of Interaction through its Interactable zone in a fresh Level.Build level. Use
 * moves the body into a zone and presses E there, Chair builds a wheelchair zone, and tests assert
 * on transforms, materials, lock flags, destroyed objects and the body's or ghost's hidden state
 * and speed.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The things to interact with, each through an Interactable, with the example's body and ghost.
/// </summary>
public class ThingsTests : SceneTest
{
    private readonly Level level;
    /// <summary>
    /// start is where the level's body begins, so zones placed there hold the body from the first
    /// frame.
    /// </summary>
    private readonly Vector3 start = new Vector3(0, 0.5f, 0);

    public ThingsTests()
    {
        level = Level.Build();
    }

    /// <summary>
    /// Puts the body in a zone and presses E there.
    /// </summary>
    private void Use(Component zone)
    {
        level.body.transform.position = zone.transform.position;
        Frames(1, KeyCode.E);
    }

    [Fact]
    public void DoorTurnsAndGateSinksWhileOnAndReturnWhenOff()
    {
        openDoor door = Zone<openDoor>(start, out _);
        door.distance = 5;
        // The gate zone is built as a Note zone whose interact is then replaced by a separate
        // raiseGate, so one E at start fires both door and gate.
        Zone<Note>(start, out Interactable gateZone);
        raiseGate gate = new GameObject("Gate").AddComponent<raiseGate>();
        gate.distance = -1;
        gateZone.interact = gate;
        // Turned gives the door's turn about z in degrees from where its up vector points: up
        // turned 5 degrees gives x = -sin 5 and y = cos 5, and Atan2(sin 5, cos 5) is 5.
        float Turned() => MathF.Atan2(-door.transform.TransformDirection(Vector3.up).x, door.transform.TransformDirection(Vector3.up).y) * 180 / MathF.PI;

        Frames(1);
        // One E and ten frames turn the door to 5 degrees and sink the gate to y = -1; a second E
        // returns both to 0.
        Frames(10, KeyCode.E);
        Assert.Equal(5, Turned(), 3);
        Assert.Equal(-1, gate.transform.position.y, 3);
        Frames(10, KeyCode.E);
        Assert.Equal(0, Turned(), 3);
        Assert.Equal(0, gate.transform.position.y, 3);
    }

    [Fact]
    public void LeverSwapsOnlyOnce()
    {
        LeverlessLever lever = Zone<LeverlessLever>(start, out Interactable zone);
        GameObject before = lever.before = new GameObject("Before");
        GameObject after = lever.after = Level.Panel("After", false);
        Frames(1);
        // The first E destroys before, shows after and removes the LeverlessLever, so later
        // presses bring nothing back.
        Frames(1, KeyCode.E);
        Assert.True(before == null);
        Assert.True(after.activeSelf);
        Assert.True(zone.GetComponent<LeverlessLever>() == null);

        after.SetActive(false);
        Frames(1, KeyCode.E);
        Frames(1, KeyCode.E);
        Assert.False(after.activeSelf);
    }

    [Fact]
    public void ThreeSwitchesFireTheirInteractionExactlyWhileAllAreOn()
    {
        Material red = new Material(), green = new Material();
        raiseGate gate = new GameObject("Gate").AddComponent<raiseGate>();
        gate.distance = -100;
        Three[] switches = new Three[3];
        for (int i = 0; i < 3; i++)
        {
            switches[i] = Zone<Three>(new Vector3(3 * i, 0.5f, -3), out _);
            switches[i].gameObject.AddComponent<MeshRenderer>();
            switches[i].red = red;
            switches[i].green = green;
            switches[i].inter = gate;
        }
        for (int i = 0; i < 3; i++)
        {
            switches[i].other1 = switches[(i + 1) % 3];
            switches[i].other2 = switches[(i + 2) % 3];
        }
        Frames(1);
        // Two switches on turn switch 1 green but leave the gate still; the third sinks it, and
        // switching 0 back off makes it red and lifts the gate.
        Use(switches[0]);
        Use(switches[1]);
        Assert.Same(green, switches[1].GetComponent<Renderer>().material);
        Assert.Equal(0, Rise(gate.transform));
        Use(switches[2]);
        Assert.True(Rise(gate.transform) < 0);
        Use(switches[0]);
        Assert.Same(red, switches[0].GetComponent<Renderer>().material);
        Assert.True(Rise(gate.transform) > 0);
    }

    [Fact]
    public void VentMovesTheBodyAndWindowTheGhost()
    {
        GameObject outLoc = new GameObject("Out") { transform = { position = new Vector3(6, 0.5f, -6) } };
        Zone<Vent>(start, out _).outLoc = outLoc;
        Window window = Zone<Window>(new Vector3(3, 0.5f, 0), out _);
        window.outLoc = outLoc;
        Frames(1);
        // E at start sends the body to outLoc; the ghost at the window needs two presses to reach
        // the same place.
        Frames(1, KeyCode.E);
        Assert.Equal(outLoc.transform.position, level.body.transform.position);

        Frames(1, KeyCode.F);
        level.ghost.transform.position = window.transform.position;
        Frames(1);
        Frames(1, KeyCode.E);
        Frames(1, KeyCode.E);
        Assert.Equal(outLoc.transform.position, level.ghost.transform.position);
    }

    [Fact]
    public void BodyCarriesTheBucketToItsSpotAndTheGhostCannot()
    {
        Material none = new Material(), held = new Material(), placed = new Material();
        GameObject spotObject = new GameObject("Spot");
        BoxCollider solid = spotObject.AddComponent<BoxCollider>();
        solid.enabled = false;
        BucketPlaced spot = Zone<BucketPlaced>(new Vector3(3, 0.5f, -3), out Interactable spotZone, spotObject);
        Renderer look = spotObject.AddComponent<MeshRenderer>();
        spotZone.locked = true;
        (spot.none, spot.held, spot.placed) = (none, held, placed);
        Zone<Note>(new Vector3(6, 0.5f, -3), out spot.window);
        spot.window.locked = true;
        Bucket bucket = Zone<Bucket>(new Vector3(3, 0.5f, 0), out _);
        bucket.buck = spot;
        Frames(1);
        Assert.Same(none, look.material);

        // The ghost pressing E twice at the bucket neither takes it nor gives the body hasBuck.
        Frames(1, KeyCode.F);
        level.ghost.transform.position = bucket.transform.position;
        Frames(1);
        Frames(1, KeyCode.E);
        Frames(1, KeyCode.E);
        Assert.True(bucket != null);
        Assert.False(level.body.hasBuck);

        // The ghost goes back to start first, since F returns it only near the body.
        level.ghost.transform.position = start;
        Frames(1, KeyCode.F);
        // Taking the bucket destroys it, shows held on the spot and unlocks the spot zone; using
        // the spot then shows placed, enables the solid box and unlocks the window zone.
        Use(bucket);
        Assert.True(level.body.hasBuck);
        Assert.True(bucket == null);
        Assert.Same(held, look.material);
        Assert.False(spotZone.locked);
        Use(spot);
        Assert.Same(placed, look.material);
        Assert.True(solid.enabled);
        Assert.False(spot.window.locked);
    }

    /// <summary>
    /// A wheelchair with its body, its solid box after the zone's trigger, and its flag.
    /// </summary>
    private static WheelChair Chair(Vector3 at, out Interactable zone)
    {
        GameObject chairObject = new GameObject("Chair");
        chairObject.AddComponent<Rigidbody>();
        WheelChair chair = Zone<WheelChair>(at, out zone, chairObject);
        chair.bc = chairObject.AddComponent<BoxCollider>();
        chair.npbkp = chairObject.AddComponent<notPbutKP>();
        chair.root = new GameObject("Root");
        return chair;
    }

    [Fact]
    public void BodyCarriesTheWheelchairHiddenAtHalfSpeedUntilItsSecondUse()
    {
        WheelChair chair = Chair(start, out _);
        Rigidbody chairBody = chair.GetComponent<Rigidbody>();
        Frames(1);
        // Taking the chair hides the body, halves its speed from 6 to 3, makes the chair kinematic
        // with its solid box off, and puts it 0.5 ahead along +z.
        Frames(1, KeyCode.E);
        Assert.True(level.body.hidden);
        Assert.Equal(3, level.body.speed);
        Assert.True(chairBody.isKinematic);
        Assert.False(chair.bc.enabled);
        Assert.True(chair.npbkp.ready);
        Assert.Equal(new Vector3(0, 0.5f, 0.5f), chair.transform.position);

        // Eleven frames toward -x bring the body to about x = -0.6, with the chair kept 0.5 ahead
        // in the walking direction and facing it.
        Input.SetAxis("Vertical", 1);
        Frames(11);
        Input.SetAxis("Vertical", 0);
        Vector3 body = level.body.transform.position;
        Assert.Equal(-0.6f, body.x, 2);
        Assert.Equal(body + new Vector3(-0.5f, 0, 0), chair.transform.position);
        Assert.Equal(new Vector3(-1, 0, 0), chair.transform.forward);

        // The second E undoes all of this and parents the chair to root.
        Frames(1, KeyCode.E);
        Assert.False(level.body.hidden);
        Assert.Equal(6, level.body.speed);
        Assert.Same(chair.root.transform, chair.transform.parent);
        Assert.False(chairBody.isKinematic);
        Assert.True(chair.bc.enabled);
        Assert.False(chair.npbkp.ready);
    }

    [Fact]
    public void GhostDrivesTheWheelchairHiddenUntilReleased()
    {
        WheelChair chair = Chair(new Vector3(3, 0.5f, -3), out Interactable zone);
        zone.instaInteract = true;
        Frames(1, KeyCode.F);
        level.ghost.transform.position = chair.transform.position;
        Frames(1);
        Frames(1, KeyCode.E);
        Assert.True(level.ghost.hidden);
        Assert.False(level.ghost.model.activeSelf);

        // Ten frames of Horizontal move the chair from z = -3 past -2.5 with the ghost within 0.1
        // of it, while the body stays at start.
        Input.SetAxis("Horizontal", 1);
        Frames(10);
        Input.SetAxis("Horizontal", 0);
        Assert.True(chair.transform.position.z > -2.5f);
        Assert.True(Vector3.Distance(chair.transform.position, level.ghost.transform.position) < 0.1f);
        Assert.Equal(start, level.body.transform.position);

        Frames(1, KeyCode.E);
        Assert.False(level.ghost.hidden);
        Assert.True(level.ghost.model.activeSelf);
    }
}
