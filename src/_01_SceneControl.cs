/*
 * Handles scene navigation, the help windows and some debug keys. The 說明視窗 objects follow the
 * saved "啟動說明" value: Start reads it and _開啟說明視窗 flips it, so the choice persists between scenes
 * and launches. Update checks keys every frame, and the Y key writes the same treasure and voucher
 * keys that _02_AR_UIControl and _06_TestDate read.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class _01_SceneControl:MonoBehaviour
{

    public GameObject[] 說明視窗;

    void Start () {

        // An unset "啟動說明" reads as 0, so on a first run the windows keep their scene state; Start
        // only ever activates them.
        if (說明視窗.Length > 0) {
            if (PlayerPrefs.GetInt("啟動說明") >= 1) {
                for (int i = 0; i < 說明視窗.Length; i++) {
                    說明視窗[i].SetActive(true);
                }
                
            }
        }

    }


    public void _開啟說明視窗() {
        // One of the two branches always runs: 1 or more becomes 0 and hides every window, and 0
        // or less becomes 1 and shows them all, so each call flips the state.
        if (PlayerPrefs.GetInt("啟動說明") >= 1) {
            PlayerPrefs.SetInt("啟動說明", 0);
            for (int i = 0; i < 說明視窗.Length; i++) {
                說明視窗[i].SetActive(false);
            }
            
        } else if (PlayerPrefs.GetInt("啟動說明") <= 0) {
            PlayerPrefs.SetInt("啟動說明", 1);
            for (int i = 0; i < 說明視窗.Length; i++) {
                說明視窗[i].SetActive(true);
            }
            
        } 
    }

    // Update is called once per frame
    void Update ()
    {

        if(Input.GetKeyDown(KeyCode.Escape))
        {
            // In any other scene, _01_Menu included, Escape quits.
            if(SceneManager.GetActiveScene().name == "_02_AR" || SceneManager.GetActiveScene().name == "_03_Treasure" || SceneManager.GetActiveScene().name == "_04_Picture")
            {
                SceneManager.LoadScene("_01_Menu");
            }
            else
            {
                Application.Quit();
            }
        }

        if(Input.GetKeyDown(KeyCode.D))
        {
            // Clears every saved key: chests, vouchers and the help-window setting.
            PlayerPrefs.DeleteAll();
        }

        if(Input.GetKeyDown(KeyCode.Y))
        {
          
            PlayerPrefs.SetInt("Treasure_1_Open",1);
            PlayerPrefs.SetInt("Treasure_2_Open",1);
            PlayerPrefs.SetInt("Treasure_3_Open",1);
            PlayerPrefs.SetInt("Treasure_4_Open",1);
            PlayerPrefs.SetInt("Treasure_5_Open",1);
            PlayerPrefs.SetInt("Treasure_6_Open",1);
            DateTime _TicketOver = DateTime.Now.AddDays(2);

            // The expiry is stored as unpadded year,month,day,hour,minute,second, the comma list
            // that _06_TestDate splits and parses back.
            string TicketDate = _TicketOver.Year.ToString() + ","
                      + _TicketOver.Month.ToString() + ","
                      + _TicketOver.Day.ToString() + ","
                      + _TicketOver.Hour.ToString() + ","
                      + _TicketOver.Minute.ToString() + ","
                      + _TicketOver.Second.ToString();


            PlayerPrefs.SetString("TicketLive", TicketDate);
            SceneManager.LoadScene("_03_Treasure");
            // LoadScene takes effect on the next frame, so this write still lands before the
            // treasure scene starts. Setting 2 marks the second voucher as already granted.
            PlayerPrefs.SetInt("TreasureSecond", 2);


        }

    }

    /////////////////按鈕編號控制/////////////////////////////////////////////////////////////////////////////////////
    //第一場景：1
    //第二場景：2
    //第三場景：3
    //第四場景：4
    //第五場景：5
    public void _SceneNumber(int Num)
    {
        // Values other than 1 to 5 and 99 do nothing.
        switch (Num)
        {
            case 1:
                SceneManager.LoadScene("_01_Menu");
                break;
            case 2:
                SceneManager.LoadScene("_02_AR");
                break;
            case 3:
                SceneManager.LoadScene("_03_Treasure");
                break;
            case 4:
                SceneManager.LoadScene("_04_Picture");
                break;
            case 5:
                SceneManager.LoadScene("DemoScenePanScaleRotate");
                break;
            case 99:
                Application.Quit();
                break;
        }
            
        
    }
    public void _Use_URL(int Num)
    {
        // Any value other than 0 to 3 is ignored.
        switch (Num)
        {
            case 0:
                Application.OpenURL("http://shortlink.example/tour");
                break;
            case 1:
                Application.OpenURL("http://usr.university.example/bin/home.php");
                break;
            case 2:
                Application.OpenURL("http://usr.moe.gov.tw/");
                break;
            case 3:
                Application.OpenURL("https://www.university.example/bin/home.php");
                break;
        
        }
    }
   ///////////////////////////////////////////////////////////////////////////////////////////////
}
