/*
 * Keeps the camera at the offset from the MainCharacter-tagged object captured in Start,
 * reapplying it in LateUpdate so it follows that frame's movement.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{

    Transform mainCharacterPosition;
    Vector3 distanceBetweenBoth;
    // Start is called before the first frame update
    void Start()
    {
        mainCharacterPosition = GameObject.FindGameObjectWithTag("MainCharacter").transform;
        distanceBetweenBoth = transform.position - mainCharacterPosition.position;
    }

    public void LateUpdate()
    {
        transform.position = mainCharacterPosition.position;
        transform.position += distanceBetweenBoth;
    }
}
