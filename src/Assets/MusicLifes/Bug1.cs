using UnityEngine;

public class Bug1 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The counter is static, so it survives scene loads. One eaten bug removes this one.
        if(BugsEaten.bugsEaten >= 1)
        {
            Destroy(gameObject);
        }
    }
}
