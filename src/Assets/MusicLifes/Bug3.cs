using UnityEngine;

public class Bug3 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The counter survives scene loads, so three eaten bugs remove this one.
        if(BugsEaten.bugsEaten >= 3)
        {
            Destroy(gameObject);
        }
    }
}
