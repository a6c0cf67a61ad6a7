using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CommonLibrary.BaseClasses;
using UltimateRawPhotoConverter;
using UltimateRawPhotoConverter.Classes;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UltimateRawPhotoConverter.Tests
{
    /// <summary>
    /// Base of the tests: the program set up as Program.Main sets it up, its forms shown on the
    /// test display and closed after each test, and the vendor server stand-in on the port of the
    /// tests' App.config.
    /// </summary>
    public abstract class ProgramTest : IDisposable
    {
        /// <summary>Newest version by product code that the stand-in server answers.</summary>
        protected static readonly Dictionary<string, string> NewestVersions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        protected readonly string TempFolder = Path.Combine(Path.GetTempPath(), "urpc-" + Guid.NewGuid().ToString("N"));

        static ProgramTest()
        {
            // xunit gives the test domain a base folder without the trailing separator that the
            // program's paths (BaseDirectory + "Data\\cameras.xml") have under the program itself.
            object setup = typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppDomain.CurrentDomain);
            PropertyInfo appBase = setup.GetType().GetProperty("ApplicationBase");
            appBase.SetValue(setup, ((string)appBase.GetValue(setup)).TrimEnd('/') + "/");
            Program.cameras = new Cameras();
            VendorServer.Server.Start(18088, NewestVersions);
        }

        protected ProgramTest()
        {
            Directory.CreateDirectory(TempFolder);
        }

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            Directory.Delete(TempFolder, true);
        }

        protected static MainForm OpenMainForm()
        {
            MainForm form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        protected static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        protected static void Next(MainForm form)
        {
            form.Wizard.wizardControl.btnNext.PerformClick();
            Application.DoEvents();
        }

        protected static void Back(MainForm form)
        {
            form.Wizard.wizardControl.btnBack.PerformClick();
            Application.DoEvents();
        }

        protected static void PumpUntil(Func<bool> done, int milliseconds = 20000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Runs action and answers every message box it shows with OK; returns their texts.
        /// </summary>
        protected static List<string> AnswerMessageBoxes(Action action)
        {
            List<string> texts = new List<string>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    texts.Add(Field<string>(box, "msgbox_text"));
                    box.Close();
                }
            };
            timer.Start();
            action();
            timer.Dispose();
            return texts;
        }

        /// <summary>
        /// The day's log file beside the program, read with sharing so that the log's own writes
        /// are not refused meanwhile; empty while there is none.
        /// </summary>
        protected static string ReadLog()
        {
            DateTime now = DateTime.Now;
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs", now.ToString("yyyy"), now.ToString("MM"), now.ToString("dd_MM_yyyy") + ".log");
            if (!File.Exists(file)) return "";
            using (StreamReader reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd();
        }

        /// <summary>
        /// Forgets the loaded settings of T, so the next GetSettings reads its file as a new start does.
        /// </summary>
        protected static T Restart<T>() where T : BaseSettings<T>, new()
        {
            typeof(BaseSettings<T>).GetField("settings", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            return BaseSettings<T>.GetSettings();
        }

        /// <summary>
        /// Writes a little-endian DNG with one 16-bit CFA strip (RGGB) whose levels run from low
        /// to high in diagonal stripes.
        /// </summary>
        protected static void WriteDng(string path, int width, int height, int low = 1000, int high = 3000)
        {
            byte[] model = System.Text.Encoding.ASCII.GetBytes("Test camera\0");
            int[][] tags =
            {
                new[] { 254, 4, 1, 0 }, new[] { 256, 4, 1, width }, new[] { 257, 4, 1, height },
                new[] { 258, 3, 1, 16 }, new[] { 259, 3, 1, 1 }, new[] { 262, 3, 1, 32803 },
                new[] { 273, 4, 1, 0 }, new[] { 277, 3, 1, 1 }, new[] { 278, 4, 1, height },
                new[] { 279, 4, 1, width * height * 2 }, new[] { 33421, 3, 2, 2 | 2 << 16 },
                new[] { 33422, 1, 4, 0 | 1 << 8 | 1 << 16 | 2 << 24 }, new[] { 50706, 1, 4, 1 | 4 << 8 },
                new[] { 50708, 2, model.Length, 0 },
            };
            int modelOffset = 8 + 2 + tags.Length * 12 + 4;
            tags[6][3] = modelOffset + model.Length;
            tags[13][3] = modelOffset;
            using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(new byte[] { (byte)'I', (byte)'I', 42, 0 });
                writer.Write(8);
                writer.Write((short)tags.Length);
                foreach (int[] tag in tags)
                {
                    writer.Write((ushort)tag[0]);
                    writer.Write((short)tag[1]);
                    writer.Write(tag[2]);
                    writer.Write(tag[3]);
                }
                writer.Write(0);
                writer.Write(model);
                for (int y = 0; y < height; y++)
                    for (int x = 0; x < width; x++)
                        writer.Write((ushort)(low + (high - low) * ((x + y) % 64) / 63));
            }
        }
    }
}
