/*
 * Shows and edits the settings of the named profiles in MyUtils.xmlFiles, and lets the user
 * create, copy, rename and delete them. Load fills the barcode type list from the GdPicture
 * Barcode1DReaderType enum and the profile combo, then selects the current profile. Its change
 * handler offers to save unsaved edits of the profile being left before loading the next one's
 * values into the controls. The fromLoad flag and the shared currentProfile tie these handlers
 * together: programmatic selections set fromLoad so no save prompt appears. Timers keep at least
 * the Code128 entry checked, and OK copies the controls into the current profile, writes it and
 * calls SaveReg.
 */
using System;
using System.Windows.Forms;
using GdPicture11;

namespace eDocPluginBarcodeSplit
{
    public partial class FConfig : Form
    {
        private string applicationTitle = "";
        private string applicationVersion = "";
        /// <summary>
        /// One-shot timer started in Load; its Tick handler stops and disposes it on the first
        /// tick.
        /// </summary>
        Timer topTimer = new Timer();
        /// <summary>
        /// Set by the caller before showing the form; when false, Load turns the form into a
        /// read-only profile picker.
        /// </summary>
        public bool isConfig = true;
        /// <summary>
        /// True while the code itself changes the combo selection, so
        /// cbProfiles_SelectedIndexChanged skips the save prompt.
        /// </summary>
        private bool fromLoad = false;
        /// <summary>
        /// Index of the Code128 entry in clbBarcodeTypes, used as the fallback when no type is
        /// checked; stays 0 until Load fills the list.
        /// </summary>
        private int code128Item = 0;

        public FConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// An empty title or version gives the label a single space instead; for example version
        /// "2.1.4" shows as "v. 2.1.4".
        /// </summary>
        private void SetLabels()
        {
            if (applicationTitle == null) applicationTitle = "";
            if (applicationVersion == null) applicationVersion = "";

            if (applicationTitle.Length > 0)
                LAppTitle.Text = applicationTitle;
            else
                LAppTitle.Text = " ";

            if (applicationVersion.Length > 0)
                LAppVers.Text = "v. " + applicationVersion;
            else
                LAppVers.Text = " ";
        }

        public string ApplicationTitle
        {
            get
            {
                return this.applicationTitle;
            }

            set
            {
                this.applicationTitle = value;
                // Each setter refreshes both labels at once, so setting either property is enough
                // to update the About tab.
                SetLabels();
            }
        }

        public string ApplicationVersion
        {
            get
            {
                return this.applicationVersion;
            }

            set
            {
                this.applicationVersion = value;
                SetLabels();
            }
        }

        /// <summary>
        /// Fills the settings controls for a profile; with a null profile only the clearing of all
        /// checks happens.
        /// </summary>
        private void LoadXMLValues(XMLProfile profile)
        {
            //limpio los checks: (no se por que pero el setchecked(false) es fundamental para que el check se actualize bien)
            for (int i = 0; i < this.clbBarcodeTypes.Items.Count; i++)
            {
                this.clbBarcodeTypes.SetItemChecked(i, false);
            }
            if (profile == null)
                return;

            this.tbDestinationFolder.Text = MyUtils.xmlFiles.currentProfile.DestinationFolder;
            this.cbAllowSelectDestFolder.Checked = MyUtils.xmlFiles.currentProfile.AllowSelectDestFolder;
            this.cbHideBarcodeMessage.Checked = MyUtils.xmlFiles.currentProfile.HideBarcodeMessage;
            this.cbShowConfirmationMessage.Checked = MyUtils.xmlFiles.currentProfile.ShowConfirmationMessage;
            // Nested loops: every stored type checks each list item with the same Type, so stored
            // duplicates just check the same item again.
            foreach(Barcode1DTag tag in MyUtils.xmlFiles.currentProfile.RecognizeTypes)
            {
                for(int i = 0; i < this.clbBarcodeTypes.Items.Count; i++)
                {
                    if (tag.Type == ((Barcode1DTag)this.clbBarcodeTypes.Items[i]).Type)
                        this.clbBarcodeTypes.SetItemChecked(i, true);
                }
            }
        }

        private void FConfig_Load(object sender, EventArgs e)
        {
            // Setting SelectedItem below raises SelectedIndexChanged; fromLoad keeps that from
            // prompting to save while the controls are still empty.
            fromLoad = true;
            ApplicationTitle = eDocPluginBarcodeSplit.Properties.Resources.pluginTitle;
            ApplicationVersion = GetVersion();
            cbSelectProfile.Checked = MyUtils.xmlFiles.bAllowSelectProfile;
            // Adds one entry per reader type except None and notes the index of the Code128 entry
            // for the fallback logic.
            foreach (Barcode1DReaderType barcode1DReaderType in Enum.GetValues(typeof(Barcode1DReaderType)))
            {
                if (barcode1DReaderType != Barcode1DReaderType.Barcode1DReaderNone)
                {
                    Barcode1DTag tag = new Barcode1DTag(barcode1DReaderType);
                    int item = this.clbBarcodeTypes.Items.Add(tag);
                    if (barcode1DReaderType == Barcode1DReaderType.Barcode1DReaderCode128)
                        code128Item = item;
                }
            }
            foreach (XMLProfile profile in MyUtils.xmlFiles.profiles)
            {
                this.cbProfiles.Items.Add(profile);
            }
            // With no current profile, the first listed profile becomes current and is persisted
            // through SaveReg; with no profiles at all nothing is selected.
            if (MyUtils.xmlFiles.currentProfile != null)
                this.cbProfiles.SelectedItem = MyUtils.xmlFiles.currentProfile;
            else if (this.cbProfiles.Items.Count > 0)
            {
                MyUtils.xmlFiles.currentProfile = (XMLProfile)this.cbProfiles.Items[0];
                this.cbProfiles.SelectedIndex = 0;
                MyUtils.xmlFiles.SaveReg();
            }
            if (MyUtils.xmlFiles.currentProfile != null)
                this.LoadXMLValues(MyUtils.xmlFiles.currentProfile);

            // Picker mode: the settings stay visible but disabled, the profile buttons and
            // checkbox are hidden, the label and combo move down 10 pixels, and page index 1, the
            // About page in the designer order, is removed.
            if (!this.isConfig)
            {
                this.tbDestinationFolder.Enabled = false;
                this.cbAllowSelectDestFolder.Enabled = false;
                this.cbHideBarcodeMessage.Enabled = false;
                this.cbShowConfirmationMessage.Enabled = false;
                this.btNew.Visible = false;
                this.btCopy.Visible = false;
                this.btRename.Visible = false;
                this.btDelete.Visible = false;
                this.cbSelectProfile.Visible = false;
                this.lbProfiles.Top = lbProfiles.Top + 10;
                this.cbProfiles.Top = this.cbProfiles.Top + 10;
                this.tab.TabPages.RemoveAt(1);
            }

            //portador
            if (MyUtils.argPrinter.Length > 0)
            {
                this.Text = this.Text + " - " + MyUtils.argPrinter;
            }

            // Fires once after about a third of a second, so a profile with no stored types ends
            // up with Code128 checked.
            topTimer.Interval = 333;
            topTimer.Tick += new EventHandler(topTimer_Tick);
            topTimer.Start();


            // Restores the position saved by FConfig_FormClosing under the same "Settings" key.
            WindowsPositionP.LoadPosition(MyUtils.regCoords, "Settings", this);
            //usar estas lineas para que se muestre siempre delante:
            this.WindowState = FormWindowState.Normal;
            this.TopMost = true;
            fromLoad = false;
        }

        /// <summary>
        /// Also used as the Tick handler of the short-lived timers from clbBarcodeTypes_ItemCheck.
        /// Stop and Dispose act on whichever timer fired.
        /// </summary>
        private void topTimer_Tick(object sender, EventArgs e)
        {
            ((Timer)sender).Stop();
            ((Timer)sender).Dispose();

            // Example: if the loaded profile stored no types, CheckedItems.Count is 0, so the
            // Code128 entry is selected and checked.
            if (this.clbBarcodeTypes != null && this.clbBarcodeTypes.CheckedItems != null && this.clbBarcodeTypes.CheckedItems.Count == 0)
            {
                this.clbBarcodeTypes.SelectedIndex = code128Item;
                this.clbBarcodeTypes.SetItemChecked(code128Item, true);
            }
        }

        public static string GetVersion()
        {
            try
            {
                return System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString(3);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Compares the four scalar settings of the current profile with the controls; returns
        /// false when there is no current profile.
        /// </summary>
        private bool IsDirty()
        {
            if (MyUtils.xmlFiles.currentProfile == null)
                return false;
            if (MyUtils.xmlFiles.currentProfile.DestinationFolder != this.tbDestinationFolder.Text)
                return true;
            if (MyUtils.xmlFiles.currentProfile.AllowSelectDestFolder != this.cbAllowSelectDestFolder.Checked)
                return true;
            if (MyUtils.xmlFiles.currentProfile.HideBarcodeMessage != this.cbHideBarcodeMessage.Checked)
                return true;
            if (MyUtils.xmlFiles.currentProfile.ShowConfirmationMessage != this.cbShowConfirmationMessage.Checked)
                return true;
            return false;
        }

        /// <summary>
        /// Copies the controls into the current profile, replacing its barcode type list with the
        /// checked entries. If nothing is checked, Code128 is checked first, so the stored list has
        /// at least one type.
        /// </summary>
        private void GetConfigValues()
        {
            if (this.clbBarcodeTypes.CheckedItems != null && this.clbBarcodeTypes.CheckedItems.Count == 0)
            {
                this.clbBarcodeTypes.SetItemChecked(code128Item, true);
            }
            MyUtils.xmlFiles.currentProfile.DestinationFolder = this.tbDestinationFolder.Text;
            MyUtils.xmlFiles.currentProfile.AllowSelectDestFolder = this.cbAllowSelectDestFolder.Checked;
            MyUtils.xmlFiles.currentProfile.HideBarcodeMessage = this.cbHideBarcodeMessage.Checked;
            MyUtils.xmlFiles.currentProfile.ShowConfirmationMessage = this.cbShowConfirmationMessage.Checked;
            MyUtils.xmlFiles.currentProfile.RecognizeTypes.Clear();
            if (this.clbBarcodeTypes.CheckedItems != null && this.clbBarcodeTypes.CheckedItems.Count == 0)
            {
                this.clbBarcodeTypes.SetItemChecked(code128Item, true);
            }
            for (int i = 0; i < this.clbBarcodeTypes.CheckedItems.Count; i++)
            {
                Barcode1DTag tag = (Barcode1DTag)this.clbBarcodeTypes.CheckedItems[i];
                MyUtils.xmlFiles.currentProfile.RecognizeTypes.Add(tag);
            }
        }

        /// <summary>
        /// Asks Yes/No only when IsDirty finds a difference; Yes copies the controls into the
        /// current profile and writes its XML.
        /// </summary>
        private void SaveDirty()
        {
            if (!this.IsDirty())
                return;

            DialogResult dr = MessageBox.Show(new ForeWnd(), eDocPluginBarcodeSplit.Properties.Resources.SaveProfile, eDocPluginBarcodeSplit.Properties.Resources.pluginTitle, MessageBoxButtons.YesNo);
            if (dr == DialogResult.Yes)
            {
                this.GetConfigValues();
                MyUtils.xmlFiles.currentProfile.SaveXML();
            }
        }

        

        private void cbProfiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mono raises this with no selection when the selected item is removed.
            if (this.cbProfiles.SelectedIndex < 0) return;
            // This runs while currentProfile and the controls still hold the profile being left,
            // so the prompt compares the right pair before the switch below.
            if (!fromLoad) SaveDirty();

            if (MyUtils.xmlFiles.currentProfile != null)
            {
                XMLProfile profile = (XMLProfile)this.cbProfiles.SelectedItem;
                // Names are compared case-insensitively; a different name makes the selected item
                // the current profile before its values are loaded.
                if (MyUtils.xmlFiles.currentProfile.Name.ToLower() != profile.Name.ToLower())
                    MyUtils.xmlFiles.currentProfile = profile;
                this.LoadXMLValues(profile);
            }
            if (this.isConfig)
            {
                bool bAllowEdit = true;
                // The default profile, matched case-insensitively, cannot be renamed or deleted.
                if (MyUtils.xmlFiles.currentProfile != null && MyUtils.xmlFiles.currentProfile.Name.ToLower() == MyUtils.defaultProfileName.ToLower())
                    bAllowEdit = false;
                btRename.Enabled = bAllowEdit;
                btDelete.Enabled = bAllowEdit;
            }
            else
            {
                // Picker mode disables the settings again after each selection.
                tbDestinationFolder.Enabled = false;
                cbHideBarcodeMessage.Enabled = false;
                cbAllowSelectDestFolder.Enabled = false;
                cbShowConfirmationMessage.Enabled = false;
            }
        }

        private void btNew_Click(object sender, EventArgs e)
        {
            SaveDirty();

            SaveProfile save = new SaveProfile();
            save.action = profileAction.newProfile;
            save.Text = eDocPluginBarcodeSplit.Properties.Resources.TitleProfileNew;
            // The dialog starts with the current profile's name as the suggestion.
            save.ProfileName = MyUtils.xmlFiles.currentProfile.Name;
            if (save.ShowDialog() == DialogResult.OK)
            {
                // The new profile has only a name; it is written, made current and persisted via
                // SaveReg before it is added to the combo.
                XMLProfile profile = new XMLProfile();
                profile.Name = save.ProfileName;
                profile.SaveXML();
                MyUtils.xmlFiles.currentProfile = profile;
                MyUtils.xmlFiles.SaveReg();
                // Without fromLoad the selection below would compare the old profile's values
                // still on screen with the new profile and raise a needless save prompt.
                fromLoad = true;
                this.cbProfiles.SelectedIndex = this.cbProfiles.Items.Add(profile);
                fromLoad = false;
            }
            save.Dispose();
        }

        private void btCopy_Click(object sender, EventArgs e)
        {
            if (this.cbProfiles.SelectedIndex < 0) return;
            SaveDirty();
            SaveProfile save = new SaveProfile();
            save.action = profileAction.copyProfile;
            save.Text = eDocPluginBarcodeSplit.Properties.Resources.TitleProfileCopy;
            // Read before the dialog, while the current profile is still the source.
            string xmlSource = MyUtils.xmlFiles.currentProfile.GetXmlPath(true);

            // Trim strips the invalid characters only from the two ends of the suggested name.
            save.ProfileName = MyUtils.xmlFiles.currentProfile.Name.Trim(MyUtils.invalidProfileChars);
            if (save.ShowDialog() == DialogResult.OK)
            {
                XMLProfile profile = new XMLProfile();
                profile.Name = save.ProfileName;
                // The scalar settings and type list are copied in memory as well, so the new
                // profile matches the source before its own XML is written.
                profile.DestinationFolder = MyUtils.xmlFiles.currentProfile.DestinationFolder;
                profile.AllowSelectDestFolder = MyUtils.xmlFiles.currentProfile.AllowSelectDestFolder;
                profile.HideBarcodeMessage = MyUtils.xmlFiles.currentProfile.HideBarcodeMessage;
                profile.ShowConfirmationMessage = MyUtils.xmlFiles.currentProfile.ShowConfirmationMessage;
                profile.RecognizeTypes.AddRange(MyUtils.xmlFiles.currentProfile.RecognizeTypes);
                // Copying the file carries over anything else it holds. File.Copy throws if the
                // target file already exists.
                System.IO.File.Copy(xmlSource, profile.GetXmlPath(false));
                // Selecting the new item below fires SelectedIndexChanged with fromLoad false;
                // since the copied values match, no prompt follows unless the screen holds unsaved
                // edits.
                MyUtils.xmlFiles.currentProfile = profile;
                MyUtils.xmlFiles.SaveReg();
                this.cbProfiles.SelectedIndex = this.cbProfiles.Items.Add(profile);
            }
            save.Dispose();
        }

        private void btRename_Click(object sender, EventArgs e)
        {
            SaveDirty();
            SaveProfile save = new SaveProfile();
            save.action = profileAction.renameProfile;
            save.Text = eDocPluginBarcodeSplit.Properties.Resources.TitleProfileRename;
            save.ProfileName = MyUtils.xmlFiles.currentProfile.Name;
            // Read before the name changes, so the move below starts from the path taken under the
            // old name.
            string xmlSource = MyUtils.xmlFiles.currentProfile.GetXmlPath(true);
            if (save.ShowDialog() == DialogResult.OK)
            {
                MyUtils.xmlFiles.currentProfile.Name = save.ProfileName;
                System.IO.File.Move(xmlSource, MyUtils.xmlFiles.currentProfile.GetXmlPath(false));
                MyUtils.xmlFiles.SaveReg();
                // The item is removed and added again so the combo shows the new name; removal may
                // raise SelectedIndexChanged with no selection, which the handler ignores.
                this.cbProfiles.Items.RemoveAt(this.cbProfiles.SelectedIndex);
                int newItem = this.cbProfiles.Items.Add(MyUtils.xmlFiles.currentProfile);
                this.cbProfiles.SelectedIndex = newItem;
            }
            save.Dispose();
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            if (this.cbProfiles.SelectedIndex < 0) return;
            // The default profile is never deleted, matching the disabled Delete button.
            if (MyUtils.xmlFiles.currentProfile.Name.ToLower() == MyUtils.defaultProfileName.ToLower())
                return;
            string xmlSource = MyUtils.xmlFiles.currentProfile.GetXmlPath(true);
            // The question defaults to No, the second button.
            if (MessageBox.Show(new ForeWnd(), eDocPluginBarcodeSplit.Properties.Resources.DeleProfile + "\"" + MyUtils.xmlFiles.currentProfile.Name + "\"", eDocPluginBarcodeSplit.Properties.Resources.pluginTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                if (System.IO.File.Exists(xmlSource))
                {
                    try
                    {
                        System.IO.File.Delete(xmlSource);
                    }
                    catch (Exception ex)
                    {
                        // A failed delete is only reported; the profile is still removed from the
                        // combo below.
                        MessageBox.Show(new ForeWnd(), ex.Message);
                    }
                }
                this.cbProfiles.Items.RemoveAt(this.cbProfiles.SelectedIndex);
                if (this.cbProfiles.Items.Count > 0)
                {
                    // Selecting index 0 makes that profile current through SelectedIndexChanged
                    // before SaveReg persists it.
                    this.cbProfiles.SelectedIndex = 0;
                    MyUtils.xmlFiles.SaveReg();
                }
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The controls go into the profile before SaveXML, then the profile-selection flag is
            // stored and SaveReg runs.
            this.GetConfigValues();
            MyUtils.xmlFiles.currentProfile.SaveXML();
            MyUtils.xmlFiles.bAllowSelectProfile = this.cbSelectProfile.Checked;
            MyUtils.xmlFiles.SaveReg();
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Nothing is saved here; the designer gives this button DialogResult.Cancel, and
            // FormClosing still stores the window position.
            this.Close();
        }


        private void LLPrinter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (LLPrinter.Text.ToLower().IndexOf("http://") >= 0)
                {
                    System.Diagnostics.Process.Start(LLPrinter.Text);
                }
                else
                {
                    System.Diagnostics.Process.Start("http://" + LLPrinter.Text);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(new ForeWnd(), ex.Message, eDocPluginBarcodeSplit.Properties.Resources.pluginTitle);
            }
        }

        private void LLMay_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Same pattern as LLPrinter_LinkClicked, with the "mailto: " prefix added when the
                // text lacks it.
                if (LLMay.Text.ToLower().IndexOf("mailto: ") >= 0)
                {
                    System.Diagnostics.Process.Start(LLMay.Text);
                }
                else
                {
                    System.Diagnostics.Process.Start("mailto: " + LLMay.Text);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(new ForeWnd(), ex.Message, eDocPluginBarcodeSplit.Properties.Resources.pluginTitle);
            }

        }

        private void btDestinationFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.ShowNewFolderButton = true;
            string selectedPath = "";
            // The dialog opens at the current folder only if the text is non-blank and the
            // directory exists; otherwise it starts with an empty path.
            if (this.tbDestinationFolder.Text.Trim().Length > 0 && System.IO.Directory.Exists(this.tbDestinationFolder.Text))
                selectedPath = this.tbDestinationFolder.Text;

            dlg.SelectedPath = selectedPath;
            if (dlg.ShowDialog(new ForeWnd()) == DialogResult.OK)
            {
                // Cancelling leaves the text box unchanged.
                this.tbDestinationFolder.Text = dlg.SelectedPath;
            }
        }

        private void clbBarcodeTypes_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // CheckedItems still counts the item being unchecked.
            if (this.clbBarcodeTypes.CheckedItems != null && (this.clbBarcodeTypes.CheckedItems.Count == 0 || (this.clbBarcodeTypes.CheckedItems.Count == 1 && e.NewValue == CheckState.Unchecked)))
            {
                //que se desactive el ultimo check es tb. Lo comprobamos después    
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                // ItemCheck fires before the new state applies, so the check is deferred: example,
                // with one type checked and the user unchecking it, Count is 1 and NewValue is
                // Unchecked; 100 ms later topTimer_Tick sees Count 0, re-checks Code128 and
                // disposes this timer.
                timer.Interval = 100;
                timer.Tick += new EventHandler(topTimer_Tick);
                timer.Start();
            }
        }

        private void clbBarcodeTypes_Click(object sender, EventArgs e)
        {
        }

        private void clbBarcodeTypes_Leave(object sender, EventArgs e)
        {
        }

        private void BActivate_Click(object sender, EventArgs e)
        {
            string dirMay = MyUtils.GetGalviVel();
            // The activation tool is expected as LicMan.exe directly inside the folder from
            // GetGalviVel.
            string exe = dirMay + "\\LicMan.exe";
            if (!System.IO.File.Exists(exe))
            {
                MessageBox.Show(new ForeWnd(), eDocPluginBarcodeSplit.Properties.Resources.LicManMissing, eDocPluginBarcodeSplit.Properties.Resources.pluginTitle);
                return;
            }
            // Starts the tool and returns without waiting for it.
            System.Diagnostics.Process.Start(exe);
        }

        private void FConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Pairs with LoadPosition in FConfig_Load; runs for OK, Cancel and any other close.
            WindowsPositionP.SavePosition(MyUtils.regCoords, "Settings", this);
        }



    }
    /// <summary>
    /// Window owner that is always whatever window is in the foreground when Handle is read;
    /// where user32 has no GetForegroundWindow (Mono), the active form, else a hidden form.
    /// </summary>
    class ForeWnd : IWin32Window
    {
        /// <summary>
        /// Resolved only when first called; a missing export raises EntryPointNotFoundException,
        /// which Handle catches.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static private extern IntPtr GetForegroundWindow();

        /// <summary>
        /// Shared by all ForeWnd instances; created on the first fallback with no active form and
        /// kept afterwards.
        /// </summary>
        static private Form hiddenForm;

        public IntPtr Handle
        {
            get
            {
                try
                {
                    return GetForegroundWindow();
                }
                catch (EntryPointNotFoundException)
                {
                    // Falls back to the active form; when there is none, the hidden form is
                    // created once and its handle returned.
                    return (Form.ActiveForm ?? (hiddenForm = hiddenForm ?? new Form())).Handle;
                }
            }
        }

    }

}
