using UnityEngine;

public class Bug4 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Uses equality, so this one is removed only at exactly four.
        if(BugsEaten.bugsEaten == 4)
        {
            Destroy(gameObject);
        }
    }
}
