/*
 * Each late update pulls the camera toward the target plus a fixed offset and can turn it to face
 * the target; with no target it stays still.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{
    [Header("Target Settings")]
    public Transform target;

    [Header("Camera Settings")]
    public Vector3 offset = new Vector3(0, 5, -10);
    public float smoothSpeed = 0.125f;

    [Header("Rotation Settings")]
    public bool lookAtTarget = true;

    void LateUpdate()
    {
        if (target == null)
            return;

        Vector3 desiredPosition = target.position + offset;
        // Each frame covers smoothSpeed of the remaining gap: 8 units away at 0.125, the camera
        // moves 1 unit.
        Vector3 smoothedPosition = Vector3.Lerp(transform.position, desiredPosition, smoothSpeed);
        transform.position = smoothedPosition;

        if (lookAtTarget)
        {
            transform.LookAt(target);
        }
    }
}
