/*
 * Holds a version string, a download URL and a date for an update.
 */
using System;

namespace CommonLibrary.Forms
{
    public class UpdateInfo
    {
        public string Version { get; set; }
        public string URL { get; set; }
        public string Date { get; set; }
    }
}
