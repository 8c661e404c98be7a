/*
 * Each physics step, moves the camera an eighth of the remaining way (default smoothSpeed) toward
 * target plus offset, then faces the target.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
   
    public Transform target;
    public Vector3 offset;

    public float smoothSpeed = 0.125f;

    void FixedUpdate()
    {
        Vector3 desiredposition = target.position + offset;
        Vector3 smoothPosition = Vector3.Lerp(transform.position, desiredposition, smoothSpeed);
        transform.position = smoothPosition;

        transform.LookAt(target);

    }
}
