/*
 * Holds a static count of eaten bugs shared across scenes; Eat adds one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BugsEaten : MonoBehaviour
{
    public static int bugsEaten;

    public void Eat()
    {
        bugsEaten++;
    }
}
