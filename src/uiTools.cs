/*
 * Helpers that change only the y, or the x and y, of a GameObject's local position and keep the
 * other coordinates.
 */
using UnityEngine;

public static class uiTools
{
    public delegate void Callback();

    public static void setLocalPositionY(GameObject go, float y)
    {
        // localPosition hands back a copy, so it is edited and then written back.
        Vector3 p = go.transform.localPosition;
        p.y = y;
        go.transform.localPosition = p;
    }

    public static void setLocalPositionXY(GameObject go, float x, float y)
    {
        Vector3 p = go.transform.localPosition;
        p.x = x;
        p.y = y;
        go.transform.localPosition = p;
    }
}
