/*
 * Drives the AR scene's UI and awards treasure vouchers. Start activates Tracker after a delay.
 * _OpenImageTexture shows a sprite, counts the Treasure_N_Open flags and hands off to
 * UseTicketDate when the count crosses a threshold. The keys TreasureFirst and TreasureSecond move
 * from 0 to 1 to 2: the caller sets 1, and UseTicketDate writes a two-day expiry into TicketLive
 * and sets 2. A voucher is granted only while its key is 0. _ChangeCopntentObj separately sets
 * 錄音文字 and the height of ContentObj.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Vexpot.Arcolib.Integration;

public class _02_AR_UIControl : MonoBehaviour {

    public InputSourceController InputScript;
    public Image ImageObj;
    public Sprite[] Open2D_Texture;
    public Animator UI_ManagementAnim;
    public GameObject 掃描框;
    public int AllOpenAR;
    public Text 錄音文字;
    public GameObject ContentObj;
    public GameObject Tracker;

    // Use this for initialization
    void Start () {
        // Invoke looks the method up by name, so renaming _延遲啟動AR掃描 stops Tracker from ever being
        // activated here. Tracker stays inactive for the first 1.2 seconds.
        Invoke("_延遲啟動AR掃描",1.2f);

    }

    private void _延遲啟動AR掃描()
    {
        Tracker.SetActive(true);
    }

    public void _ChangeCopntentObj(int Num,string TextS)
    {
        錄音文字.text = TextS;

        // Only width 0 and a per-case height are set. A Num outside 0 to 5 keeps the previous size
        // but still updates the text.
        switch (Num)
        {
            case 0:
                ContentObj.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 1420f);
                break;
            case 1:
                ContentObj.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 2350f);
                break;
            case 2:
                ContentObj.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 2710f);
                break;
            case 3:
                ContentObj.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 2265f);
                break;
            case 4:
                ContentObj.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 2525f);
                break;
            case 5:
                ContentObj.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 2365f);
                break;

        }

       
    }

    // Update is called once per frame
    void Update () {
	}
    
    public void _OpenImageTexture(int Num)
    {
        // Num must be a valid index into Open2D_Texture.
        ImageObj.sprite = Open2D_Texture[Num];
        ImageObj.gameObject.SetActive(true);
        UI_ManagementAnim.SetBool("OpenBool", true);
        掃描框.SetActive(false);
        // The count starts afresh on each call, so opening a picture again counts no chest twice.
        AllOpenAR = 0;
        // The thresholds are tested while the count is still rising. With all six chests open, one
        // call passes 3 and then 6, so it can grant both vouchers in turn.
        for (int i = 0;i < 6;i++)
        {
           string key = "Treasure_"+ (1+i) + "_Open";
           if(PlayerPrefs.GetInt(key) >= 1)
            {
                AllOpenAR += 1;
                // 3 or 4 open chests give the first voucher and 6 give the
                // second; each flag goes 0→1 here and 1→2 in UseTicketDate, so each voucher is
                // granted once.
                if(AllOpenAR >= 3 && AllOpenAR < 5)
                {
                    if(PlayerPrefs.GetInt("TreasureFirst") == 0)
                    {
                        PlayerPrefs.SetInt("TreasureFirst", 1);
                        UseTicketDate();
                    }
                   
                }
                else if(AllOpenAR >= 6)
                {
                    if (PlayerPrefs.GetInt("TreasureSecond") == 0)
                    {
                        PlayerPrefs.SetInt("TreasureSecond", 1);
                        UseTicketDate();
                    }
                }
            }
        }
    }

    public void UseTicketDate()
    {
        // Each branch acts only on a flag equal to exactly 1, so both can run in one call. The
        // second then overwrites TicketLive with an expiry a moment later.
        if(PlayerPrefs.GetInt("TreasureFirst") == 1)
        {
            // Example: a voucher granted at 10:00 expires at 10:00 two days later, which is the
            // moment _06_TestDate checks against.
            DateTime _TicketOver = DateTime.Now.AddDays(2);

            string TicketDate = _TicketOver.Year.ToString() + ","
                      + _TicketOver.Month.ToString() + ","
                      + _TicketOver.Day.ToString() + ","
                      + _TicketOver.Hour.ToString() + ","
                      + _TicketOver.Minute.ToString() + ","
                      + _TicketOver.Second.ToString();


            PlayerPrefs.SetString("TicketLive", TicketDate);
            PlayerPrefs.SetInt("TreasureFirst", 2);

        }

        if(PlayerPrefs.GetInt("TreasureSecond") == 1)
        {
            DateTime _TicketOver = DateTime.Now.AddDays(2);

            string TicketDate = _TicketOver.Year.ToString() + ","
                      + _TicketOver.Month.ToString() + ","
                      + _TicketOver.Day.ToString() + ","
                      + _TicketOver.Hour.ToString() + ","
                      + _TicketOver.Minute.ToString() + ","
                      + _TicketOver.Second.ToString();


            PlayerPrefs.SetString("TicketLive", TicketDate);
            PlayerPrefs.SetInt("TreasureSecond", 2);
        }

     }

}
