/*
 * Scales a map image to a 1280-unit height inside scroll-view content and zooms both by a factor
 * of 1.3. It also holds the scrollbar at 0 until StopFirstUse has been called and 0.5 seconds have
 * passed.
 */
using UnityEngine;
using UnityEngine.UI;

public class _09_MapControl : MonoBehaviour
{
    public Image 地圖;
    public GameObject ScrollViewObj;
    public GameObject Content;
    public Scrollbar 地圖Bar預設值;
    public bool FirstUse;
    void Start()
    {
        FirstUse = true;
        地圖.SetNativeSize();
        float pic_W = 地圖.GetComponent<RectTransform>().sizeDelta.x;
        float pic_H = 地圖.GetComponent<RectTransform>().sizeDelta.y;
        // Keeps the aspect ratio at a height of 1280. For example, a native size of 2000×1000
        // becomes 2560×1280.
        地圖.GetComponent<RectTransform>().sizeDelta = new Vector2(pic_W * 1280 / pic_H, 1280);

        地圖.transform.SetParent(Content.transform);
        // The content gets the same size as the map, so the scrollable area matches the image.
        Content.GetComponent<RectTransform>().sizeDelta = new Vector2(pic_W * 1280 / pic_H, 1280);
        // Moves the map up by 640, half of the 1280 height.
        地圖.GetComponent<RectTransform>().localPosition = new Vector2(0, 640);
    }
    //放大
    public void _Big()
    {
        float pic_W = 地圖.GetComponent<RectTransform>().sizeDelta.x;
        float pic_H = 地圖.GetComponent<RectTransform>().sizeDelta.y;
        // Each call multiplies the current size, with no upper limit. For example, 2560×1280
        // becomes 3328×1664, and _Small divides it back.
        Content.GetComponent<RectTransform>().sizeDelta = new Vector2(pic_W* 1.3f, pic_H * 1.3f);
        地圖.GetComponent<RectTransform>().sizeDelta = new Vector2(pic_W * 1.3f, pic_H * 1.3f);
    }
    //縮小
    public void _Small()
    {
        float pic_W = 地圖.GetComponent<RectTransform>().sizeDelta.x;
        float pic_H = 地圖.GetComponent<RectTransform>().sizeDelta.y;
        Content.GetComponent<RectTransform>().sizeDelta = new Vector2(pic_W/1.3f, pic_H/1.3f);
        地圖.GetComponent<RectTransform>().sizeDelta = new Vector2(pic_W / 1.3f, pic_H / 1.3f);
    }
    public void Update()
    {
        // Runs every frame while FirstUse is set, so any scrolling is pulled back to 0 until
        // DelagUse clears it.
        if (FirstUse)
            地圖Bar預設值.value = 0;
    }
    public void StopFirstUse()
    {
        Invoke("DelagUse", 0.5f);
    }
    public void DelagUse()
    {
        FirstUse = false;
    }
}
