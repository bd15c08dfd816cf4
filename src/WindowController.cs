/*
 * Keeps a stack of open window GameObjects in openedWindows, newest last. OpenWindow activates a
 * window and pushes it; if the window is already listed, it instead closes and drops every window
 * above it. The close methods deactivate entries and remove them. Several methods call a window's
 * Window component's OpenWindow to reapply its visible and hidden sets.
 */
using System.Collections.Generic;
using UnityEngine;

public class WindowController : MonoBehaviour
{
    public List<GameObject> openedWindows = new List<GameObject>();

    public void OpenWindow(GameObject window)
    {
        window.SetActive(true);
        if (window.GetComponent<Window>())
        {
            window.GetComponent<Window>().OpenWindow();
        }

        if (openedWindows.Find((wnd) => { return wnd == window; }) == null)
        {
            openedWindows.Add(window);
        }
        else
        {
            // Walks down from the top to just above the window's own entry. For example, with [A,
            // B, C], opening A deactivates C and B and leaves [A].
            for (int index = openedWindows.Count - 1; index > openedWindows.FindIndex((wnd) => { return wnd == window; }); index--)
            {
                openedWindows[index].SetActive(false);
                openedWindows.Remove(openedWindows[index]);
            }
        }
    }

    public void OpenWindowWithCloseLast(GameObject window)
    {
        CloseAllOpenedWindows();
        OpenWindow(window);
    }

    /// <summary>
    /// Unlike OpenWindow, this pushes without a duplicate check and turns on the child without
    /// listing it.
    /// </summary>
    public void OpenWindowWithChild(GameObject window, GameObject child)
    {
        window.SetActive(true);
        openedWindows.Add(window);
        child.SetActive(true);
    }

    public void CloseWindow(GameObject window)
    {
        if (window.GetComponent<Window>())
        {
            window.GetComponent<Window>().OpenWindow();
        }
        window.SetActive(false);
        openedWindows.Remove(window);
    }

    public void CloseAllOpenedWindows()
    {
        foreach (GameObject wnd in openedWindows)
        {
            wnd.SetActive(false);
        }
        openedWindows.Clear();
    }

    public void CLoseLastWindow()
    {
        // Hides the top window and reshows the one beneath it, then removes the top entry.
        openedWindows[openedWindows.Count - 1].SetActive(false);
        if (openedWindows.Count > 1)
        {
            openedWindows[openedWindows.Count - 2].SetActive(true);
        }
        openedWindows.Remove(openedWindows[openedWindows.Count - 1]);

        if (openedWindows.Count > 0 && openedWindows[openedWindows.Count - 1].GetComponent<Window>())
        {
            openedWindows[openedWindows.Count - 1].GetComponent<Window>().OpenWindow();
        }
    }

    public void CloseWindowAndChilds(GameObject window)
    {
        // Only direct children that are in openedWindows are hidden and removed; other children
        // keep their state.
        for (int i = 0; i < window.transform.childCount; i++)
        {
            if (openedWindows.Find((wnd) => { return wnd == window.transform.GetChild(i).gameObject; }) != null)
            {
                window.transform.GetChild(i).gameObject.SetActive(false);
                openedWindows.Remove(window.transform.GetChild(i).gameObject);
            }
        }
        window.SetActive(false);
        openedWindows.Remove(window);
    }
}
