/*
 * Tracks the main character's hit points and a static life count shared across scenes. Death comes
 * either straight from TakeDamage when points go below zero or from Update when they sit at or
 * below zero. Death sets isDead (read by Enemy1), disables BasicMovement, removes a life and
 * updates the UI sprite. After two seconds it either loads the next scene through the Pause
 * object's MainMenu.NextScene or, at zero lives, plays MainCharacterPrint's game over.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Heal : MonoBehaviour
{
    public int healPoints;
    private static readonly int animator_Damage = Animator.StringToHash("Damage");
    private static readonly int animator_Death = Animator.StringToHash("Death");
    public bool isDead;
    Animator animatorController;
    Rigidbody rigidbodyComponent;
    public GameObject ghost;

    public float slideDelay = 5;
    public static int characterLifes;


    // Start is called before the first frame update
    void Start()
    {
        healPoints = 1;

        isDead = false;

        animatorController = GetComponent<Animator>();

        rigidbodyComponent = GetComponent<Rigidbody>();

        Debug.Log(characterLifes);
    }

    // Update is called once per frame
    void Update()
    {
        if(healPoints <= 0 && !isDead)
        {
            Death();
        }
    }

    public void TakeDamage(int enemyDamage)
    {
        healPoints -= enemyDamage;
        // Exactly zero takes neither branch: with 1 point, a 1-damage hit leaves 0, and Update
        // calls Death on the next frame.
        if(healPoints > 0)
        {
            animatorController.SetTrigger(animator_Damage);
        }

        else if(healPoints < 0)
        {
            Death();
        }
    }

    void Death()
    {
        isDead = true;
        animatorController.SetTrigger(animator_Death);
        GetComponent<BasicMovement>().enabled = false;
        characterLifes--;
        GameObject.Find("MainCharacterUI").GetComponent<MainCharacterPrint>().DeleteLifeSprite();

        if(characterLifes == 0)
        {
            StartCoroutine(GameOverAnimation());
        }

        else
        {
            StartCoroutine(RestartLevel());
        }
    }

    IEnumerator RestartLevel()
    {
        yield return new WaitForSeconds(2);
        GameObject.Find("Pause").GetComponent<MainMenu>().NextScene();
    }

    IEnumerator GameOverAnimation()
    {
        yield return new WaitForSeconds(2);
        GameObject.Find("MainCharacterUI").GetComponent<MainCharacterPrint>().GameOver();
    }
}
