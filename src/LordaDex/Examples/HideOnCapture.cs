/*
 * Hides this object while ScreenshotTaker reports a resolution update in progress and shows it
 * again when the update ends, so the object is left out of the capture.
 */
using UnityEngine;
using LordaDex.Screenshot;

namespace LordaDex.Examples
{
    public class HideOnCapture : MonoBehaviour
    {
        void Start()
        {
            // Subscribed in Start and removed in OnDestroy, so the handlers stay attached even
            // while Hide keeps the object inactive.
            ScreenshotTaker.onResolutionUpdateStartDelegate += Hide;
            ScreenshotTaker.onResolutionUpdateEndDelegate += Show;
        }

        void OnDestroy()
        {
            // Removing the handlers stops the ScreenshotTaker delegates from calling into this
            // component after it is destroyed.
            ScreenshotTaker.onResolutionUpdateStartDelegate -= Hide;
            ScreenshotTaker.onResolutionUpdateEndDelegate -= Show;
        }

        void Hide(ScreenshotResolution res)
        {
            gameObject.SetActive (false);
        }

        void Show(ScreenshotResolution res)
        {
            gameObject.SetActive(true);
        }
    }
}
