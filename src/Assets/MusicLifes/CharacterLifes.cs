/*
 * On waking in the MainMenu scene, resets the shared lives to three and the eaten-bug count to
 * zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CharacterLifes : MonoBehaviour
{
    Scene currentScene;
    public void Awake()
    {
        currentScene = SceneManager.GetActiveScene();

        if (currentScene.name == "MainMenu")
        {
            Heal.characterLifes = 3;
            BugsEaten.bugsEaten = 0;
        }
    }
}
