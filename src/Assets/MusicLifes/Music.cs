/*
 * Starts the first AudioSource on Awake, but the static loaded flag limits this to the first
 * instance in a run.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Music : MonoBehaviour
{
    public static bool loaded = false;
    AudioSource[] tracks;
    Scene currentScene;
    public void Awake()
    {
        tracks = GetComponents<AudioSource>();
        currentScene = SceneManager.GetActiveScene();

        if(!loaded)
        {
            tracks[0].Play();

            loaded = true;
        }
    }
}
