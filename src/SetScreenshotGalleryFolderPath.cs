/*
 * Points the required ScreenshotGallery at the folder from the assigned manager's config and marks
 * it as a custom folder. It then reloads the image files and refreshes the gallery.
 */
using UnityEngine;
using LordaDex.Screenshot;

/// <summary>
/// Will set the path of the screenshot manager to current screenshot gallery.
/// </summary>
[RequireComponent(typeof(ScreenshotGallery))]
public class SetScreenshotGalleryFolderPath : MonoBehaviour
{
    [Tooltip("The screenshot manager to use as reference to get the screenshots folder path.")]
    public ScreenshotManager m_Manager;

    void Start ()
	{
        // With no manager assigned, the gallery keeps its own folder settings and is neither
        // reloaded nor refreshed.
        if (m_Manager != null)
        {
            ScreenshotGallery gallery = GetComponent<ScreenshotGallery>();
            gallery.m_ScreenshotFolderPath = m_Manager.m_Config.GetPath();
            gallery.m_DestinationFolder = ScreenshotNameParser.DestinationFolder.CUSTOM_FOLDER;
            // The path and destination are assigned before these calls, so the load and the update
            // both see the new folder.
            gallery.LoadImageFiles();
            gallery.UpdateGallery();
        }
    }
}
