/*
 * Rewrites the attached Text every frame with the shared eaten-bug count out of four.
 */
using UnityEngine;
using UnityEngine.UI;

public class BugsUI : MonoBehaviour
{
    Text textAttached;
    void Start()
    {
        textAttached = GetComponent<Text>();
    }

    void Update()
    {
        textAttached.text = "Bugs Eaten: " + BugsEaten.bugsEaten + " / 4";
    }
}
