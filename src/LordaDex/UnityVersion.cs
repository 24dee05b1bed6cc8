using UnityEngine;

namespace LordaDex
{
    public class UnityVersion
    {
        /// <summary>
        /// Returns true if the Unity version is PRO.
        /// </summary>
        /// <returns><c>true</c>, if has pro (postprocessing) was wased, <c>false</c> otherwise.</returns>
        public static bool HasPro()
        {
            // Always returns true, whatever Unity edition is running.
            return true;
        }

    }
}
