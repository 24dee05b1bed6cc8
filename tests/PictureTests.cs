/*
 * Tests that drive the "_04_Picture" scene through SceneTest's frame stepping and check its
 * picture controls, screenshot capture and gallery. Each test loads the scene, fetches components
 * by object name, then steps frames with Wait or Engine.RunFrame before asserting what those
 * frames changed. The folder field gives each test instance its own temp directory, which the
 * capture and gallery tests point the ScreenshotManager at. Dispose removes that directory, since
 * xUnit builds a new instance for each test and disposes it afterwards.
 */
using System;
using System.IO;
using System.Linq;
using LordaDex.Screenshot;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class PictureTests : SceneTest, IDisposable
{
    /// <summary>
    /// The Guid keeps the name unique per instance, so Directory.GetFiles(folder).Single() only
    /// ever sees files this test wrote.
    /// </summary>
    readonly string folder = Path.Combine(Path.GetTempPath(), "picture-tests-" + Guid.NewGuid());

    public void Dispose()
    {
        // Only the capture and gallery tests create the folder, and Directory.Delete throws on a
        // missing directory.
        if (Directory.Exists(folder))
        {
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void PictureControlsResetLockAndUnlock()
    {
        Load("_04_Picture");
        GameObject camera = GameObject.Find("Main Camera");
        // Wait rounds seconds to whole 1/30 s frames, so 0.4 s is 12 frames and 0.2 s is 6 more:
        // the raycaster is still absent after the first and present after the second, with
        // eventMask 1 selecting layer 0 only.
        Wait(0.4f);
        Assert.Null(camera.GetComponent<Physics2DRaycaster>());
        Wait(0.2f);
        Assert.Equal(1, camera.GetComponent<Physics2DRaycaster>().eventMask);

        _07_PictureControl control = Find<_07_PictureControl>("PictureControl");
        Transform picture = control.圖片.transform;
        // Moving and rotating the picture off its defaults first proves that _預設值 sets each of
        // position, rotation and scale.
        picture.localPosition = new Vector3(3f, 4f, 5f);
        picture.rotation = new Quaternion(0f, 1f, 0f, 0f);
        control._預設值();
        Assert.Equal(new Vector3(0f, 0f, 20f), picture.localPosition);
        Assert.Equal(Quaternion.identity, picture.rotation);
        Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), picture.localScale);

        // Buttons reads Button.interactable on only the first three entries of 控制按鈕, while
        // Triggers reads EventTrigger.enabled on every entry, five in this scene.
        bool[] Buttons() => control.控制按鈕.Take(3).Select(b => b.GetComponent<Button>().interactable).ToArray();
        bool[] Triggers() => control.控制按鈕.Select(b => b.GetComponent<EventTrigger>().enabled).ToArray();
        // _LagDo turns the three buttons off at once; after 1.3 s (39 frames) they come back and
        // the fourth trigger is also enabled.
        control._LagDo();
        Assert.Equal(new[] { false, false, false }, Buttons());
        Assert.Equal(new[] { true, true, true, false, false }, Triggers());
        Wait(1.3f);
        Assert.Equal(new[] { true, true, true }, Buttons());
        Assert.Equal(new[] { true, true, true, true, false }, Triggers());

        // _LagDo2 turns every trigger off at once; after the same 39 frames the buttons stay off
        // and only the fifth trigger is enabled.
        control._LagDo2();
        Assert.Equal(new[] { false, false, false, false, false }, Triggers());
        Wait(1.3f);
        Assert.Equal(new[] { false, false, false }, Buttons());
        Assert.Equal(new[] { false, false, false, false, true }, Triggers());
    }

    [Fact]
    public void ScreenshotIsSavedWithHiddenObjectsHiddenWhileItIsTaken()
    {
        Load("_04_Picture");
        ScreenshotManager manager = Find<ScreenshotManager>("ScreenshotManager");
        manager.m_Config.m_DestinationFolder = ScreenshotNameParser.DestinationFolder.CUSTOM_FOLDER;
        manager.m_Config.m_ScreenshotFolderPath = folder;
        GameObject panel = GameObject.Find("控制面板");
        bool shownDuringCapture = true;
        // The flag starts true, so the assert fails if the delegate never fires; when it does
        // fire, it records whether the panel was visible at that point of the capture.
        ScreenshotTaker.ResolutionUpdateDelegate watch = res => shownDuringCapture = panel.activeSelf;
        ScreenshotTaker.onResolutionUpdateStartDelegate += watch;

        manager.Capture();
        // The delegate is static, so it is removed before the asserts and does not outlive this
        // test.
        ScreenshotTaker.onResolutionUpdateStartDelegate -= watch;
        Assert.False(shownDuringCapture);
        Assert.True(panel.activeSelf);
        Texture2D saved = new Texture2D(2, 2);
        // LoadImage replaces the 2×2 placeholder size, and Single requires exactly one file in the
        // folder.
        Assert.True(saved.LoadImage(File.ReadAllBytes(Directory.GetFiles(folder).Single())));
        Assert.Equal((Screen.width, Screen.height), (saved.width, saved.height));
    }

    [Fact]
    public void GalleryShowsTheManagersFolderElseItsOwn()
    {
        Directory.CreateDirectory(folder);
        // One 4×3 PNG and one text file, so the gallery must pick out the image and skip the text.
        File.WriteAllBytes(Path.Combine(folder, "a.png"), new Texture2D(4, 3).EncodeToPNG());
        File.WriteAllText(Path.Combine(folder, "notes.txt"), "no image");
        foreach (bool withManager in new[] { true, false })
        {
            // With started false only one frame runs, leaving time to change the configuration
            // before the remaining frames.
            Load("_04_Picture", false);
            ScreenshotManager manager = Find<ScreenshotManager>("ScreenshotManager");
            SetScreenshotGalleryFolderPath setter = Find<SetScreenshotGalleryFolderPath>("Gallery");
            ScreenshotGallery gallery = setter.GetComponent<ScreenshotGallery>();
            manager.m_Config.m_DestinationFolder = ScreenshotNameParser.DestinationFolder.CUSTOM_FOLDER;
            manager.m_Config.m_ScreenshotFolderPath = folder;
            if (!withManager)
            {
                setter.m_Manager = null;
                gallery.m_ScreenshotFolderPath = "gallery-tests-none";
            }
            // These two frames let the setter and gallery act on the configuration set above
            // before anything is checked.
            Engine.RunFrame(Frame);
            Engine.RunFrame(Frame);

            Assert.Equal(withManager ? folder : "gallery-tests-none", gallery.m_ScreenshotFolderPath);
            Assert.Equal(withManager ? ScreenshotNameParser.DestinationFolder.CUSTOM_FOLDER : ScreenshotNameParser.DestinationFolder.PERSISTENT_DATA_PATH, gallery.m_DestinationFolder);
            // Only direct children of the gallery count: a.png yields one 4×3 sprite, while the
            // pass without a manager shows nothing.
            Image[] shown = UnityEngine.Object.FindObjectsOfType<Image>().Where(i => i.transform.parent == gallery.transform).ToArray();
            Assert.Equal(withManager ? new[] { (4f, 3f) } : new (float, float)[0], shown.Select(i => (i.sprite.rect.width, i.sprite.rect.height)));
        }
    }
}
