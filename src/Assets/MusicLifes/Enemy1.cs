/*
 * Chases the MainCharacter-tagged object with a NavMeshAgent, resetting the destination every
 * frame. On trigger contact with a living character it deals damage through Heal, turns off the
 * agent, fires the Idle trigger and disables itself so Update stops.
 */
using UnityEngine;
using UnityEngine.AI;

public class Enemy1 : MonoBehaviour
{
    NavMeshAgent navMeshAgent;
    /// <summary>
    /// Against Heal's starting 1 point, 100 damage leaves -99, which takes Heal's immediate death
    /// branch.
    /// </summary>
    public int damage = 100;
    GameObject mainCharacter;
    Animator animatorController;
    private static readonly int animator_Move = Animator.StringToHash("Moving");
    private static readonly int animator_Idle = Animator.StringToHash("Idle");

    public float forcePower = 50f;

    
    public void OnTriggerEnter(Collider other)
    {
        // The colliding MainCharacter object must carry a Heal component; isDead stops hits on an
        // already dead character.
        if(other.CompareTag("MainCharacter") && !other.GetComponent<Heal>().isDead)
        {
            other.GetComponent<Heal>().TakeDamage(damage);
            navMeshAgent.enabled = false;
            animatorController.SetTrigger(animator_Idle);
            enabled = false;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        navMeshAgent = GetComponent<NavMeshAgent>();
        mainCharacter = GameObject.FindGameObjectWithTag("MainCharacter");
        animatorController = GetComponent<Animator>();

        

    }

    // Update is called once per frame
    void Update()
    {
        navMeshAgent.SetDestination(mainCharacter.transform.position);
    }
}
