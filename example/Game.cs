// The start: does the Unity host's part for MusicLifes and no more. It lays out the scenes, loads MainMenu, then reads
// typed lines until Quit or the end of input: a key pressed for one frame ("j", "escape"), or held ("d 1.5"),
// "wait 2", or "click OBJECT METHOD" for a button. After each line it prints what the screen would show.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    public static void Main()
    {
        Start();
        Console.WriteLine(Screen());
        string line;
        // Quit from a menu button sets quitRequested, which ends the loop once that line's screen
        // is printed.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            Run(line);
            Console.WriteLine(Screen());
        }
    }

    public static void Start()
    {
        Engine.Reset();
        Scenes.Register();
        SceneManager.LoadScene("MainMenu");
        Run("wait");
    }

    // After the line's frames, one more, so that what a load brought has started when the screen is shown.
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // An empty line or "wait" presses the empty key, which no script reads; other keys are
        // lower-cased, so "J" works like "j".
        string key = words.Length == 0 || words[0] == "wait" ? "" : words[0].ToLowerInvariant();
        // Needs an object name and a method, and the word "click" itself is never pressed. A
        // missing or inactive object sends nothing.
        if (words.Length > 2 && key == "click")
        {
            key = "";
            foreach (MonoBehaviour script in GameObject.Find(words[1])?.GetComponents<MonoBehaviour>() ?? new MonoBehaviour[0])
            {
                Engine.Send(script, words[2]);
            }
        }
        // The second word is the duration. Where it does not parse, as with a click's object name,
        // seconds stays 0 and the line runs one frame.
        float.TryParse(words.ElementAtOrDefault(1), NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds);
        Input.Press(key);
        // Counts frames of unscaled fixedDeltaTime: "d 1.5" is 1.5 / 0.02 = 75 frames, and these
        // still run while the game is paused.
        for (int frame = 0; frame < Math.Max(1, Math.Round(seconds / Time.fixedDeltaTime)); frame++)
        {
            Engine.Frame();
        }
        Input.Release(key);
        Engine.Frame();
    }

    public static string Screen()
    {
        string screen = "[" + SceneManager.GetActiveScene().name + "]";
        GameObject character = GameObject.FindGameObjectWithTag("MainCharacter");
        if (character != null)
        {
            Vector3 position = character.transform.position;
            screen += string.Format(CultureInfo.InvariantCulture, " at ({0:0.0}, {1:0.0})", position.x, position.z) + ", lives " + Heal.characterLifes + ", " + GameObject.Find("BugsText").GetComponent<Text>().text
                + ", wave " + GameObject.Find("SonicWave").GetComponent<Light>().range.ToString("0.0", CultureInfo.InvariantCulture)
                + (SonicWave.detectionWave ? ", detection on" : "")
                + ", ui " + string.Join(" ", GameObject.Find("MainCharacterUI").GetComponent<Animator>().triggers);
        }
        GameObject panel = GameObject.Find("Pause")?.transform.GetChild(0).gameObject;
        GameObject bar = GameObject.Find("ProgressBar")?.transform.GetChild(0).gameObject;
        AudioSource[] tracks = GameObject.Find("Music")?.GetComponents<AudioSource>() ?? new AudioSource[0];
        return screen + ", time scale " + Time.timeScale + (panel?.activeSelf == true ? ", pause panel" : "")
            + (bar?.activeSelf == true ? ", loading " + bar.transform.GetChild(2).GetComponent<Text>().text : "")
            + ", music " + string.Join(" ", Enumerable.Range(0, tracks.Length).Where(i => tracks[i].isPlaying).Select(i => "track " + i));
    }
}
