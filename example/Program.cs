/*
 * Scenes.Register hooks the scene builder in before the first load. Each input line is then split
 * into words and matched, by word count and first word, against the commands, and after a matched
 * or unmatched line one frame runs. Click and Show reach the running scene from outside: Click
 * calls a public method by reflection, and Show prints the active scene's objects with their
 * non-default transforms, chosen component state and the saved keys. An exception from a command
 * or its frame is printed, and reading goes on with the next line.
 */
using System;
using System.Linq;
using System.Reflection;
using LordaDex.Screenshot;
using RenderHeads.Media.AVProVideo.Demos;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The host's part: loads _01_Menu, then reads typed commands, one a line, and runs a frame of
// 1/30 s after each, until the input ends or the game quits.
const float Frame = 1f / 30f;
// The saved keys Show prints, when set. TicketLive is read as a string and the rest as ints.
string[] keys = { "Treasure_1_Open", "Treasure_2_Open", "Treasure_3_Open", "Treasure_4_Open", "Treasure_5_Open", "Treasure_6_Open", "TreasureFirst", "TreasureSecond", "TicketLive", "啟動說明", "FiveOrTop" };

// The handler it adds to sceneLoaded builds each scene's objects, so it must be in place before
// the first load, or the menu comes up empty.
Scenes.Register();
SceneManager.LoadScene("_01_Menu");
// LoadScene only records the name until the end of a frame, so this frame makes the menu exist
// before the first command.
Engine.RunFrame(Frame);
Console.WriteLine("commands: key <KeyCode> | click <object> <method> [int] | scan <n> | wait <seconds> | show");
string line;
// Engine.quit is checked before reading, so no further line is read once the game has quit.
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    // Empty words are dropped, so doubled spaces are harmless, and a blank line matches no command
    // and just runs the frame below.
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        if (words.Length == 2 && words[0] == "key" && Enum.TryParse(words[1], out KeyCode key))
        {
            // Enum.TryParse also takes a number, so "key 1" parses as whichever KeyCode has the
            // value 1.
            Engine.PressKey(key);
        }
        else if ((words.Length == 3 || words.Length == 4 && int.TryParse(words[3], out _)) && words[0] == "click")
        {
            // && binds tighter than ||, so three words need no number and four need an int fourth
            // word. Skip(3) then gives either no argument or one boxed int.
            Click(words[1], words[2], words.Skip(3).Select(w => (object)int.Parse(w)).ToArray());
        }
        else if (words.Length == 2 && words[0] == "scan" && int.TryParse(words[1], out int marker))
        {
            // Scan gives false when the tracker is not active, or when the current scene built no
            // marker with this number.
            if (!Scenes.Scan(marker))
            {
                Console.WriteLine("no marker " + marker + " to find: the tracker is off or the scene has none");
            }
        }
        else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], out float seconds))
        {
            // Runs the extra frames beyond the one at the end of every command. For wait 0.05,
            // seconds / Frame is 1.5, so one frame runs here and one below, 2 in all. Zero or a
            // negative wait runs only the final frame.
            for (int i = 1; i < seconds / Frame; i++)
            {
                Engine.RunFrame(Frame);
            }
        }
        else if (words.Length == 1 && words[0] == "show")
        {
            Show();
        }
        else if (words.Length > 0)
        {
            // An unreadable line is reported but still advances one frame.
            Console.WriteLine("cannot read: " + line);
        }
        // Inside the try, so a command that throws skips its frame.
        Engine.RunFrame(Frame);
    }
    catch (Exception e)
    {
        // Exceptions from the scripts keep their own type here, since Click invokes without
        // wrapping.
        Console.WriteLine(e.GetType().Name + ": " + e.Message);
    }
}
// Tells a quit apart from the end of input.
if (Engine.quit)
{
    Console.WriteLine("the game quit");
}

// As a UI button's OnClick entry does: a public method of a component on an active object.
void Click(string objectName, string method, object[] args)
{
    // A null result falls through to the empty array below, so a missing object gives the message
    // at the end rather than an exception.
    GameObject obj = GameObject.Find(objectName);
    foreach (MonoBehaviour component in obj?.GetComponents<MonoBehaviour>() ?? new MonoBehaviour[0])
    {
        // Matches on exact parameter types: no arguments finds a parameterless method, and one
        // argument finds an overload taking an int.
        MethodInfo info = component.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, args.Select(a => a.GetType()).ToArray());
        if (info != null)
        {
            // DoNotWrapExceptions lets the method's own exception reach the catch in the loop
            // instead of a TargetInvocationException.
            info.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
            // Only the first component, in GetComponents order, that has the method is called.
            return;
        }
    }
    Console.WriteLine("no active object " + objectName + " with a public " + method + "(" + (args.Length > 0 ? "int" : "") + ")");
}

void Show()
{
    Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
    foreach (GameObject obj in UnityEngine.Object.FindObjectsOfType<GameObject>())
    {
        string parts = "";
        Transform t = obj.transform;
        // Each transform value is printed only when it differs from its default, which keeps the
        // listing short.
        if (!t.localPosition.Equals(default(Vector3))) parts += " pos=" + t.localPosition;
        if (!t.rotation.Equals(Quaternion.identity)) parts += " rotated";
        if (!t.localScale.Equals(new Vector3(1f, 1f, 1f))) parts += " scale=" + t.localScale;
        if (!((RectTransform)t).sizeDelta.Equals(default(Vector2))) parts += " size=" + ((RectTransform)t).sizeDelta;
        foreach (Component c in obj.GetComponents<Component>())
        {
            // Each component adds at most one item, chosen by the first type pattern that matches.
            // Text is cut to 40 characters, with newlines shown as ⏎ and … when longer.
            parts += c switch
            {
                Text text => " text=\"" + string.Concat(text.text.Replace("\n", "⏎").Take(40)) + (text.text.Length > 40 ? "…" : "") + "\"",
                Image image => " sprite=" + image.sprite?.name + (image.sprite == null ? "" : " " + image.sprite.rect.width + "x" + image.sprite.rect.height),
                Button button => " interactable=" + button.interactable,
                Scrollbar bar => " scrollbar=" + bar.value,
                Animator anim => " OpenBool=" + anim.GetBool("OpenBool") + " SetTreasureNum=" + anim.GetInteger("SetTreasureNum"),
                AudioSource audio => " volume=" + audio.volume + (audio.playedOneShot == null ? "" : " played=" + audio.playedOneShot.name),
                EventTrigger trigger => " trigger=" + (trigger.enabled ? "on" : "off"),
                Physics2DRaycaster raycaster => " eventMask=" + raycaster.eventMask,
                VCR vcr => " video=" + vcr.openedVideoIndex,
                ScreenshotManager manager => " folder=" + manager.m_Config.GetPath(),
                ScreenshotGallery gallery => " gallery=" + ScreenshotNameParser.ParseFolder(gallery.m_DestinationFolder, gallery.m_ScreenshotFolderPath),
                _ => "",
            };
        }
        Console.WriteLine("  " + obj.name + parts);
    }
    // Only keys that exist are listed, so a cleared key is absent rather than shown as 0.
    Console.WriteLine("PlayerPrefs:" + string.Concat(keys.Where(PlayerPrefs.HasKey).Select(k => " " + k + "=" + (k == "TicketLive" ? PlayerPrefs.GetString(k) : PlayerPrefs.GetInt(k).ToString()))));
}
