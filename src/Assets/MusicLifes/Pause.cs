using UnityEngine;

public class Pause : MonoBehaviour
{
    GameObject mainChild;
    // Start is called before the first frame update
    void Start()
    {
        mainChild = transform.GetChild(0).gameObject;

    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
           PauseButton();
        }
    }

    public void Resume()
    {
        mainChild.SetActive(false);
        Time.timeScale = 1;
    }

    /// <summary>
    /// timeScale 0 stops physics and scaled time. Update still runs, so Escape keeps working.
    /// </summary>
    public void PauseButton()
    {
        mainChild.SetActive(true);
        Time.timeScale = 0;
    }
}
