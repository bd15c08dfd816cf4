/*
 * Switches a set of objects on and off: OpenWindow activates each object in visibleObjects and
 * deactivates each in HiddenObjects, touching only those not already in that state.
 */
using System.Collections.Generic;
using UnityEngine;

public class Window : MonoBehaviour
{
    public List<GameObject> visibleObjects;
    public List<GameObject> HiddenObjects;

    public void OpenWindow()
    {
        foreach (GameObject obj in visibleObjects)
        {
            if (!obj.activeInHierarchy)
            {
                obj.SetActive(true);
            }
        }

        foreach (GameObject obj in HiddenObjects)
        {
            if (obj.activeInHierarchy)
            {
                obj.SetActive(false);
            }
        }
    }
}
