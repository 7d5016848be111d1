/*
 * Fires the character UI's Animator triggers for the sonic wave, the detection wave and game over.
 * It also keeps the life sprites found under child 1 of child 1. Start deactivates one sprite per
 * current life, and DeleteLifeSprite, which Heal calls after lowering the count, reactivates one.
 */
using UnityEngine;

public class MainCharacterPrint : MonoBehaviour
{
    public GameObject mainCharacter;

    private static readonly int animator_SonicWave1 = Animator.StringToHash("SonicWave1");
    private static readonly int animator_SonicWave2 = Animator.StringToHash("SonicWave2");
    private static readonly int animator_DetectionWave1 = Animator.StringToHash("Detection1");
    private static readonly int animator_DetectionWave2 = Animator.StringToHash("Detection2");
    private static readonly int animator_GameOver = Animator.StringToHash("GameOver");
    Animator animatorController;
    GameObject healPointsAvatar;
    // Start is called before the first frame update
    void Start()
    {
        animatorController = GetComponent<Animator>();
        healPointsAvatar = transform.GetChild(1).GetChild(1).gameObject;

        // With 3 lives, children 0 to 2 are deactivated; after one death the count is 2 and
        // DeleteLifeSprite activates child 2.
        for(int i = 0; i < Heal.characterLifes; i++)
        {
            healPointsAvatar.transform.GetChild(i).gameObject.SetActive(false);
        }
    } 

    public void PrintWave()
    {
        animatorController.SetTrigger(animator_SonicWave1);
    }

    public void ShutDownWave()
    {
        animatorController.SetTrigger(animator_SonicWave2);
    }

    public void DetectionON()
    {
        animatorController.SetTrigger(animator_DetectionWave1);
    }

    public void DetectionOFF()
    {
        animatorController.SetTrigger(animator_DetectionWave2);
    }

    public void GameOver()
    {
        Debug.Log("Here");
        animatorController.SetTrigger(animator_GameOver);
    }

    public void DeleteLifeSprite()
    {
        // Heal lowers characterLifes before calling this, so the index is the number of lives left
        // and must be a valid child.
        healPointsAvatar.transform.GetChild(Heal.characterLifes).gameObject.SetActive(true);
    }
}
