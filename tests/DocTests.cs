/*
 * Checks the doctor's patrol and sight in a fresh Level.Build level, using Doctor to build one
 * with a rigidbody, box collider, Doc, an Eyes child with DocEyes, and one waypoint object per
 * route point.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The doctor's patrol and sight, with the example's body and ghost.
/// </summary>
public class DocTests : SceneTest
{
    private readonly Level level;

    public DocTests()
    {
        level = Level.Build();
    }

    private static Doc Doctor(Vector3 at, params Vector3[] route)
    {
        GameObject doctor = new GameObject("Doctor");
        doctor.transform.position = at;
        doctor.AddComponent<Rigidbody>();
        doctor.AddComponent<BoxCollider>();
        Doc doc = doctor.AddComponent<Doc>();
        doc.eyes = Level.Child("Eyes", doctor);
        doc.eyes.AddComponent<DocEyes>();
        doc.movePoints = route.Select(p => new GameObject("Waypoint") { transform = { position = p } }).ToArray();
        return doc;
    }

    [Fact]
    public void PatrolVisitsThePointsInOrderAndWraps()
    {
        Vector3 a = new Vector3(0, 5, 3), b = new Vector3(3, 5, 3);
        Doc doc = Doctor(new Vector3(0, 5, 0), a, b);
        GameObject[] markers = doc.movePoints;
        List<Vector3> reached = new List<Vector3>();
        for (int i = 0; i < 200; i++)
        {
            Frames(1);
            Vector3 at = doc.transform.position;
            // Vector3.zero marks being near neither waypoint, which works because neither a nor b
            // is zero.
            Vector3 near = Vector3.Distance(at, a) < 0.5f ? a : Vector3.Distance(at, b) < 0.5f ? b : Vector3.zero;
            // Only changes are recorded, so many frames near one waypoint count as one visit.
            if (near != Vector3.zero && (reached.Count == 0 || reached[^1] != near)) reached.Add(near);
            // By frame 40 the eyes are expected to face +x, the direction from a to b.
            if (i == 40) Assert.True(doc.eyes.transform.forward.x > 0.5f);
        }
        Assert.Equal(new[] { a, b, a, b }, reached.Take(4));
        // By the end each waypoint object compares equal to null.
        Assert.All(markers, m => Assert.True(m == null));
    }

    [Theory]
    [InlineData("body", true)]
    [InlineData("ghost", true)]
    [InlineData("hidden body", false)]
    [InlineData("hidden ghost", false)]
    [InlineData("wall", false)]
    [InlineData("glass", true)]
    [InlineData("far", false)]
    public void SightKillsWhatItSeesUnlessHiddenOrBlocked(string seen, bool dies)
    {
        if (seen.EndsWith("ghost"))
        {
            level.body.transform.position = new Vector3(3, 0.5f, 0);
            Frames(1, KeyCode.F);
            level.ghost.hidden = seen == "hidden ghost";
        }
        level.body.hidden = seen == "hidden body";
        if (seen == "wall" || seen == "glass")
        {
            // The pane stands between the doctor at z = -6 and the body at z = 0; the test expects
            // sight to pass layer 8 (glass) and be blocked by layer 0 (wall).
            Level.Box("Pane", new Vector3(0, 0.5f, -3), new Vector3(4, 2, 0.2f)).gameObject.layer = seen == "glass" ? 8 : 0;
        }
        Doctor(new Vector3(0, 0.5f, seen == "far" ? -10 : -6), new Vector3(0, 0.5f, 20));
        Frames(3);
        Assert.Equal(dies, level.diePanel.activeSelf);
        Assert.False(level.ghost.gameObject.activeSelf && dies);
    }
}
