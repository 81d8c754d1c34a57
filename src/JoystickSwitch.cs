/*
 * On start, if a joystick on this object or its children has a negative vertical speed, flips its
 * sign so it becomes positive.
 */
using UnityEngine;

public class JoystickSwitch : MonoBehaviour
{
    private void Start()
    {
        EasyJoystick joystick = GetComponentInChildren<EasyJoystick>();
        if (joystick && joystick.speed.y < 0)
        {
            joystick.speed = new Vector2(joystick.speed.x, -joystick.speed.y);
        }
    }
}
