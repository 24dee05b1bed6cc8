// Stand-ins for the AR camera input (a device) and the video player that the scripts in src/ name:
// neither is the library, and neither reads a camera or plays a video.
using System;
using UnityEngine;

namespace Vexpot.Arcolib.Integration
{
    public class InputSourceController : MonoBehaviour
    {
    }
}

namespace RenderHeads.Media.AVProVideo.Demos
{
    public class VCR : MonoBehaviour
    {
        public int _VideoIndex;

        /// <summary>
        /// The index of the video last opened, -1 before any.
        /// </summary>
        public int openedVideoIndex = -1;

        public void OnOpenVideoFile()
        {
            openedVideoIndex = _VideoIndex;
            Console.WriteLine("VCR opens video " + _VideoIndex);
        }
    }
}
