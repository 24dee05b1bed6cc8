using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

namespace LordaDex.Screenshot
{
	/// <summary>
	/// Shows the image files of a folder, one Image per file, as children of this object.
	/// </summary>
	public class ScreenshotGallery : MonoBehaviour
	{
		public ScreenshotNameParser.DestinationFolder m_DestinationFolder = ScreenshotNameParser.DestinationFolder.PERSISTENT_DATA_PATH;
		public string m_ScreenshotFolderPath = "Screenshots";

		List<Texture2D> m_Textures = new List<Texture2D>();
		List<GameObject> m_Images = new List<GameObject>();

		void Start()
		{
			LoadImageFiles();
			UpdateGallery();
		}

		/// <summary>
		/// Reads the image files of the folder, in the order of their names; a missing folder
		/// has none.
		/// </summary>
		public void LoadImageFiles()
		{
			m_Textures.Clear();
			string folder = ScreenshotNameParser.ParseFolder(m_DestinationFolder, m_ScreenshotFolderPath);
			if (!Directory.Exists(folder))
			{
				return;
			}

			List<string> files = new List<string>(Directory.GetFiles(folder));
			files.Sort();
			foreach (string file in files)
			{
				Texture2D texture = new Texture2D(2, 2);
				// Files that are no image are left out.
				if (texture.LoadImage(File.ReadAllBytes(file)))
				{
					texture.name = Path.GetFileName(file);
					m_Textures.Add(texture);
				}
			}
		}

		/// <summary>
		/// Replaces the shown images with one Image for each loaded file.
		/// </summary>
		public void UpdateGallery()
		{
			foreach (GameObject image in m_Images)
			{
				Destroy(image);
			}
			m_Images.Clear();

			foreach (Texture2D texture in m_Textures)
			{
				GameObject image = new GameObject(texture.name);
				image.transform.SetParent(transform);
				image.AddComponent<Image>().sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
				m_Images.Add(image);
			}
		}
	}
}
