/*
 * Shows opened chests and the voucher countdown, and wipes saved progress once the voucher runs
 * out. Start parses TicketLive into ShowOverDate and checks expiry. It then marks opened chests,
 * enables 兌換按鈕 once three are open, and adapts the layout to the aspect ratio. Update reuses the
 * ShowOverDate from Start, so a TicketLive written later in this scene is not seen.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class _06_TestDate : MonoBehaviour {
    public string[] ShowOverDate;

    public Text DateText_Day;
    public Text DateText_Hour;
    public Text DateText_Min;
    public bool RunBool;
    public GameObject 倒數文字框;
    public GameObject 兌換按鈕父物件;
    public GameObject 兌換按鈕;
    public GameObject 兌換券;
    public GameObject 說明欄位;
    public GameObject 寶箱欄位;
    public int AllOpenAR;
    public Button[] TreasureButton;
    public Sprite 寶箱換圖;
    public Sprite 兌換按鈕換圖;
    public Sprite 兌換券換圖;




    void Awake()
    {

    }

	// Use this for initialization
	void Start () {

        ShowOverDate = PlayerPrefs.GetString("TicketLive").Split(',');
        // An unset TicketLive splits into one empty string, so the expiry check is skipped when no
        // voucher was ever granted.
        if(ShowOverDate.Length >= 3)
        {
            DateTime _TicketOver = new DateTime(int.Parse(ShowOverDate[0]),
                       int.Parse(ShowOverDate[1]),
                       int.Parse(ShowOverDate[2]),
                       int.Parse(ShowOverDate[3]),
                       int.Parse(ShowOverDate[4]),
                       int.Parse(ShowOverDate[5]));

            TimeSpan _Count = DateTime.Now.Subtract(_TicketOver);
       

            // _Count is now minus expiry, which is negative until the expiry time. The voucher
            // counts as expired once the difference goes above 1 second.
            if (_Count.TotalSeconds > 1 || _Count.Days < -2)
            {
                // TimeSpan.Days truncates toward zero, so Days < -2 means the expiry lies three or
                // more whole days ahead. Either case deletes everything saved, chests included.
                PlayerPrefs.DeleteAll();
                DateText_Hour.text = string.Empty;
                DateText_Min.text = string.Empty;
            }
        }
       
        
        // TreasureButton needs six entries; index i matches Treasure_(i+1)_Open.
        for(int i = 0;i < 6;i++)
        {
            string key = "Treasure_" + (1 + i) + "_Open";
            if (PlayerPrefs.GetInt(key) >= 1)
            {
               
                TreasureButton[i].GetComponent<Image>().sprite = 寶箱換圖;
                AllOpenAR += 1;
                if (AllOpenAR >= 3 && AllOpenAR < 5)
                {

                }
                else if (AllOpenAR >= 6)
                {
                    兌換券.GetComponent<Image>().sprite = 兌換券換圖;
                }
            }
            else if(AllOpenAR <= 0)
            {
            }
            
        }

        if(AllOpenAR >= 3)
        {
            兌換按鈕.GetComponent<Button>().interactable = true;
            兌換按鈕.GetComponent<Image>().sprite = 兌換按鈕換圖;
        }

        // Multiplying by 1.0f forces float division. 1920 by 1080 gives about 1.78 and keeps the
        // layout, while 2340 by 1080 gives about 2.17 and lowers 寶箱欄位.
        if((Screen.height*1.0f) / (Screen.width*1.0f) < 1.65f)
        {
            兌換按鈕父物件.transform.localPosition -= new Vector3(0f, 125f, 0f);
            倒數文字框.transform.localPosition -= new Vector3(0f, 45f, 0f);
            說明欄位.transform.localPosition -= new Vector3(0f, 70f, 0f);
            兌換券.GetComponent<RectTransform>().sizeDelta = new Vector2(500, 666);
        }
        else if((Screen.height * 1.0f) / (Screen.width * 1.0f) > 1.95f)
        {
            寶箱欄位.transform.localPosition -= new Vector3(0f, 100f, 0f);
        }
        
        if(PlayerPrefs.GetInt("TreasureFirst") != 0 || PlayerPrefs.GetInt("TreasureSecond") != 0)
        {
            倒數文字框.SetActive(true);
        }

    }

    // Update is called once per frame
    void Update () {
        if(PlayerPrefs.GetInt("TreasureFirst") != 0 || PlayerPrefs.GetInt("TreasureSecond") != 0)
        {
            // This assumes six parsed parts whenever a voucher flag is set.
            DateTime _TicketOver = new DateTime(int.Parse(ShowOverDate[0]),
                       int.Parse(ShowOverDate[1]),
                       int.Parse(ShowOverDate[2]),
                       int.Parse(ShowOverDate[3]),
                       int.Parse(ShowOverDate[4]),
                       int.Parse(ShowOverDate[5]));

            TimeSpan _Count = DateTime.Now.Subtract(_TicketOver);
            // Negating turns the time left into positive parts: 1 day 5 hours 30 minutes before
            // expiry gives -1.05:30 and displays 1, 5 and 30.
            DateText_Day.text = (-_Count.Days).ToString();
            DateText_Hour.text = (-_Count.Hours).ToString();
            DateText_Min.text = (-_Count.Minutes).ToString();

            if (_Count.TotalSeconds > 1 || _Count.Days < -2)
            {
                // DeleteAll zeroes both voucher flags, so from the next frame this block stops
                // running.
                PlayerPrefs.DeleteAll();
                DateText_Hour.text = string.Empty;
                DateText_Min.text = string.Empty;
            }
        }

        
	}




}
