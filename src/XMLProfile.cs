using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace eDocPluginBarcodeSplit
{
    /// <summary>
    /// One named set of settings, kept as an XML file in MyUtils.profilesFolder.
    /// </summary>
    public class XMLProfile
    {
        public string Name = "";
        public string DestinationFolder = "";
        public bool AllowSelectDestFolder = false;
        public bool HideBarcodeMessage = false;
        public bool ShowConfirmationMessage = true;
        public List<Barcode1DTag> RecognizeTypes = new List<Barcode1DTag>();

        /// <summary>
        /// The profile's file is named after the profile, so the path of the current file (true)
        /// must be read before a rename; the target of a copy or rename (false) is read after.
        /// </summary>
        public string GetXmlPath(bool current)
        {
            return MyUtils.profilesFolder + @"\" + MyUtils.GetSafeProfilePathName(Name) + ".xml";
        }

        public void SaveXML()
        {
            using (StreamWriter sw = new StreamWriter(GetXmlPath(false)))
            {
                new XmlSerializer(typeof(XMLProfile)).Serialize(sw, this);
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
