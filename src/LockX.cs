/*
 * After each frame's updates, sets the local Z rotation to zero and keeps the local X and Y
 * angles.
 */
using UnityEngine;

public class LockX : MonoBehaviour
{
    void LateUpdate()
    {
        transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, 0);
    }
}
