using UnityEngine;

public class Bug2 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The counter survives scene loads, so two eaten bugs remove this one.
        if(BugsEaten.bugsEaten >= 2)
        {
            Destroy(gameObject);
        }
    }
}
