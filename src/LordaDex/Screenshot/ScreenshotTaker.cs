using UnityEngine;

namespace LordaDex.Screenshot
{
	/// <summary>
	/// Captures the screen, and tells the listeners before and after, so that they can hide
	/// themselves from the capture.
	/// </summary>
	public class ScreenshotTaker
	{
		public delegate void ResolutionUpdateDelegate(ScreenshotResolution res);

		/// <summary>
		/// Raised before the capture at a resolution.
		/// </summary>
		public static ResolutionUpdateDelegate onResolutionUpdateStartDelegate;

		/// <summary>
		/// Raised once the capture at a resolution is taken.
		/// </summary>
		public static ResolutionUpdateDelegate onResolutionUpdateEndDelegate;

		/// <summary>
		/// Captures the screen at the resolution, between the start and the end delegates.
		/// </summary>
		public static Texture2D Capture(ScreenshotResolution res)
		{
			onResolutionUpdateStartDelegate?.Invoke(res);
			Texture2D texture = ScreenCapture.CaptureScreenshotAsTexture();
			onResolutionUpdateEndDelegate?.Invoke(res);
			return texture;
		}
	}
}
