/*
 * Makes a line renderer named MoveIndicator that holds a single point, the start.
 */
using UnityEngine;

public static class UIManager
{
    public static LineRenderer CreateMoveIndicator(Vector3 start)
    {
        LineRenderer line = new GameObject("MoveIndicator").AddComponent<LineRenderer>();
        line.positionCount = 1;
        line.SetPosition(0, start);
        return line;
    }
}
