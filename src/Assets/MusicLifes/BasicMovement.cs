/*
 * Pushes the character's Rigidbody each physics step with a force along world X/Z taken from the
 * raw Horizontal and Vertical axes, and sends the input's length to the Animator's Moving float.
 * Each frame it also snaps the facing to one of four fixed yaw angles when d, w, s or a is
 * pressed. Start must run first to fetch the Rigidbody and Animator that both paths use.
 */
using UnityEngine;

public class BasicMovement : MonoBehaviour
{
   
    public enum direction{ forward, back, upward, down }
    
    //For movement:
    Vector3 basicMovement;
    public float forcePower = 20f;
    Rigidbody rigidbodyComponent;
    Quaternion rotateCharacter;
    public float turningSpeed = 5f;
    public float thresholdTurningSpeedValue;
    
    //Animator
    private static readonly int animator_Moving = Animator.StringToHash("Moving");
    Animator animatorController;


    //Para comprobar hacia donde el personaje tiene que girarse.
    bool forwardON;
    public direction facingNow;

    void Start()
    {
        rigidbodyComponent = GetComponent<Rigidbody>();
        animatorController = GetComponent<Animator>();

        forwardON = true;
    }

    public void FixedUpdate()
    {
        Move();
    }

    void Update()
    {
        TurnAroundWithoutRigidbody();
    }

    private void Move()
    {
        // Raw axes are -1, 0 or 1 for keys, so a diagonal gives a length of about 1.41 and a
        // stronger push than a single direction.
        basicMovement.Set(Input.GetAxisRaw("Horizontal"), 0f, Input.GetAxisRaw("Vertical"));

        rigidbodyComponent.AddForce(basicMovement * forcePower);
        
        animatorController.SetFloat(animator_Moving, basicMovement.magnitude);
    }

    private void TurnAroundWithoutRigidbody()
    {
        // GetKeyDown is true only on the frame the key goes down, and if several go down together
        // only the first in this order applies.
        if(Input.GetKeyDown("d"))
        {   transform.rotation = Quaternion.Euler(0, 0, 0);   }

        else if(Input.GetKeyDown("w"))
        {   transform.rotation = Quaternion.Euler(0, -90, 0); }

        else if(Input.GetKeyDown("s"))
        {   transform.rotation = Quaternion.Euler(0, 90, 0);  }

        else if(Input.GetKeyDown("a"))
        {   transform.rotation = Quaternion.Euler(0, 180, 0);  }
    }
    
    private void TurnAround()
    {   
        if(Input.GetAxisRaw("Horizontal") > 0 && !forwardON)
        {   
            rigidbodyComponent.MoveRotation(rigidbodyComponent.rotation * Quaternion.Euler(0f, 180f, 0f));
            forwardON = true;
        }
        
        else if(Input.GetAxisRaw("Horizontal") < 0 && forwardON)
        {   
            rigidbodyComponent.MoveRotation(rigidbodyComponent.rotation * Quaternion.Euler(0f, -180f, 0f));
            forwardON = false;
        }
    }
}
