using UnityEngine;
using System.IO;

namespace LordaDex
{
    public class PathUtils
    {
        /// <summary>
        /// Determines whether a path is valid or not.
        /// </summary>
        /// <returns><c>true</c> if this instance is valid path the specified path; otherwise, <c>false</c>.</returns>
        /// <param name="path">Path.</param>
        public static bool IsValidPath(string path)
        {
            // A null or empty string is never a valid path.
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            // Define pattern of illegal characters
            char[] illegalChars = Path.GetInvalidPathChars();

            // Check if the path contains any illegal character
            foreach (char c in illegalChars)
            {
                // Rejects any character from GetInvalidPathChars before trying to resolve the
                // path.
                if (path.Contains(c.ToString()))
                {
                    return false;
                }
            }

            // GetFullPath throws on malformed forms the character check misses, and any exception
            // means invalid. The path need not exist.
            try
            {
                // Check if the path is valid
                Path.GetFullPath(path);
            }
            catch
            {
                return false;
            }

            return true;
        }
    }
}
