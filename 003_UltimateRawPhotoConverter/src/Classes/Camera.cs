/*
 * Holds one camera model's title and its file extensions, both starting empty rather than null.
 */
using System.Collections.Generic;

namespace UltimateRawPhotoConverter.Classes
{
    public class Camera
    {
        public string Title { get; set; }
        public List<string> Extensions { get; set; }

        public Camera()
        {
            Title = "";
            Extensions = new List<string>();
        }
    }
}
