// Stands in for NGUI's NGUITools, written from the game's calls: helpers over the object tree.
using UnityEngine;

public static class NGUITools
{
    // Puts every object below `t` (children, their children, ...) on `layer`.
    public static void SetChildLayer(Transform t, int layer)
    {
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            child.gameObject.layer = layer;
            SetChildLayer(child, layer);
        }
    }

    // Destroys every child object of `t`.
    public static void DestroyChildren(Transform t)
    {
        for (int i = t.childCount - 1; i >= 0; i--)
        {
            Object.Destroy(t.GetChild(i).gameObject);
        }
    }

    // The active camera that draws `layer` (its culling mask holds the layer), or null.
    public static Camera FindCameraForLayer(int layer)
    {
        int mask = 1 << layer;
        Camera[] cameras = Object.FindObjectsOfType<Camera>();
        for (int i = 0; i < cameras.Length; i++)
        {
            Camera cam = cameras[i];
            if (cam.enabled && cam.gameObject.activeInHierarchy && (cam.cullingMask & mask) != 0)
            {
                return cam;
            }
        }
        return null;
    }
}
