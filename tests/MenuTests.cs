/*
 * Checks scene loading, settings, sounds, saving and hints in a fresh Level.Build level. Scene
 * loads are read back from SceneManager.lastLoaded, sounds from AudioSource.played, and settings
 * from Screen, QualitySettings and the mixer.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Scenes, settings, sounds, saving and hints, with the example's body and ghost.
/// </summary>
public class MenuTests : SceneTest
{
    private readonly Level level;

    public MenuTests()
    {
        level = Level.Build();
    }

    [Fact]
    public void LevelSwapLoadsItsSceneForTheBodyAndNotTheGhost()
    {
        BoxCollider swap = Level.Box("Swap", new Vector3(3, 0.5f, 0), new Vector3(1, 1, 1));
        swap.isTrigger = true;
        swap.gameObject.AddComponent<MeshRenderer>();
        swap.gameObject.AddComponent<LevelSwap>().levelNum = 2;
        // After F and a frame, LevelSwap is expected to have removed its MeshRenderer.
        Frames(1, KeyCode.F);
        Assert.Null(swap.GetComponent<MeshRenderer>());
        level.ghost.transform.position = swap.transform.position;
        Frames(1);
        // The ghost in the trigger loads nothing; the body loads build index 2, which the scene
        // stub records as "2".
        Assert.Null(SceneManager.lastLoaded);
        level.body.transform.position = swap.transform.position;
        Frames(1);
        Assert.Equal("2", SceneManager.lastLoaded);
    }

    [Fact]
    public void TimedLoadsCountScaledTimeOnly()
    {
        GameObject timers = new GameObject("Timers");
        timers.AddComponent<LoadSecond>().time = 0.1f;
        timers.AddComponent<Load>().time = 0.2f;
        // With time scale 0, twenty frames fire neither timer; back at scale 1, LoadSecond's
        // shorter 0.1 is expected to load Spectre_New_Level1 first and Load's 0.2 the menu later.
        Time.timeScale = 0;
        Frames(20);
        Assert.Null(SceneManager.lastLoaded);
        Time.timeScale = 1;
        Frames(6);
        Assert.Equal("Spectre_New_Level1", SceneManager.lastLoaded);
        Frames(5);
        Assert.Equal("Spectre_Menu", SceneManager.lastLoaded);
    }

    [Fact]
    public void SettingsListResolutionsAndApplyChoices()
    {
        Screen.resolutions = new[] { new Resolution { width = 800, height = 600 }, new Resolution { width = 1920, height = 1080 } };
        Screen.currentResolution = Screen.resolutions[1];
        Screen.fullScreen = true;
        SettingMenu menu = new GameObject("Settings").AddComponent<SettingMenu>();
        menu.resolutionDropdown = menu.gameObject.AddComponent<Dropdown>();
        menu.audioMixer = new AudioMixer();
        Frames(1);
        // Options read width*height, and the dropdown starts on index 1, the current 1920 by 1080.
        Assert.Equal(new[] { "800*600", "1920*1080" }, menu.resolutionDropdown.options);
        Assert.Equal(1, menu.resolutionDropdown.value);

        // SetResolution(0) applies 800 by 600 and keeps full screen on.
        menu.SetResolution(0);
        Assert.Equal(800, Screen.currentResolution.width);
        Assert.True(Screen.fullScreen);
        menu.SetVolume(-20);
        Assert.True(menu.audioMixer.GetFloat("volume", out float volume) && volume == -20);
        menu.SetQuality(3);
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        menu.SetFullScreen(false);
        Assert.False(Screen.fullScreen);
    }

    [Fact]
    public void AudioManagerAndButtonsPlayTheirSounds()
    {
        AudioManager audio = Object.FindObjectOfType<AudioManager>();
        audio.sounds[1].volume = 0.3f;
        Frames(1);
        // The sound's volume reaches its source after one frame, and that source's clip is named
        // ghostSound.
        Assert.Equal(0.3f, audio.sounds[1].source.volume);
        Assert.Equal("ghostSound", audio.sounds[1].source.clip.name);
        audio.Play("ghostSound");

        buttonSound button = new GameObject("Button").AddComponent<buttonSound>();
        button.myFx = button.gameObject.AddComponent<AudioSource>();
        button.hoverFx = new AudioClip { name = "hover" };
        button.clickFx = new AudioClip { name = "click" };
        button.HoverSound();
        button.ClickSound();
        // played holds exactly this test's three sounds, in order.
        Assert.Equal(new[] { "ghostSound", "hover", "click" }, AudioSource.played);
    }

    [Fact]
    public void SavingWritesThePositionAndLoadingRestoresIt()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        Application.persistentDataPath = folder;
        Player player = level.body.GetComponent<Player>();
        Vector3 saved = new Vector3(1, 0.5f, 2);
        player.transform.position = saved;
        // SavePlayer is expected to load Spectre_New_Level followed by Start.level, here 2 and
        // then 1.
        Start.level = 2;
        player.SavePlayer();
        Assert.Equal("Spectre_New_Level2", SceneManager.lastLoaded);
        Start.level = 1;
        player.SavePlayer();
        Assert.Equal("Spectre_New_Level1", SceneManager.lastLoaded);

        player.transform.position = Vector3.zero;
        player.LoadPlayer();
        Assert.Equal(saved, player.transform.position);

        // A player.fun whose position has only two numbers is expected to leave the position
        // unchanged, as is a missing file.
        File.WriteAllText(folder + "/player.fun", "{\"position\":[5,5]}");
        player.LoadPlayer();
        Assert.Equal(saved, player.transform.position);
        File.Delete(folder + "/player.fun");
        player.LoadPlayer();
        Assert.Equal(saved, player.transform.position);
        // Directory.Delete without recursion throws on a folder that still holds files, so this
        // also checks that saving wrote nothing besides player.fun.
        Directory.Delete(folder);
    }

    [Fact]
    public void HintShowsInRangeForItsTimeAndEHidesIt()
    {
        InstructionOne hint = new GameObject("Hint").AddComponent<InstructionOne>();
        hint.gameInstruction = Level.Panel("HintText", false);
        hint.player = level.body.gameObject;
        hint.objectUI = new GameObject("Thing") { transform = { position = new Vector3(1, 0.5f, 0) } };
        hint.time = 0.1f;
        // With the body at start, 1 from objectUI, the hint shows; at x = 5 it hides.
        Frames(1);
        Assert.True(hint.gameInstruction.activeSelf);
        level.body.transform.position = new Vector3(5, 0.5f, 0);
        Frames(1);
        Assert.False(hint.gameInstruction.activeSelf);
        level.body.transform.position = new Vector3(0, 0.5f, 0);
        // E hides the hint for that frame, the next frame shows it again, and three more frames
        // pass its time of 0.1 and hide it.
        Frames(1, KeyCode.E);
        Assert.False(hint.gameInstruction.activeSelf);
        Frames(1);
        Assert.True(hint.gameInstruction.activeSelf);
        Frames(3);
        Assert.False(hint.gameInstruction.activeSelf);
    }
}
