namespace UltimateRawPhotoConverter.Properties {
    /// <summary>
    ///   A strongly-typed resource class for the converter's own images.
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("UltimateRawPhotoConverter.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>Image in the middle of the wizard's left column.</summary>
        internal static System.Drawing.Bitmap center {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("center")));
            }
        }
        
        /// <summary>Icon of the colour balance settings page.</summary>
        internal static System.Drawing.Bitmap magic_wand {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("magic_wand")));
            }
        }
        
        /// <summary>Sample photo of the colour balance preview; each read gives a new copy.</summary>
        internal static System.Drawing.Bitmap preview {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("preview")));
            }
        }
    }
}
