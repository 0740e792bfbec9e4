using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace eDocPluginBarcodeSplit
{
    /// <summary>
    /// The printer's profiles, the current one, and whether the profile is picked at print time.
    /// </summary>
    public class XMLFiles
    {
        public List<XMLProfile> profiles = new List<XMLProfile>();
        public XMLProfile currentProfile = null;
        public bool bAllowSelectProfile = false;

        /// <summary>
        /// The printer's own key, under the alternate name that is safe for keys and files.
        /// </summary>
        internal static string RegKey
        {
            get { return MyUtils.regPath + "\\" + MyUtils.argPrinterAlt; }
        }

        private XMLProfile Find(string name)
        {
            return profiles.Find(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Loads every profile file of the folder, making and saving the default profile when it
        /// is missing; the current profile and bAllowSelectProfile come back as SaveReg left them.
        /// </summary>
        public void GetXMLFilesFromFolder(string folder)
        {
            profiles.Clear();
            XmlSerializer serializer = new XmlSerializer(typeof(XMLProfile));
            string[] files = Directory.GetFiles(folder, "*.xml");
            Array.Sort(files);
            foreach (string file in files)
            {
                try
                {
                    using (StreamReader sr = new StreamReader(file))
                    {
                        XMLProfile profile = (XMLProfile)serializer.Deserialize(sr);
                        // A copied or renamed file still holds the old name: the file's own name wins.
                        string fileName = Path.GetFileNameWithoutExtension(file);
                        if (MyUtils.GetSafeProfilePathName(profile.Name) != fileName)
                            profile.Name = fileName;
                        profiles.Add(profile);
                    }
                }
                catch (InvalidOperationException)
                {
                    // not a profile
                }
            }
            if (Find(MyUtils.defaultProfileName) == null)
            {
                XMLProfile profile = new XMLProfile();
                profile.Name = MyUtils.defaultProfileName;
                profile.SaveXML();
                profiles.Insert(0, profile);
            }

            string current = "";
            bAllowSelectProfile = false;
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegKey))
            {
                if (key != null)
                {
                    current = (string)key.GetValue("CurrentProfile", "");
                    bAllowSelectProfile = (int)key.GetValue("AllowSelectProfile", 0) != 0;
                }
            }
            currentProfile = Find(current) ?? Find(MyUtils.defaultProfileName);
        }

        public void SaveReg()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegKey))
            {
                key.SetValue("CurrentProfile", currentProfile == null ? "" : currentProfile.Name);
                key.SetValue("AllowSelectProfile", bAllowSelectProfile ? 1 : 0);
            }
        }
    }
}
