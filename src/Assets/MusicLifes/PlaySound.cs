/*
 * Plays its AudioSource on any frame where the shared eaten-bug count differs from the last value
 * seen, starting from the count at Awake.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour
{
    int current;
    AudioSource audioAttached;
    
    public void Awake()
    {
        current = BugsEaten.bugsEaten;
        audioAttached = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if(current != BugsEaten.bugsEaten)
        {
            audioAttached.Play();
            current = BugsEaten.bugsEaten;
        }
    }
}
