using System.Diagnostics;

namespace CommonLibrary.Classes
{
    public static class Utils
    {
        /// <summary>
        /// Opens an address or a folder with the desktop's default program. Where none can be
        /// started, the failure is written to the log and nothing else happens.
        /// </summary>
        public static void OpenUrlSafe(string url)
        {
            try
            {
                Process.Start(url);
            }
            catch (System.Exception ex)
            {
                Log.Write(ex);
            }
        }
    }
}
