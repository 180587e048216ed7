// Stand-in for the touch-joystick plug-in's ETCJoystick: the host sets the axis value that a
// finger on the joystick would give.
using UnityEngine;

public class ETCJoystick : MonoBehaviour
{
    public ETCAxis axisY = new ETCAxis();
}

public class ETCAxis
{
    public float axisValue;
}
