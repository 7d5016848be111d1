// The game's scenes laid out in code: the names, tags, children, components and inspector fields the scripts look up.
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each layout is registered by scene name, and SceneManager calls it at the end of a frame, after
/// removing every object not kept through DontDestroyOnLoad, so a layout only ever adds objects.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        SceneManager.Register("MainMenu", MainMenuScene);
        // Credits and YouWon hold just a Menu object whose MainMenu has no next scene, plus its
        // progress bar; the tests reach the other scenes from here by sending its MainMenuScene
        // method.
        SceneManager.Register("Credits", () => Menu("Menu", null));
        SceneManager.Register("YouWon", () => Menu("Menu", null));
        SceneManager.Register("Level1", Level1);
    }

    // A MainMenu for the scene's buttons, and the progress bar it looks up.
    static GameObject Menu(string name, string nextSceneName)
    {
        // ProgressBar is the parent and Bar its child 0, which Game.Screen tests for activeSelf;
        // Bar's children are added as Background, Fill, Percent, so GetChild(2) in Game.Screen and
        // the tests lands on Percent's Text.
        GameObject bar = new GameObject("Bar", new GameObject("ProgressBar"));
        new GameObject("Background", bar);
        new GameObject("Fill", bar);
        new GameObject("Percent", bar).AddComponent<Text>();
        GameObject menu = new GameObject(name);
        menu.AddComponent<MainMenu>().nextSceneName = nextSceneName;
        return menu;
    }

    static void MainMenuScene()
    {
        Menu("Menu", "Level1").AddComponent<CharacterLifes>();
        GameObject music = new GameObject("Music");
        // The two sources are told apart only by index: Game.Screen prints them as track 0 and
        // track 1, and the tests expect Track1 to play index 1.
        music.AddComponent<AudioSource>();
        music.AddComponent<AudioSource>();
        music.AddComponent<Music>();
        // Kept objects stay ahead of any later Music in the object list, so Find("Music") returns
        // the kept one, which is what the main-menu test relies on when it expects the same track
        // after a reload.
        music.AddComponent<DontDestroyOnLoad>();
    }

    static void Level1()
    {
        GameObject character = Body("MainCharacter", "MainCharacter", new Vector3(0, 0, 0), null);
        // In the stub's physics a drag of 5 scales velocity by 1 − 5 × 0.02 = 0.9 each fixed
        // frame.
        character.AddComponent<Rigidbody>().drag = 5;
        character.AddComponent<Animator>();
        character.AddComponent<BasicMovement>();
        character.AddComponent<Heal>();

        GameObject ui = new GameObject("MainCharacterUI");
        ui.AddComponent<Animator>();
        new GameObject("Waves", ui);
        GameObject lifes = new GameObject("Lifes", ui);
        new GameObject("Avatar", lifes);
        GameObject lostLifes = new GameObject("LostLifes", lifes);
        for (int i = 0; i < 3; i++)
        {
            // Three children named LostLife0 to LostLife2, found by name when a life is lost.
            new GameObject("LostLife" + i, lostLifes);
        }
        ui.AddComponent<MainCharacterPrint>().mainCharacter = character;

        // As a child of the character, the wave's position is the character's plus its own zero
        // offset, so it follows every move.
        GameObject wave = new GameObject("SonicWave", character);
        wave.AddComponent<Animator>();
        wave.AddComponent<Light>();
        wave.AddComponent<SonicWave>().mainCharacterUI = ui;

        GameObject camera = new GameObject("Main Camera");
        // With the character at the origin, this sets the offset of (0, 10, −6) that the camera
        // test expects to stay constant.
        camera.transform.position = new Vector3(0, 10, -6);
        camera.AddComponent<CameraMovement>();

        GameObject enemy = Body("Enemy", "Enemy", new Vector3(0, 0, -20), null);
        // At speed 2 the stub walks the agent 2 units per second straight at its destination.
        enemy.AddComponent<NavMeshAgent>().speed = 2;
        enemy.AddComponent<Animator>();
        enemy.AddComponent<Enemy1>();
        // Radius 1.5 plus the character's default 0.5 makes the enemy touch at under 2 units,
        // which is wider than the 1-unit reach of the enemy's own body collider.
        Shown(new GameObject("EnemyMesh", enemy)).AddComponent<Collider>().radius = 1.5f;

        GameObject bugs = new GameObject("ExoticBugs");
        bugs.AddComponent<DestroyExoticBugsParentWhen>();
        // With both radii 0.5, the character must come within 1 unit of a bug's position to touch
        // it.
        Bug("Bug1", new Vector3(4, 0, 0), bugs).AddComponent<Bug1>();
        Bug("Bug2", new Vector3(4, 0, 5), bugs).AddComponent<Bug2>();
        Bug("Bug3", new Vector3(-1, 0, 5), bugs).AddComponent<Bug3>();
        Bug("Bug4", new Vector3(-6, 0, 5), bugs).AddComponent<Bug4>();

        GameObject bugsText = new GameObject("BugsText");
        bugsText.AddComponent<Text>();
        bugsText.AddComponent<BugsUI>();
        GameObject eatSound = new GameObject("EatSound");
        eatSound.AddComponent<AudioSource>();
        eatSound.AddComponent<PlaySound>();

        // The Pause object carries both a MainMenu, whose next scene is Level1, and the Pause
        // script, so a click on Pause reaches both.
        GameObject pause = Menu("Pause", "Level1");
        // It starts inactive and must stay child 0 of Pause, because Game.Screen and the tests
        // read GetChild(0) as the pause panel.
        new GameObject("PausePanel", pause).SetActive(false);
        pause.AddComponent<Pause>();
    }

    static GameObject Body(string name, string tag, Vector3 position, GameObject parent)
    {
        // The tag is set right after the constructor, before any component's Awake runs.
        GameObject body = new GameObject(name, parent) { tag = tag };
        body.transform.position = position;
        body.AddComponent<Collider>();
        return body;
    }

    static GameObject Bug(string name, Vector3 position, GameObject parent)
    {
        // Returns the body rather than the ExoticBug component, so each caller can add its own
        // numbered script to it.
        return Shown(Body(name, "ExoticBug", position, parent)).AddComponent<ExoticBug>().gameObject;
    }

    // A mesh and a red light that EnemyMeshRender shows during detection.
    static GameObject Shown(GameObject body)
    {
        body.AddComponent<Light>();
        // The renderer is added and stored in meshR in one step.
        body.AddComponent<EnemyMeshRender>().meshR = body.AddComponent<SkinnedMeshRenderer>();
        return body;
    }
}
