/*
 * Checks WindowController's stack of open windows and the show and hide lists of the Window
 * component. Opening activates a window and pushes it onto openedWindows. Closing deactivates a
 * window and removes it from the list. A window with a Window component reapplies its sets when it
 * is opened, when the window above it closes and when it is closed.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class WindowTests : SceneTest
{
    readonly WindowController windows;

    public WindowTests()
    {
        windows = new GameObject("windows").AddComponent<WindowController>();
    }

    [Fact]
    public void StackOpensAndClosesInOrder()
    {
        GameObject a = Window("a"), b = Window("b"), c = Window("c"), child = Window("child");
        // Reopening a window that is already in the stack closes the windows above it: a, b, c, a
        // leaves only a open.
        foreach (GameObject window in new[] { a, b, c, a, a })
        {
            windows.OpenWindow(window);
        }
        Assert.Equal(new[] { a }, windows.openedWindows);
        Assert.True(a.activeSelf);
        Assert.False(b.activeSelf || c.activeSelf);

        // OpenWindowWithCloseLast replaces a with b. OpenWindowWithChild pushes c and also
        // activates child, which does not enter the list.
        windows.OpenWindowWithCloseLast(b);
        windows.OpenWindowWithChild(c, child);
        Assert.Equal(new[] { b, c }, windows.openedWindows);
        Assert.False(a.activeSelf);
        Assert.True(c.activeSelf && child.activeSelf);
        windows.CLoseLastWindow();
        Assert.Equal(new[] { b }, windows.openedWindows);
        Assert.False(c.activeSelf);
        windows.CloseAllOpenedWindows();
        Assert.Empty(windows.openedWindows);
        Assert.False(b.activeSelf);

        GameObject listed = Window("listed"), unlisted = Window("unlisted");
        listed.transform.SetParent(a.transform);
        unlisted.transform.SetParent(a.transform);
        unlisted.SetActive(true);
        windows.OpenWindow(a);
        windows.OpenWindow(listed);
        // Only descendants that are in openedWindows are closed; unlisted stays active.
        windows.CloseWindowAndChilds(a);
        Assert.Empty(windows.openedWindows);
        Assert.False(a.activeSelf || listed.activeSelf);
        Assert.True(unlisted.activeSelf);
    }

    [Fact]
    public void WindowsApplyTheirShowAndHideSets()
    {
        GameObject shown = Window("shown"), hidden = Window("hidden"), other = Window("other");
        GameObject window = Window("window");
        window.AddComponent<Window>().visibleObjects = new List<GameObject> { shown };
        window.GetComponent<Window>().HiddenObjects = new List<GameObject> { hidden };
        void Sets(bool applied)
        {
            Assert.Equal(applied, shown.activeSelf);
            Assert.Equal(!applied, hidden.activeSelf);
        }
        void Undo()
        {
            shown.SetActive(false);
            hidden.SetActive(true);
        }

        // Undo runs before each call, so every Sets(true) shows that the call itself reapplied the
        // lists.
        Undo();
        window.GetComponent<Window>().OpenWindow();
        Sets(true);
        Undo();
        windows.OpenWindow(window);
        Sets(true);
        windows.OpenWindow(other);
        Undo();
        windows.CLoseLastWindow();
        Sets(true);
        Assert.True(window.activeSelf);
        Undo();
        windows.CloseWindow(window);
        Sets(true);
        Assert.False(window.activeSelf);
        Assert.Empty(windows.openedWindows);
    }

    // A closed window.
    static GameObject Window(string name)
    {
        GameObject window = new GameObject(name);
        window.SetActive(false);
        return window;
    }
}
