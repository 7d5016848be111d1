/*
 * When the main character touches it, adds one eaten bug, loads YouWon if the count is exactly 4,
 * and destroys itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ExoticBug : MonoBehaviour
{
    public void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("MainCharacter"))
        {
            BugsEaten.bugsEaten++;

            if(BugsEaten.bugsEaten == 4)
            {
                SceneManager.LoadScene("YouWon");
            }

            Destroy(gameObject);
        }
    }
}
