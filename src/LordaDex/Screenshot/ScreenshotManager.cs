using System;
using System.IO;
using UnityEngine;

namespace LordaDex.Screenshot
{
	/// <summary>
	/// Takes screenshots of the screen and saves them as PNG files.
	/// </summary>
	public class ScreenshotManager : Singleton<ScreenshotManager>
	{
		public ScreenshotConfig m_Config = new ScreenshotConfig();

		/// <summary>
		/// Captures the screen at its current size and saves it into the folder of m_Config,
		/// creating the folder when needed.
		/// </summary>
		public void Capture()
		{
			Texture2D texture = ScreenshotTaker.Capture(new ScreenshotResolution(Screen.width, Screen.height));
			string folder = m_Config.GetPath();
			Directory.CreateDirectory(folder);
			// Named to the millisecond, so that a quick second capture does not overwrite the first.
			string file = Path.Combine(folder, "Screenshot_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss-fff") + ".png");
			File.WriteAllBytes(file, texture.EncodeToPNG());
			Destroy(texture);
		}
	}
}
