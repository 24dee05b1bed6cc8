/*
 * Drives the AR scene through its timed start, one marker scan, and the chest counts that grant
 * the two vouchers. Scenes.Scan stands in for the camera finding a marker, and a frame after it
 * lets the scripts react. Saved keys are set by hand to reach a given number of open chests
 * without scanning each one.
 */
using RenderHeads.Media.AVProVideo.Demos;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ARTests : SceneTest
{
    [Fact]
    public void TrackerStartsAfterTheDelay()
    {
        Load("_02_AR");
        // The tracker must still be absent at 1.1 s and present by 1.3 s.
        Wait(1.1f);
        Assert.Null(GameObject.Find("Tracker"));
        Wait(0.2f);
        Assert.NotNull(GameObject.Find("Tracker"));
    }

    [Fact]
    public void FoundMarkerOpensItsChestStoryAndVideo()
    {
        Load("_02_AR");
        Wait(1.3f);
        // The 1.3 s wait is needed because Scan fails until the tracker is active.
        Assert.True(Scenes.Scan(1));
        Engine.RunFrame(Frame);

        _02_AR_UIControl ui = Find<_02_AR_UIControl>("UIControl");
        // Marker 1 opens chest 2: marker n saves Treasure_(n+1)_Open and uses index n for the
        // sprite and the video.
        Assert.Equal(1, PlayerPrefs.GetInt("Treasure_2_Open"));
        Assert.Same(ui.Open2D_Texture[1], ui.ImageObj.sprite);
        Assert.True(ui.ImageObj.gameObject.activeSelf);
        Assert.True(ui.UI_ManagementAnim.GetBool("OpenBool"));
        Assert.False(ui.掃描框.activeSelf);
        Assert.StartsWith("2.度天宮\n", ui.錄音文字.text);
        Assert.Equal(new Vector2(0f, 2350f), ui.ContentObj.GetComponent<RectTransform>().sizeDelta);
        Assert.Equal(1, Find<VCR>("VCR").openedVideoIndex);
        Assert.False(ui.Tracker.activeSelf);
        // Find gives null for the scanned marker's object afterwards.
        Assert.Null(GameObject.Find("Marker1"));
        Assert.Equal(0, PlayerPrefs.GetInt("TreasureFirst"));
        // The tracker is now off, so a second marker cannot be scanned in this scene.
        Assert.False(Scenes.Scan(2));
    }

    [Fact]
    public void ThirdChestGrantsTheFirstVoucherAndSixthTheSecond()
    {
        PlayerPrefs.SetInt("Treasure_1_Open", 1);
        PlayerPrefs.SetInt("Treasure_2_Open", 1);
        // With chests 1 and 2 set by hand, marker 2 opens the third.
        ScanInNewScene(2);
        Assert.Equal(2, PlayerPrefs.GetInt("TreasureFirst"));
        Assert.Equal(0, PlayerPrefs.GetInt("TreasureSecond"));
        Assert.InRange(SecondsPastTwoDaysAhead(), -5, 1);

        PlayerPrefs.SetString("TicketLive", "");
        PlayerPrefs.SetInt("Treasure_4_Open", 1);
        ScanInNewScene(4);
        Assert.Equal("", PlayerPrefs.GetString("TicketLive"));
        // Calling the opener directly with five chests open leaves the second voucher unset.
        Find<_02_AR_UIControl>("UIControl")._OpenImageTexture(4);
        Assert.Equal(0, PlayerPrefs.GetInt("TreasureSecond"));

        PlayerPrefs.SetInt("Treasure_6_Open", 1);
        // With chest 6 also set, rescanning marker 2 makes six open chests, which grants the
        // second voucher and leaves the first at 2.
        ScanInNewScene(2);
        Assert.Equal(2, PlayerPrefs.GetInt("TreasureFirst"));
        Assert.Equal(2, PlayerPrefs.GetInt("TreasureSecond"));
        Assert.InRange(SecondsPastTwoDaysAhead(), -5, 1);
    }

    /// <summary>
    /// Each scan needs a fresh load, since after a scan the tracker is off.
    /// </summary>
    static void ScanInNewScene(int marker)
    {
        Load("_02_AR");
        Wait(1.3f);
        Assert.True(Scenes.Scan(marker));
        Engine.RunFrame(Frame);
    }
}
