using CommonLibrary.BaseClasses;

namespace UltimateRawPhotoConverter
{
    /// <summary>
    /// The converter's own settings, with the defaults its pages show.
    /// </summary>
    public class Settings : BaseSettings<Settings>
    {
        public Settings()
        {
            SelectAllCamerasByDefault = true;
            PixelsSaturatedToBlack = 0.5;
            PixelsSaturatedToWhite = 1;
            UseReSize = false;
            AbsoluteSize = true;
            MaxSize = 800;
            Percentage = 100;
            Border = 0;
            ConverterThreads = 1;
        }

        public bool SelectAllCamerasByDefault { get; set; }
        /// <summary>Percentage of pixels that the colour balance makes black.</summary>
        public double PixelsSaturatedToBlack { get; set; }
        /// <summary>Percentage of pixels that the colour balance makes white.</summary>
        public double PixelsSaturatedToWhite { get; set; }
        public bool UseReSize { get; set; }
        /// <summary>Resize to MaxSize for the longer side when true, else to Percentage.</summary>
        public bool AbsoluteSize { get; set; }
        public int MaxSize { get; set; }
        public int Percentage { get; set; }
        /// <summary>Width of the white frame in pixels.</summary>
        public int Border { get; set; }
        /// <summary>How many files are converted at once.</summary>
        public int ConverterThreads { get; set; }
    }
}
