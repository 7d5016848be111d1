/*
 * Drives the game through the same Game.Run lines a player would type. Each test starts a new run
 * at MainMenu, usually clicks into Level1 through Play, then checks scene objects, static script
 * fields and what the stubs record, such as animator triggers and whether audio is playing. Static
 * fields such as Heal.characterLifes and BugsEaten.bugsEaten outlive a test, so a test that needs
 * particular values sets them after the constructor. Timings rest on the stub's fixed 0.02 s
 * frame, so "wait 5" runs 250 frames plus one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One class, so that the tests, which share the engine's static state, run one after another.
public class JobTests
{
    // Each test is a new run of the game, started at the main menu.
    public JobTests()
    {
        // Music.loaded is static and would otherwise carry over from the previous test into the
        // new main menu.
        Music.loaded = false;
        Game.Start();
    }

    static GameObject Find(string name) => GameObject.Find(name);

    static string Scene() => SceneManager.GetActiveScene().name;

    static List<string> UiTriggers() => Find("MainCharacterUI").GetComponent<Animator>().triggers;

    static string Progress() => Find("Bar").transform.GetChild(2).GetComponent<Text>().text;

    // The main menu's play button, into Level1.
    static Transform Play()
    {
        // A click alone leaves the bar at 0 %, as the main-menu test shows; the one-second wait
        // lets the load finish so that the character exists to be returned.
        Game.Run("click Menu NextScene");
        Game.Run("wait 1");
        return GameObject.FindGameObjectWithTag("MainCharacter").transform;
    }

    [Fact]
    public void MoveTurnsAndPushesTheCharacter()
    {
        Transform character = Play();
        Game.Run("w 0.5");
        Assert.Equal(Quaternion.Euler(0, -90, 0), character.rotation);
        Assert.True(character.position.z > 1);
        Game.Run("d 0.5");
        Assert.Equal(Quaternion.Euler(0, 0, 0), character.rotation);
        Assert.True(character.position.x > 1);
        // Pressed without Release, so "a" stays held through this one frame.
        Input.Press("a");
        Engine.Frame();
        Assert.Equal(1, character.GetComponent<Animator>().floats["Moving"]);
    }

    [Fact]
    public void CameraKeepsItsOffsetFromTheCharacter()
    {
        Transform character = Play();
        Transform camera = Find("Main Camera").transform;
        Vector3 offset = camera.position - character.position;
        Game.Run("d 0.5");
        Assert.True(camera.position.x > 1);
        Assert.Equal(0, (camera.position - character.position - offset).magnitude, 4);
    }

    [Fact]
    public void SonicWaveGrowsPastEightThenEndsAndIgnoresKeysMeanwhile()
    {
        Play();
        Light light = Find("SonicWave").GetComponent<Light>();
        Game.Run("j");
        Assert.Equal(0.5, light.range, 1);
        Game.Run("j");
        Game.Run("k");
        float widest = 0;
        // The cap of 1000 frames (20 s) makes a wave that never ends fail the assertion instead of
        // hanging the test.
        for (int frame = 0; frame < 1000 && SonicWave.lightON; frame++)
        {
            Game.Run("wait");
            widest = Math.Max(widest, light.range);
        }
        Assert.True(widest > 8 && !SonicWave.lightON);
        // Only two triggers show that the second j and the k, sent while the wave ran, were
        // ignored.
        Assert.Equal(new[] { "SonicWave1", "SonicWave2" }, UiTriggers());
    }

    [Fact]
    public void DetectionShowsEnemiesForSixSecondsAndIgnoresJ()
    {
        Play();
        GameObject mesh = Find("EnemyMesh");
        Game.Run("k");
        Game.Run("j");
        Assert.True(mesh.GetComponent<SkinnedMeshRenderer>().enabled && mesh.GetComponent<Light>().enabled);
        // This runs 300 frames plus one, covering the six seconds of detection.
        Game.Run("wait 6");
        Assert.False(mesh.GetComponent<SkinnedMeshRenderer>().enabled || mesh.GetComponent<Light>().enabled);
        Assert.Equal(new[] { "Detection1", "Detection2" }, UiTriggers());
    }

    [Fact]
    public void TouchingTheEnemyShowsItButTouchingABugDoesNot()
    {
        Transform character = Play();
        character.position = Find("Bug1").transform.position;
        // At the bug's own position the distance is 0, under the summed radius of 1, so the touch
        // happens on this frame.
        Game.Run("wait");
        Assert.False(SonicWave.detectionWave);
        // At 1.8 units the enemy's mesh touches (1.8 < 1.5 + 0.5), but its body does not (1.8 >
        // 0.5 + 0.5).
        Find("Enemy").transform.position = character.position + new Vector3(0, 0, -1.8f);
        Game.Run("wait");
        Assert.True(SonicWave.detectionWave);
    }

    [Fact]
    public void EnemyChasesAndHitsOnceOnly()
    {
        Transform character = Play();
        GameObject enemy = Find("Enemy");
        Game.Run("wait 5");
        // At speed 2 the enemy can cover at most 10 units in 5 s, from z = −20 to −10, so z > −11
        // means it kept walking straight at the still character.
        Assert.True(enemy.transform.position.z > -11);
        // The mesh touches at under 2 units, reached after about (20 − 2) / 2 = 9 s, within this
        // second wait.
        Game.Run("wait 5");
        Assert.Equal(2, Heal.characterLifes);
        Assert.False(enemy.GetComponent<NavMeshAgent>().enabled || enemy.GetComponent<Enemy1>().enabled);
        Assert.Contains("Idle", enemy.GetComponent<Animator>().triggers);
        // A second contact sent directly must not take another life.
        enemy.GetComponent<Enemy1>().OnTriggerEnter(character.GetComponent<Collider>());
        Assert.Equal(2, Heal.characterLifes);
    }

    [Fact]
    public void DeathShowsTheLostLifeThenReloadsTheLevelThroughTheProgressBar()
    {
        Transform character = Play();
        Game.Run("wait 10");
        Assert.Contains("Death", character.GetComponent<Animator>().triggers);
        Assert.False(character.GetComponent<BasicMovement>().enabled);
        Assert.NotNull(Find("LostLife2"));
        Assert.Null(Find("LostLife1"));
        // Two seconds after death the progress bar is showing at 0 %, and one second later Level1
        // has been laid out again with a new character.
        Game.Run("wait 2");
        Assert.Equal("0 %", Progress());
        Game.Run("wait 1");
        Assert.NotSame(character, GameObject.FindGameObjectWithTag("MainCharacter").transform);
    }

    [Fact]
    public void LosingTheLastLifeIsGameOverInsteadOfAReload()
    {
        Transform character = Play();
        // Set after Play, so the enemy's single hit takes the last life.
        Heal.characterLifes = 1;
        Game.Run("wait 13");
        Assert.Contains("GameOver", UiTriggers());
        Assert.Same(character, GameObject.FindGameObjectWithTag("MainCharacter").transform);
    }

    [Fact]
    public void EatingTheFourthBugWins()
    {
        Transform character = Play();
        AudioSource sound = Find("EatSound").GetComponent<AudioSource>();
        foreach (string bug in new[] { "Bug1", "Bug2", "Bug3" })
        {
            character.position = Find(bug).transform.position;
            // Stopped first, so isPlaying can only come from eating this bug.
            sound.Stop();
            Game.Run("wait");
            Assert.True(Find(bug) == null && sound.isPlaying);
        }
        Assert.Equal("Bugs Eaten: 3 / 4", Find("BugsText").GetComponent<Text>().text);
        character.position = Find("Bug4").transform.position;
        Game.Run("wait");
        Assert.Equal("YouWon", Scene());
        // A fresh BugsEaten counts on from 4 to 5, showing the count survived the load of YouWon.
        new GameObject("Eater").AddComponent<BugsEaten>().Eat();
        Assert.Equal(5, BugsEaten.bugsEaten);
    }

    [Fact]
    public void EatenBugsStayEatenAndTheirParentOutlivesLoadsButTheMainMenus()
    {
        // Set before Play, so Level1 is laid out as if Bug1 and Bug2 were already eaten.
        BugsEaten.bugsEaten = 2;
        Play();
        Assert.Null(Find("Bug1") ?? Find("Bug2"));
        Assert.NotNull(Find("Bug3"));
        // The click reaches every script on Pause, and ExoticBugs is still found after the Credits
        // load.
        Game.Run("click Pause Credits");
        Assert.NotNull(Find("ExoticBugs"));
        Game.Run("click Menu MainMenuScene");
        // Placed on the main menu, such a parent is gone within a frame.
        new GameObject("MenuBugs").AddComponent<DestroyExoticBugsParentWhen>();
        Game.Run("wait");
        Assert.Null(Find("MenuBugs"));
    }

    [Fact]
    public void MainMenuResetsTheRunAndItsButtonsWork()
    {
        // Set away from their start values so that returning to MainMenu has something to reset.
        Heal.characterLifes = 0;
        BugsEaten.bugsEaten = 4;
        AudioSource[] tracks = Find("Music").GetComponents<AudioSource>();
        Assert.True(tracks[0].isPlaying);
        Game.Run("click Menu Track1");
        Assert.True(tracks[1].isPlaying && !tracks[0].isPlaying);
        Game.Run("click Menu Credits");
        Assert.Equal("Credits", Scene());
        Game.Run("click Menu MainMenuScene");
        Assert.Equal(3, Heal.characterLifes);
        Assert.Equal(0, BugsEaten.bugsEaten);
        Assert.Same(tracks[1], Find("Music").GetComponents<AudioSource>()[1]);
        // Quit only sets the flag here; Main's loop is not running, so the test can go on
        // clicking.
        Game.Run("click Menu QuitGame");
        Assert.True(Application.quitRequested);
        Game.Run("click Menu NextScene");
        Assert.Equal("0 %", Progress());
        Game.Run("wait 1");
        Assert.Equal("Level1", Scene());
    }

    [Fact]
    public void PauseStopsTimeUntilResumeOrAMenuLoad()
    {
        Transform character = Play();
        GameObject panel = Find("Pause").transform.GetChild(0).gameObject;
        Game.Run("escape");
        Assert.True(panel.activeSelf);
        Game.Run("k");
        // With timeScale 0, deltaTime is 0 and neither FixedUpdate nor physics runs, so 350 frames
        // of "d" leave x at 0, while Update still lets k start detection.
        Game.Run("d 7");
        Assert.True(character.position.x == 0 && SonicWave.detectionWave);
        Game.Run("click Pause Resume");
        Assert.False(panel.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Game.Run("escape");
        // Leaving through the pause menu must restore timeScale, or Level1 would start frozen on
        // its next load.
        Game.Run("click Pause MainMenuScene");
        Assert.Equal(1, Time.timeScale);
    }
}
