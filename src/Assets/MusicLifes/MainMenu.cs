/*
 * Button handlers for loading fixed scenes, quitting, switching between two AudioSources on the
 * Music object and asynchronously loading nextSceneName with a percentage shown on a progress bar.
 * Awake restores Time.timeScale to 1, so a scene entered from the pause state runs normally.
 * NextScene relies on Start having found and hidden the bar.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    private AsyncOperation asynchronousOperation;
    public string nextSceneName;
    private GameObject progressBar;
    private Text textProgressBar;

    public void Awake()
    {
        Time.timeScale = 1;
    }
    private void Start()
    {
        progressBar = GameObject.Find("ProgressBar").transform.GetChild(0).gameObject;
        textProgressBar = progressBar.transform.GetChild(2).GetComponent<Text>();
        textProgressBar.text = "0 %";
        progressBar.SetActive(false);
    }

    public void MainMenuScene()
    {
        SceneManager.LoadScene("MainMenu");
    }
    
    public void Credits()
    {
        SceneManager.LoadScene("Credits");
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    public void NextScene()
    {
        progressBar.SetActive(true);
        StartCoroutine(NextSceneProgressBar());
    }

    IEnumerator NextSceneProgressBar()
    {
        // The bar stays visible for one second before the load begins.
        yield return new WaitForSeconds(1);
        asynchronousOperation = SceneManager.LoadSceneAsync(nextSceneName);
        asynchronousOperation.allowSceneActivation = true;

        while (!asynchronousOperation.isDone)
        {
            // Adds 10 to the rounded percentage, so progress 0.5 shows 60 %.
            textProgressBar.text = (Mathf.RoundToInt(asynchronousOperation.progress * 100) + 10) + " %";
            yield return null;    
        }
    }

    public void Track0()
    {
        AudioSource[] tracksAsources = GameObject.Find("Music").GetComponents<AudioSource>();

        // The Music object needs at least two AudioSources; Track0 plays the first and stops the
        // second, and Track1 does the reverse.
        tracksAsources[1].Stop();
        tracksAsources[0].Play();
    }

    public void Track1()
    {
        AudioSource[] tracksAsources = GameObject.Find("Music").GetComponents<AudioSource>();

        tracksAsources[0].Stop();
        tracksAsources[1].Play();   
    }
}
