/*
 * Starts the program: errors left unhandled on any thread or in the UI message loop go to
 * Log.Write, then the camera list is loaded into the shared Program.cameras before MainForm is
 * created and run until it closes.
 */
using System;
using System.Windows.Forms;
using UltimateRawPhotoConverter.Classes;

namespace UltimateRawPhotoConverter
{
    public static class Program
    {
        /// <summary>
        /// The cameras and RAW extensions read from Data\cameras.xml beside the program.
        /// </summary>
        public static Cameras cameras;

        [STAThread]
        static void Main()
        {
            AppDomain.CurrentDomain.UnhandledException += (sender, e) => Log.Write((Exception)e.ExceptionObject);
            Application.ThreadException += (sender, e) => Log.Write(e.Exception);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            cameras = new Cameras();
            Application.Run(new MainForm());
        }
    }
}
