/*
 * Keeps a static list of objects marked to survive scene loads, so one call can destroy them all
 * and empty the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class dontDestroyManager : MonoBehaviour
{
    public static List<GameObject> list;

    public static void donDestroyObj(GameObject obj)
    {
        // The list is created on first registration, so no setup is needed.
        if (list == null)
            list = new List<GameObject>();

        DontDestroyOnLoad(obj);
        list.Add(obj);
    }

    public static void deleteDontDestroyObj()
    {
        if (list == null)
            return;

        foreach (var item in list)
        {
            Destroy(item);
        }
        list.Clear();
    }
}
