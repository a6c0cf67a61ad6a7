using System;
using System.IO;
using System.Xml.Serialization;
using CommonLibrary.Classes;

namespace CommonLibrary.BaseClasses
{
    /// <summary>
    /// Settings kept in one XML file per settings class, in the program's folder under the user's
    /// application data. The file is read once, on the first GetSettings; Save writes it back.
    /// </summary>
    public abstract class BaseSettings<T> where T : BaseSettings<T>, new()
    {
        private static T settings;
        private static readonly object sync = new object();

        private static string FilePath
        {
            get
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ProgrammInfo.Instance.Product);
                return Path.Combine(folder, typeof(T).Name + ".xml");
            }
        }

        /// <summary>
        /// A missing or unreadable file gives the defaults of T.
        /// </summary>
        public static T GetSettings()
        {
            lock (sync)
            {
                if (settings == null)
                {
                    try
                    {
                        using (FileStream stream = File.OpenRead(FilePath))
                            settings = (T)new XmlSerializer(typeof(T)).Deserialize(stream);
                    }
                    catch
                    {
                        settings = new T();
                    }
                }
                return settings;
            }
        }

        public void Save()
        {
            lock (sync)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                using (FileStream stream = File.Create(FilePath))
                    new XmlSerializer(typeof(T)).Serialize(stream, this);
            }
        }
    }
}
