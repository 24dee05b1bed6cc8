using LordaDex.Screenshot;
using UnityEngine;
using UnityEngine.UI;

public class MultiDisplayUtils : MonoBehaviour
{
    public static bool IsMultiDisplay()
	{
		// Check if we already have a second display activated
		if (Display.displays.Length == 1)
		{
			return false;
		}

		// Index 0 is the main display, so only the others are checked.
		for (int i = 1; i < Display.displays.Length; ++i)
		{
			if (Display.displays[i].active)
			{
				return true;
			}
		}

		return false;
	}
}
