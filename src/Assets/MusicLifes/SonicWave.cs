/*
 * Runs two abilities and exposes static flags that other scripts read, and neither ability can
 * start while one is active. J fires the Animator trigger and tells the UI; the Light's range then
 * grows from 0.5 past 8, shrinks to 3, resets to 0 and shuts the UI wave. K sets detectionWave for
 * six seconds through a coroutine, switching the UI indicator on and off. Awake clears both flags
 * in each new scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SonicWave : MonoBehaviour
{
    Animator animatorController;
    private static readonly int animator_sonicWave = Animator.StringToHash("SonicWave");
    
    Light lightComponent;
    public static bool lightON;
    float lightTime;
    bool reachedThreshold;
    public float lightMaximunRange = 4f;
    public float lightMediumRange = 2f;

   
    public GameObject mainCharacterUI;
    public static bool detectionWave;
    public void Awake()
    {
        lightON = false;
        detectionWave = false;
    }

    void Start()
    {
        animatorController = GetComponent<Animator>();
        lightComponent = GetComponent<Light>();
        lightComponent.range = 0;
        lightTime = 0;
        reachedThreshold = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.J) && !lightON && !detectionWave)
        {
            animatorController.SetTrigger(animator_sonicWave);
            lightTime = 0.5f;
            lightON = true;
            mainCharacterUI.GetComponent<MainCharacterPrint>().PrintWave();
        }

        if(lightON)
        {
            if(lightComponent.range <= 8)
            {
                // The range grows by about one unit per second, so from 0.5 it passes 8 after
                // roughly 7.5 s.
                lightTime += Time.deltaTime;
            }

            else if (lightComponent.range >= 8)
            {
                reachedThreshold = true;
            }

            if(reachedThreshold)
            {
                // Once the range is under 8 again the line above also adds deltaTime, so the net
                // change is (1 - lightTime) × deltaTime, and from just over 8 it takes about 1.25
                // s to reach 3.
                lightTime -= lightTime * Time.deltaTime;
            }

            if(reachedThreshold && lightComponent.range <= 3)
            {
                lightON = false;
                reachedThreshold = false;
                lightTime = 0;
                mainCharacterUI.GetComponent<MainCharacterPrint>().ShutDownWave();

            }

            lightComponent.range = lightTime;
        }

        if(Input.GetKeyDown(KeyCode.K) && !detectionWave && !lightON)
        {
            detectionWave = true;
            StartCoroutine(DetectionWave());
        }
    }

    IEnumerator DetectionWave()
    {
        MainCharacterPrint uiScript = mainCharacterUI.GetComponent<MainCharacterPrint>();
        uiScript.DetectionON();
            yield return new WaitForSeconds(6);
            uiScript.DetectionOFF();
            detectionWave = false;

    }
}
