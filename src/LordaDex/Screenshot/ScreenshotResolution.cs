namespace LordaDex.Screenshot
{
	/// <summary>
	/// The size of one capture.
	/// </summary>
	[System.Serializable]
	public class ScreenshotResolution
	{
		public int m_Width;
		public int m_Height;

		public ScreenshotResolution(int width, int height)
		{
			m_Width = width;
			m_Height = height;
		}
	}
}
