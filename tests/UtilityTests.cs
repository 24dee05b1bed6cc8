/*
 * Checks of display detection, path validation and the ScreenshotManager singleton, each starting
 * from a fresh engine through SceneTest.
 */
using LordaDex;
using LordaDex.Screenshot;
using UnityEngine;
using Xunit;

public class UtilityTests : SceneTest
{
    [Fact]
    public void MultiDisplayOnlyWhenAnotherDisplayIsActive()
    {
        Assert.False(MultiDisplayUtils.IsMultiDisplay());
        // A second display that exists but is inactive does not count; only Activate makes it
        // multi-display.
        Display.displays = new[] { Display.displays[0], new Display() };
        Assert.False(MultiDisplayUtils.IsMultiDisplay());
        Display.displays[1].Activate();
        Assert.True(MultiDisplayUtils.IsMultiDisplay());
    }

    [Fact]
    public void PathCheckRejectsEmptyAndIllegalPaths()
    {
        Assert.False(PathUtils.IsValidPath(null));
        Assert.False(PathUtils.IsValidPath(""));
        // An embedded NUL character is rejected, while a path that does not exist yet is still
        // valid.
        Assert.False(PathUtils.IsValidPath("shots\0/a"));
        Assert.True(PathUtils.IsValidPath("not/there/yet"));
    }

    [Fact]
    public void SingletonKeepsTheFirstInstance()
    {
        GameObject first = new GameObject("first");
        ScreenshotManager kept = first.AddComponent<ScreenshotManager>();
        GameObject copy = new GameObject("copy");
        copy.AddComponent<ScreenshotManager>();
        Assert.Same(kept, ScreenshotManager.m_Instance);
        // The copy's object is destroyed; Unity's equality reports destroyed objects as null.
        Assert.True(copy == null);

        Load("_01_Menu");
        // A root-level manager survives a scene load, and destroying it clears m_Instance after
        // one frame.
        Assert.False(first == null);
        Object.Destroy(first);
        Engine.RunFrame(Frame);
        Assert.Null(ScreenshotManager.m_Instance);

        // A manager under a parent is the scene's own: not kept across a load.
        Load("_04_Picture");
        Assert.NotNull(ScreenshotManager.m_Instance);
        Load("_01_Menu");
        Assert.Null(ScreenshotManager.m_Instance);
    }
}
