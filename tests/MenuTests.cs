/*
 * Covers the scene control shared by every scene, including help panels, scene numbers, Escape,
 * debug keys and links, together with the menu's loading screen, map and text fix. Each case loads
 * a scene and calls the scripts' public methods or presses keys, then runs frames so that key
 * presses and scene loads take effect.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void HelpPanelsFollowTheSavedFlag()
    {
        Load("_01_Menu");
        _01_SceneControl control = Find<_01_SceneControl>("SceneControl");
        GameObject panel = control.說明視窗[0];
        // With 啟動說明 unset, the help panel starts hidden.
        Assert.False(panel.activeSelf);

        // Each call flips the panel and saves 1 when it opens, 0 when it closes.
        control._開啟說明視窗();
        Assert.True(panel.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("啟動說明"));
        control._開啟說明視窗();
        Assert.False(panel.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("啟動說明"));

        // Left open, the saved 1 makes the panel show again after a reload.
        control._開啟說明視窗();
        Load("_01_Menu");
        Assert.True(Find<_01_SceneControl>("SceneControl").說明視窗[0].activeSelf);
    }

    [Fact]
    public void SceneNumbersLoadTheirScenes()
    {
        string[] scenes = { "_01_Menu", "_02_AR", "_03_Treasure", "_04_Picture", "DemoScenePanScaleRotate" };
        for (int n = 1; n <= 5; n++)
        {
            // Reloaded every round, because each number leaves the previous scene.
            Load("_04_Picture");
            Find<_01_SceneControl>("SceneControl")._SceneNumber(n);
            Engine.RunFrame(Frame);
            Assert.Equal(scenes[n - 1], SceneManager.GetActiveScene().name);
        }

        Load("_02_AR");
        // An unknown number such as 6 changes nothing.
        Find<_01_SceneControl>("SceneControl")._SceneNumber(6);
        Engine.RunFrame(Frame);
        Assert.Equal("_02_AR", SceneManager.GetActiveScene().name);
        Assert.False(Engine.quit);
        // 99 quits without needing a frame.
        Find<_01_SceneControl>("SceneControl")._SceneNumber(99);
        Assert.True(Engine.quit);
    }

    [Fact]
    public void EscapeGoesBackToTheMenuElseQuits()
    {
        foreach (string scene in new[] { "_02_AR", "_03_Treasure", "_04_Picture" })
        {
            Load(scene);
            Engine.PressKey(KeyCode.Escape);
            Engine.RunFrame(Frame);
            Assert.Equal("_01_Menu", SceneManager.GetActiveScene().name);
        }
        Assert.False(Engine.quit);

        // One more frame runs in the menu before Escape is pressed there, and then Escape quits.
        Engine.RunFrame(Frame);
        Engine.PressKey(KeyCode.Escape);
        Engine.RunFrame(Frame);
        Assert.True(Engine.quit);
    }

    [Fact]
    public void KeyDClearsAndKeyYOpensEveryChest()
    {
        Load("_01_Menu");
        PlayerPrefs.SetInt("Treasure_1_Open", 1);
        Engine.PressKey(KeyCode.D);
        Engine.RunFrame(Frame);
        Assert.False(PlayerPrefs.HasKey("Treasure_1_Open"));

        // Y saves all six chests as open and moves to _03_Treasure.
        Engine.PressKey(KeyCode.Y);
        Engine.RunFrame(Frame);
        Assert.All(Enumerable.Range(1, 6), n => Assert.Equal(1, PlayerPrefs.GetInt("Treasure_" + n + "_Open")));
        Assert.Equal("_03_Treasure", SceneManager.GetActiveScene().name);
        Assert.InRange(SecondsPastTwoDaysAhead(), -5, 1);

        // The countdown is shown at start only because TreasureSecond is already 2 then.
        Engine.RunFrame(Frame);
        Assert.Equal(2, PlayerPrefs.GetInt("TreasureSecond"));
        Assert.True(Find<_06_TestDate>("TestDate").倒數文字框.activeSelf);
    }

    [Fact]
    public void LinksOpenTheFourAddresses()
    {
        Load("_01_Menu");
        _01_SceneControl control = Find<_01_SceneControl>("SceneControl");
        // Each link index 0 to 3 is called in turn, and the address it opened is collected.
        string[] opened = Enumerable.Range(0, 4).Select(n => { control._Use_URL(n); return Engine.openedURL; }).ToArray();
        Assert.Equal(new[] { "http://shortlink.example/tour", "http://usr.university.example/bin/home.php", "http://usr.moe.gov.tw/", "https://www.university.example/bin/home.php" }, opened);
    }

    [Fact]
    public void LoadingScreenHidesAfterItsCloseTime()
    {
        Load("_01_Menu");
        // The loading screen must still be up at 0.4 s and gone by 0.6 s.
        Wait(0.4f);
        Assert.NotNull(GameObject.Find("Loading"));
        Wait(0.2f);
        Assert.Null(GameObject.Find("Loading"));
    }

    [Fact]
    public void MapFitsTheHeightZoomsAndHoldsTheScrollbar()
    {
        Load("_01_Menu");
        _09_MapControl map = Find<_09_MapControl>("MapControl");
        RectTransform mapRect = map.地圖.GetComponent<RectTransform>();
        // The 2000x1000 blank sprite is shown at 1.28 times its size, 2560x1280, keeping 2:1, and
        // the content is given the same size.
        Assert.Equal(new Vector2(2560f, 1280f), mapRect.sizeDelta);
        Assert.Equal(new Vector2(2560f, 1280f), map.Content.GetComponent<RectTransform>().sizeDelta);
        Assert.Same(map.Content.transform, mapRect.parent);
        // A y of 640 is half of the 1280 height.
        Assert.Equal(new Vector3(0f, 640f, 0f), mapRect.localPosition);

        // _Big scales the map and its content by 1.3, and _Small brings the height back to 1280.
        map._Big();
        Assert.Equal(2560f * 1.3f, mapRect.sizeDelta.x, 2);
        Assert.Equal(1280f * 1.3f, map.Content.GetComponent<RectTransform>().sizeDelta.y, 2);
        map._Small();
        Assert.Equal(1280f, mapRect.sizeDelta.y, 2);

        // For a while after StopFirstUse, the scrollbar is pulled back to 0. By 0.6 s it keeps
        // whatever value it is set to.
        map.StopFirstUse();
        Wait(0.4f);
        map.地圖Bar預設值.value = 0.7f;
        Engine.RunFrame(Frame);
        Assert.Equal(0f, map.地圖Bar預設值.value);
        Wait(0.2f);
        map.地圖Bar預設值.value = 0.7f;
        Engine.RunFrame(Frame);
        Assert.Equal(0.7f, map.地圖Bar預設值.value);
    }

    [Fact]
    public void TextFixTurnsATypedNewlineIntoALineBreak()
    {
        Load("_01_Menu");
        // The typed backslash and n from the scene become a real line break.
        Find<_97_TextFix>("TextFix")._ReplaceText();
        Assert.Equal("八斗子漁村\n尋寶", Find<Text>("TextFix").text);
    }
}
