/*
 * Tests of the "_03_Treasure" scene that write PlayerPrefs before Load, so the scene's Start reads
 * them, then check the group, button and date components found by name. The keys used are
 * Treasure_n_Open, TreasureFirst, TicketLive and FiveOrTop, with TicketLive written through the
 * Ticket helper as comma-joined date parts. Loops that load the scene several times stay inside
 * one test, so prefs set in an earlier pass still hold in the next.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TreasureTests : SceneTest
{
    /// <summary>
    /// Sets keys 1 through count to 1 and clears none; a count of zero sets nothing. In a loop,
    /// each larger count covers the keys of the pass before it.
    /// </summary>
    static void OpenChests(int count)
    {
        for (int n = 1; n <= count; n++)
        {
            PlayerPrefs.SetInt("Treasure_" + n + "_Open", 1);
        }
    }

    [Fact]
    public void RedemptionMarkerRedeemsTheVoucher()
    {
        // Three open chests, TreasureFirst 2 and a voucher valid until tomorrow make up the
        // redeemable state.
        OpenChests(3);
        PlayerPrefs.SetInt("TreasureFirst", 2);
        PlayerPrefs.SetString("TicketLive", Ticket(DateTime.Now.AddDays(1)));
        Load("_03_Treasure");
        _04_PlayTreasureGroup group = Find<_04_PlayTreasureGroup>("TreasureGroup");
        // Scan must report success, and one more frame lets the scene react before the asserts.
        Assert.True(Scenes.Scan(6));
        Engine.RunFrame(Frame);

        Assert.True(group.兌換成功.activeSelf);
        Assert.False(group.掃描QR兌換按鈕.activeSelf);
        Assert.Null(GameObject.Find("Tracker"));
        Assert.Null(GameObject.Find("ArcoCameraRig_ARCamera"));
        Assert.Null(GameObject.Find("CamControl"));
        Assert.Same(group.GetTicket, group.PlayOneShot.playedOneShot);
        Assert.Equal(0.1f, group.Music.volume);
        // Redeeming deletes the chest, TreasureFirst and TicketLive keys rather than resetting
        // them.
        Assert.False(PlayerPrefs.HasKey("Treasure_1_Open") || PlayerPrefs.HasKey("TreasureFirst") || PlayerPrefs.HasKey("TicketLive"));
        // The music drops to 0.1 right after redeeming, lies between 0.11 and 0.75 after 45
        // frames, and reaches 0.8 after 90.
        Wait(1.5f);
        Assert.InRange(group.Music.volume, 0.11f, 0.75f);
        Wait(1.5f);
        Assert.Equal(0.8f, group.Music.volume);
    }

    [Fact]
    public void ChestButtonsShuffleIntoTheLayoutOfFiveOrTop()
    {
        foreach (int layout in new[] { 1, 2 })
        {
            // Layout 1 is left unset: Start raises it to 1.
            if (layout == 2)
            {
                PlayerPrefs.SetInt("FiveOrTop", 2);
            }
            Load("_03_Treasure");
            _04_PlayTreasureGroup group = Find<_04_PlayTreasureGroup>("TreasureGroup");
            Assert.Equal(layout, PlayerPrefs.GetInt("FiveOrTop"));
            Assert.Equal(layout, group.GetComponent<Animator>().GetInteger("SetTreasureNum"));

            // _ChangePos must hand out own numbers 0 to 4 with no duplicate or gap, checked by
            // sorting them.
            group._ChangePos();
            _05_TreasureButton[] buttons = group.TreasureButton.Select(b => b.GetComponent<_05_TreasureButton>()).ToArray();
            Assert.Equal(new[] { 0, 1, 2, 3, 4 }, buttons.Select(b => b.ButtonOwnNum).OrderBy(n => n));
            // After 15 frames each button sits at the Pos1 or Pos2 entry indexed by its own
            // number, matching the layout.
            Wait(0.5f);
            foreach (_05_TreasureButton button in buttons)
            {
                Assert.Equal(layout, button.SetNum);
                Assert.Equal(layout == 1 ? button.Pos1[button.ButtonOwnNum] : button.Pos2[button.ButtonOwnNum], button.transform.localPosition);
            }
        }
    }

    [Fact]
    public void OpenChestsUnlockTheRedeemButtonAndTheVoucher()
    {
        foreach (int open in new[] { 2, 3, 6 })
        {
            // For 2, 3 and 6 open chests: the chest sprite count equals the open count, the redeem
            // button needs at least 3, and the voucher sprite changes only at 6. The countdown
            // stays hidden because no TicketLive is set.
            OpenChests(open);
            Load("_03_Treasure");
            _06_TestDate date = Find<_06_TestDate>("TestDate");
            Assert.Equal(open, date.TreasureButton.Count(b => b.GetComponent<Image>().sprite == date.寶箱換圖));
            Assert.Equal(open >= 3, date.兌換按鈕.GetComponent<Button>().interactable);
            Assert.Equal(open >= 3, date.兌換按鈕.GetComponent<Image>().sprite == date.兌換按鈕換圖);
            Assert.Equal(open == 6, date.兌換券.GetComponent<Image>().sprite == date.兌換券換圖);
            Assert.False(date.倒數文字框.activeSelf);
        }
    }

    [Fact]
    public void LayoutMovesForShortAndTallScreens()
    {
        foreach (int height in new[] { 1920, 1600, 2000 })
        {
            // At width 1000, only 1600 counts as short and moves three objects down and resizes
            // the voucher; only 2000 moves 寶箱欄位 down by 100; 1920 leaves everything at zero.
            Screen.SetResolution(1000, height, true);
            Load("_03_Treasure");
            _06_TestDate date = Find<_06_TestDate>("TestDate");
            bool isShort = height == 1600;
            Assert.Equal(isShort ? -125f : 0f, date.兌換按鈕父物件.transform.localPosition.y);
            Assert.Equal(isShort ? -45f : 0f, date.倒數文字框.transform.localPosition.y);
            Assert.Equal(isShort ? -70f : 0f, date.說明欄位.transform.localPosition.y);
            Assert.Equal(isShort ? new Vector2(500, 666) : default, date.兌換券.GetComponent<RectTransform>().sizeDelta);
            Assert.Equal(height == 2000 ? -100f : 0f, date.寶箱欄位.transform.localPosition.y);
        }
    }

    [Fact]
    public void VoucherCountsDownAndIsClearedAtStartOnceExpired()
    {
        PlayerPrefs.SetInt("TreasureFirst", 2);
        // One day, 3 hours, 20 minutes and 30 seconds ahead shows as 1, 3 and 20: seconds are not
        // shown, and the 30 s margin keeps the minutes at 20 while the load runs.
        PlayerPrefs.SetString("TicketLive", Ticket(DateTime.Now + new TimeSpan(1, 3, 20, 30)));
        Load("_03_Treasure");
        _06_TestDate date = Find<_06_TestDate>("TestDate");
        Assert.True(date.倒數文字框.activeSelf);
        Assert.Equal(new[] { "1", "3", "20" }, new[] { date.DateText_Day.text, date.DateText_Hour.text, date.DateText_Min.text });

        // Expired an hour ago to the second: cleared in Start, before anything is shown.
        OpenChests(3);
        PlayerPrefs.SetString("TicketLive", Ticket(DateTime.Now.AddHours(-1)));
        Load("_03_Treasure");
        date = Find<_06_TestDate>("TestDate");
        Assert.False(PlayerPrefs.HasKey("TicketLive"));
        // Expiry also undoes the three chests opened above: none shows the open sprite and the
        // redeem button stays off.
        Assert.DoesNotContain(date.TreasureButton, b => b.GetComponent<Image>().sprite == date.寶箱換圖);
        Assert.False(date.兌換按鈕.GetComponent<Button>().interactable);
        Assert.False(date.倒數文字框.activeSelf);
    }
}
