/*
 * Loads camera definitions from Data\cameras.xml under the application base directory into a
 * public list. The constructor calls Load, which replaces the list and passes each camera element
 * to AddCamera, which appends to that list. If the file is missing, the list stays empty.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace UltimateRawPhotoConverter.Classes
{
    public class Cameras
    {
        public List<Camera> cameras;

        public Cameras()
        {
            Load();
        }

        public void Load()
        {
            cameras = new List<Camera>();

            string fileCamerasPath = System.AppDomain.CurrentDomain.BaseDirectory + "Data\\cameras.xml";
            if (File.Exists(fileCamerasPath))
            {
                System.Xml.XmlDocument xml = new XmlDocument();
                // A null resolver keeps the loader from fetching external DTDs or entities.
                xml.XmlResolver = null;
                xml.Load(fileCamerasPath);

                foreach (XmlNode node in xml.SelectSingleNode("cameras").ChildNodes)
                {
                    // Names are compared in lower case, so Camera or CAMERA also match; other
                    // children are skipped.
                    if (node.Name.ToLower() == "camera")
                        AddCamera(node);
                }
            }
        }

        public void AddCamera(XmlNode node)
        {
            Camera cam = new Camera();

            // A missing title leaves the title empty, and extension elements without ext are
            // skipped, so the extension list can end up empty.
            if (node.Attributes["title"] != null)
                cam.Title = node.Attributes["title"].Value;

            foreach (XmlNode n in node.ChildNodes)
            {
                if (n.Name.ToLower() == "extension")
                {
                    if (n.Attributes["ext"] != null)
                    {
                        cam.Extensions.Add(n.Attributes["ext"].Value);
                    }
                }
            }

            cameras.Add(cam);
        }
    }
}
