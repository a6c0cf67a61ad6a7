using System.Configuration;

namespace CommonLibrary.Classes
{
    public static class Constants
    {
        /// <summary>
        /// Host (and port) of the vendor's web server, from the "Address" setting of the program's
        /// App.config.
        /// </summary>
        public static string Address
        {
            get { return ConfigurationManager.AppSettings["Address"]; }
        }
    }
}
