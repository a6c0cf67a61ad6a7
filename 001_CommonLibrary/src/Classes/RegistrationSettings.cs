using CommonLibrary.BaseClasses;
using CommonLibrary.Helpers;

namespace CommonLibrary.Classes
{
    /// <summary>
    /// The registration key the user entered; the program counts as registered while it passes
    /// RSA.Check.
    /// </summary>
    public class RegistrationSettings : BaseSettings<RegistrationSettings>
    {
        public string Key { get; set; }

        public static bool IsRegistered
        {
            get { return RSA.Check(GetSettings().Key); }
        }

        /// <summary>
        /// Stores a key that passes RSA.Check and tells whether it did.
        /// </summary>
        public static bool Register(string key)
        {
            if (!RSA.Check(key)) return false;
            GetSettings().Key = key;
            GetSettings().Save();
            return true;
        }
    }
}
