/*
 * After a short delay, adds a 2D physics raycaster to the main camera so 2D colliders can receive
 * pointer events. Resets the picture's transform, and temporarily locks a fixed set of five
 * controls while an action plays out.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class _07_PictureControl : MonoBehaviour
{
    public GameObject 圖片;
    public GameObject MainCameraObj;
    /// <summary>
    /// Needs at least five entries. Entries 0 to 2 need both a Button and an EventTrigger, and
    /// entries 3 and 4 need an EventTrigger.
    /// </summary>
    public GameObject[] 控制按鈕;

    void Start()
    {
        // Invoke finds the method by name, so renaming _WaitForLoading breaks this silently.
        Invoke("_WaitForLoading", 0.5f);
        //設定Physics2DRaycaster
    }
    public void _WaitForLoading()
    {
        MainCameraObj.AddComponent<Physics2DRaycaster>();
        // A mask of 1 sets only bit 0, so the raycaster hits objects on layer 0 (Default) and
        // ignores every other layer.
        MainCameraObj.GetComponent<Physics2DRaycaster>().eventMask = 1;
    }
    public void _預設值()
    {
        // Puts the picture 20 units in front along local z, with no rotation and at half scale.
        圖片.transform.localPosition = new Vector3(0, 0, 20);
        圖片.transform.rotation = Quaternion.identity;
        圖片.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
    }

    public void _LagDo()
    {
        //鎖住滑鼠事件
        控制按鈕[4].GetComponent<EventTrigger>().enabled = false;
        控制按鈕[0].GetComponent<Button>().interactable = false;
        控制按鈕[1].GetComponent<Button>().interactable = false;
        控制按鈕[2].GetComponent<Button>().interactable = false;
        控制按鈕[3].GetComponent<EventTrigger>().enabled = false;

        // Controls stay locked for 1.2 seconds, then _LagTime re-enables 0 to 3; control 4 stays
        // off, as only _LagTime2 turns it back on.
        Invoke("_LagTime", 1.2f);
    }
    public void _LagTime()
    {
        //復原滑鼠事件
        控制按鈕[0].GetComponent<Button>().interactable = true;
        控制按鈕[1].GetComponent<Button>().interactable = true;
        控制按鈕[2].GetComponent<Button>().interactable = true;
        控制按鈕[3].GetComponent<EventTrigger>().enabled = true;
        // This also enables the EventTriggers on controls 0 to 2, which _LagDo never disabled, so
        // they end up on either way.
        控制按鈕[0].GetComponent<EventTrigger>().enabled = true;
        控制按鈕[1].GetComponent<EventTrigger>().enabled = true;
        控制按鈕[2].GetComponent<EventTrigger>().enabled = true;
    }

    /// <summary>
    /// Locks all five controls for 1.2 seconds, but _LagTime2 only re-enables control 4. Controls 0
    /// to 3 stay locked until something else, such as _LagTime, turns them back on.
    /// </summary>
    public void _LagDo2()
    {
        //鎖住滑鼠事件
        控制按鈕[4].GetComponent<EventTrigger>().enabled = false;
        控制按鈕[0].GetComponent<Button>().interactable = false;
        控制按鈕[1].GetComponent<Button>().interactable = false;
        控制按鈕[2].GetComponent<Button>().interactable = false;
        控制按鈕[0].GetComponent<EventTrigger>().enabled = false;
        控制按鈕[1].GetComponent<EventTrigger>().enabled = false;
        控制按鈕[2].GetComponent<EventTrigger>().enabled = false;
        控制按鈕[3].GetComponent<EventTrigger>().enabled = false;

        Invoke("_LagTime2", 1.2f);
    }
    public void _LagTime2()
    {
        //復原滑鼠事件
        控制按鈕[4].GetComponent<EventTrigger>().enabled = true;
    }
}
