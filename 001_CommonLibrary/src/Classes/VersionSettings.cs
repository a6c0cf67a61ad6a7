using CommonLibrary.BaseClasses;

namespace CommonLibrary.Classes
{
    /// <summary>
    /// The update the user chose to skip; empty while none was skipped.
    /// </summary>
    public class VersionSettings : BaseSettings<VersionSettings>
    {
        private string skipVersion = "";

        public string SkipVersion
        {
            get { return skipVersion; }
            set { skipVersion = value ?? ""; }
        }
    }
}
