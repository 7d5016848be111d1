/*
 * Hides the enemy's skinned mesh and red Light at start, then shows both only while the shared
 * SonicWave.detectionWave flag is true. A main-character trigger contact on an object not tagged
 * ExoticBug sets that flag itself, which reveals every enemy using this script.
 */
using UnityEngine;

public class EnemyMeshRender : MonoBehaviour
{
    public SkinnedMeshRenderer meshR;
    Light redLightComponent;

    public void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("MainCharacter"))
        {
            if(gameObject.tag != "ExoticBug")
            {
                SonicWave.detectionWave = true;
            }
        }
    }

    void Start()
    {
        meshR.enabled = false;
        redLightComponent = GetComponent<Light>();
        redLightComponent.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(SonicWave.detectionWave)
        {
            meshR.enabled = true;
            redLightComponent.enabled = true;
            
        }

        else
        {
            meshR.enabled = false;
            redLightComponent.enabled = false;
            
        }
    }
}
