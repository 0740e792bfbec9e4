/*
 * Dialog that asks for a profile name and enables OK only when the typed name is non-blank and no
 * XML file of that name exists in MyUtils.profilesFolder. CheckProfile serves both the load
 * handler, which uses it to suggest a free name, and each text change, which uses it to gate OK.
 * ProfileName's setter stores the starting name used on load, while its getter returns the text
 * box, so callers read the edited name after the dialog closes.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace eDocPluginBarcodeSplit
{
    public partial class SaveProfile : Form
    {
        private string profileName = "";
        public profileAction action = profileAction.copyProfile;

        public string ProfileName
        {
            get
            {
                return (textBoxName.Text);
            }
            set
            {
                profileName = value;
            }
        }

        public SaveProfile()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns true when name.xml is free; otherwise probes "name (1).xml", "name (2).xml" and
        /// so on, and returns false with the first free candidate. For example, if "Profile.xml"
        /// and "Profile (1).xml" exist, profileName becomes "Profile (2)". The out value is built
        /// from the name after GetSafeProfilePathName.
        /// </summary>
        private bool CheckProfile(string name, out string profileName)
        {
            bool ok = true;
            // The profile's file name, as XMLProfile.GetXmlPath makes it.
            name = MyUtils.GetSafeProfilePathName(name);
            string newName = MyUtils.profilesFolder + @"\" + name + ".xml";
            if (File.Exists(newName) == true)
            {
                ok = false;
                int i = 1;
                while (true)
                {
                    string newFile = MyUtils.profilesFolder + @"\" + name + " (" + i.ToString() + ").xml";
                    if (File.Exists(newFile) == false)
                    {
                        newName = newFile;
                        break;
                    }
                    i++;
                }
            }
            profileName = Path.GetFileNameWithoutExtension(newName);
            return (ok);
        }

        private void EnableOK()
        {
            string newName;
            bool ok = (textBoxName.Text.Trim().Length > 0);
            if (ok == true)
            {
                ok = CheckProfile(textBoxName.Text, out newName);
            }
            buttonOK.Enabled = ok;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void textBoxName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Typed characters found in this set are swallowed, so they never reach the text box.
            string invalidProfileChar = @"\/:*?""<>|";
            if (invalidProfileChar.IndexOf(e.KeyChar) >= 0)
            {
                e.Handled = true;
            }
        }

        private void textBoxName_TextChanged(object sender, EventArgs e)
        {
            EnableOK();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void SaveProfile_Load(object sender, EventArgs e)
        {
            // For new and copy, the suggestion is CheckProfile's out value, which is already free,
            // so OK starts enabled; for rename, OK starts disabled if the current name's file
            // exists.
            if (action == profileAction.newProfile)
            {
                string newName = eDocPluginBarcodeSplit.Properties.Resources.NewName;
                //cerco un nome libero che assomigli, altrimenti somma 1 a fine nome "NewName X"
                string usedName = "";
                CheckProfile(newName, out usedName);
                textBoxName.Text = usedName;
            }
            if (action == profileAction.copyProfile)
            {
                string newName = eDocPluginBarcodeSplit.Properties.Resources.NewCopy + " " + profileName;
                //cerco un nome libero che assomigli, altrimenti somma 1 a fine nome "NewName X"
                string usedName = "";
                CheckProfile(newName, out usedName);
                textBoxName.Text = usedName;
            }
            if (action == profileAction.renameProfile)
            {
                textBoxName.Text = profileName;
            }

            EnableOK();

            this.WindowState = FormWindowState.Normal;
            this.BringToFront();
        }
    }
}
