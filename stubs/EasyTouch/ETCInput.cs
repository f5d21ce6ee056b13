// Stand-in for the Easy Touch Controls joystick input: axis values set by the host, 0 otherwise.
using System.Collections.Generic;

public static class ETCInput
{
    static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

    public static float GetAxis(string axisName)
    {
        return axes.TryGetValue(axisName, out var value) ? value : 0f;
    }

    public static void SetAxis(string axisName, float value)
    {
        axes[axisName] = value;
    }
}
