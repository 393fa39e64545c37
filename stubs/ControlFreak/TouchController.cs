// Stand-in for the Control Freak touch controls: zones and sticks that are on or off and shown
// or hidden, and the axes that the touch device (the host) gives.
using System.Collections.Generic;
using UnityEngine;

public class TouchControl
{
    private bool on = true;
    public bool guiShown = true;

    public void Enable()
    {
        on = true;
    }

    public void Enable(bool skipAnimation)
    {
        on = true;
    }

    public void Disable()
    {
        on = false;
    }

    public void EnableGUI()
    {
        guiShown = true;
    }

    public void DisableGUI()
    {
        guiShown = false;
    }

    public bool Enabled()
    {
        return on;
    }
}

public class TouchZone : TouchControl
{
}

public class TouchStick : TouchControl
{
}

public class TouchController : MonoBehaviour
{
    public TouchZone[] touchZones;
    public TouchStick[] sticks;
}

public static class CFInput
{
    private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

    public static float GetAxis(string axisName)
    {
        float value;
        axes.TryGetValue(axisName, out value);
        return value;
    }

    public static void SetAxis(string axisName, float value)
    {
        axes[axisName] = value;
    }
}
