/*
 * Marks its object to survive scene loads when it starts in any scene but MainMenu; when it starts
 * in MainMenu, it destroys the object instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DestroyExoticBugsParentWhen : MonoBehaviour
{
    Scene currentScene;
    // Start is called before the first frame update
    void Start()
    {
        currentScene = SceneManager.GetActiveScene();

        if(currentScene.name == "MainMenu") 
        {
            Destroy(gameObject);
        }

        else
        {
            DontDestroyOnLoad(gameObject);
        }
    }
}
