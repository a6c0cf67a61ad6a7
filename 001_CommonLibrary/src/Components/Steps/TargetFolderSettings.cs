using System;
using CommonLibrary.BaseClasses;

namespace CommonLibrary.Components.Steps
{
    /// <summary>
    /// The folder the converted files go to; the user's pictures folder until one is chosen.
    /// </summary>
    public class TargetFolderSettings : BaseSettings<TargetFolderSettings>
    {
        public string TargetFolder { get; set; }

        public TargetFolderSettings()
        {
            TargetFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
        }
    }
}
