/*
 * Arranges a group of treasure buttons and ducks the music for a reward sound. Start passes
 * FiveOrTop, which defaults from 0 to 1, to the Animator. _ChangePos shuffles ChangeInt and gives
 * each _05_TreasureButton that mode and a slot. _PlayGetTicket lowers Music, and one second later
 * Update begins fading it back up.
 */
using UnityEngine;
using UnityEngine.UI;

public class _04_PlayTreasureGroup : MonoBehaviour
{

    public _06_TestDate TestDateScript;
    public Button[] TreasureButton;
    public int OpenTreasure;
    public int ChooseNum;
    public int[] ChangeInt = new int[5]{ 0, 1, 2, 3, 4 } ;
    public Text TicketMessage;
    public int AllOpenAR;
    public GameObject 兌換成功;
    public GameObject 掃描QR兌換按鈕;
    public GameObject 兌換按鈕;
    public Sprite 兌換按鈕換圖;
    public Sprite 寶箱換圖;





    /// <summary>
    /// 音效
    /// </summary>
    /// 
    public AudioSource PlayOneShot;
    public AudioSource Music;
    public AudioClip GetTicket;
    public bool volumeRun = false;


    public void _PlayGetTicket()
    {
        PlayOneShot.PlayOneShot(GetTicket);
        Music.volume = 0.1f;
        Invoke("_DownTheMusic", 1f);
    }
    public void _DownTheMusic()
    {
        volumeRun = true;
    }


    void Start()
    {
        if(PlayerPrefs.GetInt("FiveOrTop") == 0)
        {
            PlayerPrefs.SetInt("FiveOrTop",1);
        }
        this.GetComponent<Animator>().SetInteger("SetTreasureNum", PlayerPrefs.GetInt("FiveOrTop"));
        ChooseNum = 0;
    }

    void Update()
    {
        if ( volumeRun &&  Music.volume != 0.8f)
        {        
            // The volume rises 0.45 per second from 0.1, so it reaches 0.75 after about 1.4
            // seconds, then snaps to 0.8 and stops.
            Music.volume += 0.45f * Time.deltaTime;
            if(Music.volume >= 0.75f)
            {
                Music.volume = 0.8f;
                volumeRun = false;
            }
        }
    }


    public void _ChangeButton(int Num)
    {
        string key = "Treasure_" + Num + "_Open";

        if (PlayerPrefs.GetInt(key) >= 1)
        {
        }
        
    }

    public void _ChangePos()
    {
        // Each position is swapped with a different random index. A draw equal to i is thrown away
        // at the top of the loop, so i advances only after a real swap. Swaps keep the values, so
        // 0 to 4 stays a permutation.
        int i = 0;
        while (i < 5)
        {
            int Change = Random.Range(0, 5);
            if (Change == i)
            {
                Change = Random.Range(0, 5);
            }
            else
            {
                int temp = ChangeInt[i];
                ChangeInt[i] = ChangeInt[Change];
                ChangeInt[Change] = temp;
                i++;
            }
        }

        // TreasureButton may hold at most five entries.
        for(int j = 0;j < TreasureButton.Length; j++)
        {
            TreasureButton[j].GetComponent<_05_TreasureButton>().SetNum = PlayerPrefs.GetInt("FiveOrTop");
            TreasureButton[j].GetComponent<_05_TreasureButton>().ButtonOwnNum = ChangeInt[j];
        }

    }



}
