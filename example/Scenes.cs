/*
 * Register attaches Build to every scene load. Build first empties the marker table that Scan
 * reads, then creates the loaded scene's objects by name and wires them into its scripts' fields
 * before they run. The helpers Make and Add create an object, optionally parented and inactive,
 * and Add attaches one component to it. Marker both builds a marker and records it for Scan, so
 * Scan can only reach markers of the current scene. A scene name that Build does not list gets no
 * objects.
 */
using System.Collections.Generic;
using System.Linq;
using LordaDex.Examples;
using LordaDex.Screenshot;
using RenderHeads.Media.AVProVideo.Demos;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Vexpot.Arcolib.Integration;

/// <summary>
/// Builds each scene as its scene file holds it, when the engine loads it: the objects named as the
/// scripts look them up, and the scripts' public fields wired to them. Sprites and clips are blank
/// placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The marker contents of the scene, by 錄音編號.
    /// </summary>
    static readonly Dictionary<int, GameObject> markers = new Dictionary<int, GameObject>();

    /// <summary>
    /// Each call adds another handler, so calling it twice would build every scene twice.
    /// </summary>
    public static void Register()
    {
        SceneManager.sceneLoaded += (scene, mode) => Build(scene.name);
    }

    /// <summary>
    /// The AR tracker has found marker n: its content becomes active, if the tracker is on.
    /// </summary>
    public static bool Scan(int n)
    {
        // Find returns only active objects, so scanning fails while the tracker is inactive or
        // missing, as well as for a number with no marker here or an entry that compares equal to
        // null.
        if (GameObject.Find("Tracker") == null || !markers.TryGetValue(n, out GameObject marker) || marker == null)
        {
            return false;
        }
        marker.SetActive(true);
        return true;
    }

    static void Build(string scene)
    {
        // Cleared on every load, so a marker from the previous scene can never be scanned.
        // _01_Menu and _04_Picture add none, so Scan is always false there.
        markers.Clear();
        // Other names, such as DemoScenePanScaleRotate, fall through and get no objects at all.
        switch (scene)
        {
            case "_01_Menu":
                // The menu's help panel starts hidden and is the only panel handed to
                // SceneControl. The other scenes pass none, which params turns into an empty
                // array.
                SceneControl(Make("說明視窗", null, false));
                Add<_08_Loading>("Loading");
                _09_MapControl map = Add<_09_MapControl>("MapControl");
                map.ScrollViewObj = Make("Scroll View");
                // Content is built as a child of Scroll View, so it is created after it.
                map.Content = Make("Content", map.ScrollViewObj.transform);
                map.地圖Bar預設值 = Add<Scrollbar>("Scrollbar", map.ScrollViewObj.transform);
                map.地圖 = Add<Image>("地圖");
                // A 2:1 blank sprite, larger than the 100x100 default, gives the map a size to
                // fit.
                map.地圖.sprite = Blank("地圖", 2000, 1000);
                Text typed = Add<Text>("TextFix");
                // A verbatim string, so \n stays as a backslash and an n, the typed form that
                // _97_TextFix turns into a line break.
                typed.text = @"八斗子漁村\n尋寶";
                typed.gameObject.AddComponent<_97_TextFix>();
                break;
            case "_02_AR":
                SceneControl();
                // The tracker starts inactive, and the six markers 0 to 5 are built as its
                // inactive children.
                GameObject arTracker = Make("Tracker", null, false);
                for (int n = 0; n < 6; n++)
                {
                    Marker(arTracker, n);
                }
                _02_AR_UIControl ui = Add<_02_AR_UIControl>("UIControl");
                ui.InputScript = Add<InputSourceController>("ArcoCameraRig_ARCamera");
                ui.ImageObj = Add<Image>("ImageObj", ui.transform, false);
                // Six sprites named 寶物1 to 寶物6, so marker n's sprite is at index n.
                ui.Open2D_Texture = Enumerable.Range(1, 6).Select(n => Blank("寶物" + n)).ToArray();
                ui.UI_ManagementAnim = ui.gameObject.AddComponent<Animator>();
                ui.掃描框 = Make("掃描框", ui.transform);
                ui.錄音文字 = Add<Text>("錄音文字", ui.transform);
                ui.ContentObj = Make("Content", ui.transform);
                ui.Tracker = arTracker;
                Add<VCR>("VCR");
                break;
            case "_03_Treasure":
                SceneControl();
                _06_TestDate date = Add<_06_TestDate>("TestDate");
                date.倒數文字框 = Make("倒數文字框", null, false);
                date.DateText_Day = Add<Text>("DateText_Day", date.倒數文字框.transform);
                date.DateText_Hour = Add<Text>("DateText_Hour", date.倒數文字框.transform);
                date.DateText_Min = Add<Text>("DateText_Min", date.倒數文字框.transform);
                date.兌換按鈕父物件 = Make("兌換按鈕父物件");
                date.兌換按鈕 = Add<Button>("兌換按鈕", date.兌換按鈕父物件.transform).gameObject;
                // The exchange button starts non-interactable, and its open-look sprite is set
                // apart in 兌換按鈕換圖 below.
                date.兌換按鈕.GetComponent<Button>().interactable = false;
                date.兌換按鈕.AddComponent<Image>().sprite = Blank("兌換按鈕");
                date.兌換券 = Add<Image>("兌換券").gameObject;
                date.兌換券.GetComponent<Image>().sprite = Blank("兌換券");
                date.說明欄位 = Make("說明欄位");
                date.寶箱欄位 = Make("寶箱欄位");
                date.TreasureButton = new Button[6];
                for (int n = 0; n < 6; n++)
                {
                    // Six chest buttons, 寶箱1 to 寶箱6, under 寶箱欄位, each with a blank closed sprite.
                    date.TreasureButton[n] = Add<Button>("寶箱" + (n + 1), date.寶箱欄位.transform);
                    date.TreasureButton[n].gameObject.AddComponent<Image>().sprite = Blank("寶箱");
                }
                date.寶箱換圖 = Blank("寶箱開");
                date.兌換按鈕換圖 = Blank("兌換按鈕開");
                date.兌換券換圖 = Blank("兌換券開");

                _04_PlayTreasureGroup group = Add<_04_PlayTreasureGroup>("TreasureGroup");
                group.gameObject.AddComponent<Animator>();
                group.TestDateScript = date;
                // The group gets only the first five chest buttons, and only those five get
                // _05_TreasureButton. The sixth is known to TestDate alone.
                group.TreasureButton = date.TreasureButton.Take(5).ToArray();
                foreach (Button button in group.TreasureButton)
                {
                    button.gameObject.AddComponent<_05_TreasureButton>();
                }
                group.TicketMessage = Add<Text>("TicketMessage");
                group.兌換成功 = Make("兌換成功", null, false);
                group.掃描QR兌換按鈕 = Make("掃描QR兌換按鈕");
                group.兌換按鈕 = date.兌換按鈕;
                group.兌換按鈕換圖 = date.兌換按鈕換圖;
                group.寶箱換圖 = date.寶箱換圖;
                // PlayOneShot sits on the group's own object, apart from the Music source.
                group.PlayOneShot = group.gameObject.AddComponent<AudioSource>();
                group.Music = Add<AudioSource>("Music");
                group.Music.volume = 0.8f;
                group.GetTicket = new AudioClip { name = "GetTicket" };
                // Here the tracker is active from the start and holds only marker 6, so Scan(6)
                // works at once and no other number does.
                Marker(Make("Tracker"), 6);
                Add<InputSourceController>("ArcoCameraRig_ARCamera");
                Make("CamControl");
                break;
            case "_04_Picture":
                SceneControl();
                _07_PictureControl picture = Add<_07_PictureControl>("PictureControl");
                picture.圖片 = Make("圖片");
                picture.MainCameraObj = Make("Main Camera");
                GameObject panel = Make("控制面板");
                panel.AddComponent<HideOnCapture>();
                picture.控制按鈕 = new GameObject[5];
                for (int n = 0; n < 5; n++)
                {
                    // Five control buttons 控制按鈕0 to 控制按鈕4 under the panel, each with an
                    // EventTrigger. Only the first three also get a Button.
                    picture.控制按鈕[n] = Add<EventTrigger>("控制按鈕" + n, panel.transform).gameObject;
                    if (n < 3)
                    {
                        picture.控制按鈕[n].AddComponent<Button>();
                    }
                }
                // Under a parent, the manager is the scene's own and goes with it.
                GameObject canvas = Make("Canvas");
                // The gallery's manager is the ScreenshotManager built beside it under the same
                // Canvas.
                Add<SetScreenshotGalleryFolderPath>("Gallery", canvas.transform).m_Manager = Add<ScreenshotManager>("ScreenshotManager", canvas.transform);
                break;
        }
    }

    /// <summary>
    /// A null parent leaves the object at the root. The active state is set after parenting.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        GameObject obj = new GameObject(name);
        obj.transform.SetParent(parent);
        obj.SetActive(active);
        return obj;
    }

    static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// The sprite's rect covers the whole texture, with its pivot at the centre.
    /// </summary>
    static Sprite Blank(string name, int width = 100, int height = 100)
    {
        Sprite sprite = Sprite.Create(new Texture2D(width, height), new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
        sprite.name = name;
        return sprite;
    }

    static void SceneControl(params GameObject[] helpPanels)
    {
        Add<_01_SceneControl>("SceneControl").說明視窗 = helpPanels;
    }

    static void Marker(GameObject tracker, int n)
    {
        // Keyed by number, so building the same number twice keeps only the newer marker.
        markers[n] = Make("Marker" + n, tracker.transform, false);
        // The number is set after AddComponent, so the target control learns which marker it is
        // only once the component exists.
        markers[n].AddComponent<_03_AR_TargetControl>().錄音編號 = n;
    }
}
