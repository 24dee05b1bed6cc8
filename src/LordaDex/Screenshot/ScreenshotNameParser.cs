using System.IO;
using UnityEngine;

namespace LordaDex.Screenshot
{
	public class ScreenshotNameParser
	{
		/// <summary>
		/// Where a folder path points.
		/// </summary>
		public enum DestinationFolder
		{
			/// <summary>
			/// The path as it was set by hand.
			/// </summary>
			CUSTOM_FOLDER,
			/// <summary>
			/// The path under Application.persistentDataPath.
			/// </summary>
			PERSISTENT_DATA_PATH
		};

		/// <summary>
		/// Gives the full folder path for a destination and a path.
		/// </summary>
		public static string ParseFolder(DestinationFolder destination, string path)
		{
			if (destination == DestinationFolder.PERSISTENT_DATA_PATH)
			{
				return Path.Combine(Application.persistentDataPath, path);
			}
			return path;
		}
	}
}
