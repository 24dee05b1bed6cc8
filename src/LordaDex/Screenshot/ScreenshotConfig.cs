namespace LordaDex.Screenshot
{
	/// <summary>
	/// Where a screenshot manager saves its screenshots.
	/// </summary>
	[System.Serializable]
	public class ScreenshotConfig
	{
		public ScreenshotNameParser.DestinationFolder m_DestinationFolder = ScreenshotNameParser.DestinationFolder.PERSISTENT_DATA_PATH;
		public string m_ScreenshotFolderPath = "Screenshots";

		/// <summary>
		/// The folder the screenshots are saved in.
		/// </summary>
		public string GetPath()
		{
			return ScreenshotNameParser.ParseFolder(m_DestinationFolder, m_ScreenshotFolderPath);
		}
	}
}
