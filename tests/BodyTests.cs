/*
 * Drives the body and ghost of a fresh Level.Build level, which each test gets because the
 * SceneTest base constructor clears the scene before this constructor runs. Each test sets input
 * axes or presses a key through Frames, runs frames, then checks positions, animator flags,
 * panels, played sounds and the time scale.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The body and its ghost in the example's level: walking, jumping, ghost form, energy, death,
/// hazards and pause.
/// </summary>
public class BodyTests : SceneTest
{
    private readonly Level level;

    public BodyTests()
    {
        level = Level.Build();
    }

    [Fact]
    public void WalkingMovesAndTurnsTheBodyAndStopsAtTheWall()
    {
        // A positive Horizontal axis is expected to move the body along +z and turn its model to
        // face +z, with ten frames putting z between 0.9 and 1.2.
        Input.SetAxis("Horizontal", 1);
        Frames(10);
        Assert.InRange(level.body.transform.position.z, 0.9f, 1.2f);
        Assert.True(level.body.anim.GetBool("Moving"));
        Assert.Equal(1, level.body.model.transform.forward.z, 3);

        // Forty more frames leave z at exactly 2.25, where the wall holds the body.
        Frames(40);
        Assert.Equal(2.25f, level.body.transform.position.z, 3);

        Input.SetAxis("Horizontal", 0);
        Input.SetAxis("Vertical", 1);
        Frames(5);
        Assert.True(level.body.transform.position.x < -0.3f);
        Assert.Equal(-1, level.body.model.transform.forward.x, 3);
    }

    [Fact]
    public void JumpRisesFromTheGroundAndIsRefusedInTheAir()
    {
        // Two idle frames come first so the body stands on the ground when Space is pressed.
        Frames(2);
        Frames(2, KeyCode.Space);
        // launch is how far above its resting height of 0.5 the body rose in the two frames after
        // Space.
        float launch = level.body.transform.position.y - 0.5f;
        Frames(8);
        Assert.True(level.body.transform.position.y > 1f);
        Assert.True(level.body.anim.GetBool("Jumping"));
        Frames(60);
        Assert.Equal(0.5f, level.body.transform.position.y, 3);
        Assert.False(level.body.anim.GetBool("Jumping"));

        // Placed in the air at y = 3, pressing Space must not lift the body: ten frames later it
        // is below 3.
        level.body.transform.position = new Vector3(0, 3, 0);
        Frames(10, KeyCode.Space);
        Assert.True(level.body.transform.position.y < 3f);

        // After standing a while, leaving the floor is no faster than a jump's launch.
        Frames(500);
        // x = 15 takes the body off the floor; its drop in one frame is compared with launch, with
        // 1e-4 of slack for float rounding.
        level.body.transform.position = new Vector3(15, 0.5f, 0);
        Frames(1);
        Assert.True(0.5f - level.body.transform.position.y <= launch + 1e-4f);
    }

    [Fact]
    public void GhostLeavesFliesAndReturnsOnlyNearTheBody()
    {
        Renderer wall = level.wall.GetComponent<Renderer>();
        Frames(1);
        Frames(1, KeyCode.F);
        Assert.True(level.ghost.gameObject.activeSelf);
        Assert.Contains("humanSound", AudioSource.played);
        Assert.Equal(0.5f, wall.material.color.a);

        // Ten frames of Up/Down = 1 lift the ghost above 1.5, too far for F to return it, so the
        // ghost stays active and no second sound plays.
        Input.SetAxis("Up/Down", 1);
        Frames(10);
        Input.SetAxis("Up/Down", 0);
        Frames(1, KeyCode.F);
        Assert.True(level.ghost.gameObject.activeSelf);
        Assert.True(level.ghost.transform.position.y > 1.5f);
        Assert.Equal(new[] { "humanSound" }, AudioSource.played);

        // Back down, F deactivates the ghost, puts it on the body, plays ghostSound and restores
        // the wall's alpha, while the body never left its start.
        Input.SetAxis("Up/Down", -1);
        Frames(10);
        Input.SetAxis("Up/Down", 0);
        Frames(1, KeyCode.F);
        Assert.False(level.ghost.gameObject.activeSelf);
        Assert.Equal(level.body.transform.position, level.ghost.transform.position);
        Assert.Equal("ghostSound", AudioSource.played[^1]);
        Assert.Equal(1f, wall.material.color.a);
        Assert.Equal(new Vector3(0, 0.5f, 0), level.body.transform.position);
    }

    [Fact]
    public void EnergyDrainsInGhostFormRefillsInTheBodyAndKillsWhenItRunsOut()
    {
        // Thirty frames in ghost form take the shown energy from 40 to 39, and ten frames back in
        // the body refill it to 40.
        Frames(1);
        Frames(30, KeyCode.F);
        Assert.Equal("39 / 40", level.energy.text);
        Frames(1, KeyCode.F);
        Frames(10);
        Assert.Equal("40 / 40", level.energy.text);

        // After gt is set to 0.1, twenty frames in ghost form are expected to show the die panel
        // and end ghost form.
        level.body.gt = 0.1f;
        Frames(20, KeyCode.F);
        Assert.True(level.diePanel.activeSelf);
        Assert.False(level.body.isGhost);
        Assert.False(level.ghost.gameObject.activeSelf);
    }

    [Fact]
    public void HazardKillsTheBodyAndTheGhostsBodyAndCHidesThePanel()
    {
        // Walking toward -x for up to 60 frames, stopping at the first frame the die panel shows,
        // reaches the hazard; the body is then expected at (0, 0.5, -3).
        Input.SetAxis("Vertical", 1);
        for (int i = 0; i < 60 && !level.diePanel.activeSelf; i++) Frames(1);
        Assert.True(level.diePanel.activeSelf);
        Assert.Equal(new Vector3(0, 0.5f, -3), level.body.transform.position);
        Frames(1, KeyCode.C);
        Assert.False(level.diePanel.activeSelf);

        Input.SetAxis("Vertical", 0);
        Frames(1, KeyCode.F);
        Assert.Equal(level.body.checkpoint.transform.position, level.ghost.transform.position);
        level.ghost.transform.position = new Vector3(-2, 0.5f, 0);
        Input.SetAxis("Vertical", 1);
        Frames(30);
        Assert.True(level.diePanel.activeSelf);
        Assert.False(level.ghost.gameObject.activeSelf);
    }

    [Fact]
    public void PauseStopsTimeAndInstructionsDoNot()
    {
        Input.SetAxis("Horizontal", 1);
        // Escape freezes the body even though Horizontal stays at 1; a second Escape closes the
        // menu and restores time scale 1.
        Frames(1, KeyCode.Escape);
        Assert.True(level.pause.pauseMenu.activeSelf);
        Vector3 stopped = level.body.transform.position;
        Frames(5);
        Assert.Equal(stopped, level.body.transform.position);
        Frames(1, KeyCode.Escape);
        Assert.False(level.pause.pauseMenu.activeSelf);
        Assert.Equal(1, Time.timeScale);

        Frames(1, KeyCode.I);
        Assert.False(level.pause.insturction.activeSelf);
        Assert.True(level.pause.instructionPnael.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Frames(1, KeyCode.I);
        Assert.False(level.pause.instructionPnael.activeSelf);

        // ReturnToMain is expected to reset a zero time scale to 1 and load Spectre_Menu, which
        // the scene stub keeps in lastLoaded.
        Time.timeScale = 0;
        level.pause.ReturnToMain();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("Spectre_Menu", UnityEngine.SceneManagement.SceneManager.lastLoaded);
    }
}
