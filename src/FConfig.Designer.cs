namespace eDocPluginBarcodeSplit
{
    partial class FConfig
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FConfig));
            this.btNew = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.cbSelectProfile = new System.Windows.Forms.CheckBox();
            this.btRename = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btDelete = new System.Windows.Forms.Button();
            this.btCopy = new System.Windows.Forms.Button();
            this.cbProfiles = new System.Windows.Forms.ComboBox();
            this.lbProfiles = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tab = new System.Windows.Forms.TabControl();
            this.tabSettings = new System.Windows.Forms.TabPage();
            this.cbShowConfirmationMessage = new System.Windows.Forms.CheckBox();
            this.clbBarcodeTypes = new System.Windows.Forms.CheckedListBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cbHideBarcodeMessage = new System.Windows.Forms.CheckBox();
            this.cbAllowSelectDestFolder = new System.Windows.Forms.CheckBox();
            this.btDestinationFolder = new System.Windows.Forms.Button();
            this.tbDestinationFolder = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabAbout = new System.Windows.Forms.TabPage();
            this.LAppVers = new System.Windows.Forms.Label();
            this.pictBox = new System.Windows.Forms.PictureBox();
            this.LLMay = new System.Windows.Forms.LinkLabel();
            this.LLPrinter = new System.Windows.Forms.LinkLabel();
            this.LAppTitle = new System.Windows.Forms.Label();
            this.BActivate = new System.Windows.Forms.Button();
            this.groupBox4.SuspendLayout();
            this.tab.SuspendLayout();
            this.tabSettings.SuspendLayout();
            this.tabAbout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBox)).BeginInit();
            this.SuspendLayout();
            // 
            // btNew
            // 
            this.btNew.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btNew, "btNew");
            this.btNew.Name = "btNew";
            this.btNew.UseVisualStyleBackColor = false;
            this.btNew.Click += new System.EventHandler(this.btNew_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // cbSelectProfile
            // 
            resources.ApplyResources(this.cbSelectProfile, "cbSelectProfile");
            this.cbSelectProfile.BackColor = System.Drawing.Color.Transparent;
            this.cbSelectProfile.Name = "cbSelectProfile";
            this.cbSelectProfile.UseVisualStyleBackColor = false;
            // 
            // btRename
            // 
            this.btRename.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btRename, "btRename");
            this.btRename.Name = "btRename";
            this.btRename.UseVisualStyleBackColor = false;
            this.btRename.Click += new System.EventHandler(this.btRename_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.Color.Transparent;
            this.groupBox4.Controls.Add(this.cbSelectProfile);
            this.groupBox4.Controls.Add(this.btNew);
            this.groupBox4.Controls.Add(this.btRename);
            this.groupBox4.Controls.Add(this.btDelete);
            this.groupBox4.Controls.Add(this.btCopy);
            this.groupBox4.Controls.Add(this.cbProfiles);
            this.groupBox4.Controls.Add(this.lbProfiles);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // btDelete
            // 
            this.btDelete.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btDelete, "btDelete");
            this.btDelete.Name = "btDelete";
            this.btDelete.UseVisualStyleBackColor = false;
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // btCopy
            // 
            this.btCopy.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btCopy, "btCopy");
            this.btCopy.Name = "btCopy";
            this.btCopy.UseVisualStyleBackColor = false;
            this.btCopy.Click += new System.EventHandler(this.btCopy_Click);
            // 
            // cbProfiles
            // 
            this.cbProfiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProfiles.FormattingEnabled = true;
            resources.ApplyResources(this.cbProfiles, "cbProfiles");
            this.cbProfiles.Name = "cbProfiles";
            this.cbProfiles.SelectedIndexChanged += new System.EventHandler(this.cbProfiles_SelectedIndexChanged);
            // 
            // lbProfiles
            // 
            resources.ApplyResources(this.lbProfiles, "lbProfiles");
            this.lbProfiles.Name = "lbProfiles";
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.Color.Transparent;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // tab
            // 
            this.tab.Controls.Add(this.tabSettings);
            this.tab.Controls.Add(this.tabAbout);
            resources.ApplyResources(this.tab, "tab");
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
            // 
            // tabSettings
            // 
            this.tabSettings.BackColor = System.Drawing.SystemColors.Control;
            this.tabSettings.Controls.Add(this.cbShowConfirmationMessage);
            this.tabSettings.Controls.Add(this.clbBarcodeTypes);
            this.tabSettings.Controls.Add(this.label8);
            this.tabSettings.Controls.Add(this.cbHideBarcodeMessage);
            this.tabSettings.Controls.Add(this.cbAllowSelectDestFolder);
            this.tabSettings.Controls.Add(this.btDestinationFolder);
            this.tabSettings.Controls.Add(this.tbDestinationFolder);
            this.tabSettings.Controls.Add(this.label1);
            resources.ApplyResources(this.tabSettings, "tabSettings");
            this.tabSettings.Name = "tabSettings";
            // 
            // cbShowConfirmationMessage
            // 
            resources.ApplyResources(this.cbShowConfirmationMessage, "cbShowConfirmationMessage");
            this.cbShowConfirmationMessage.Checked = true;
            this.cbShowConfirmationMessage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowConfirmationMessage.Name = "cbShowConfirmationMessage";
            this.cbShowConfirmationMessage.UseVisualStyleBackColor = true;
            // 
            // clbBarcodeTypes
            // 
            this.clbBarcodeTypes.CheckOnClick = true;
            this.clbBarcodeTypes.FormattingEnabled = true;
            resources.ApplyResources(this.clbBarcodeTypes, "clbBarcodeTypes");
            this.clbBarcodeTypes.Name = "clbBarcodeTypes";
            this.clbBarcodeTypes.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbBarcodeTypes_ItemCheck);
            this.clbBarcodeTypes.Click += new System.EventHandler(this.clbBarcodeTypes_Click);
            this.clbBarcodeTypes.Leave += new System.EventHandler(this.clbBarcodeTypes_Leave);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // cbHideBarcodeMessage
            // 
            resources.ApplyResources(this.cbHideBarcodeMessage, "cbHideBarcodeMessage");
            this.cbHideBarcodeMessage.Name = "cbHideBarcodeMessage";
            this.cbHideBarcodeMessage.UseVisualStyleBackColor = true;
            // 
            // cbAllowSelectDestFolder
            // 
            resources.ApplyResources(this.cbAllowSelectDestFolder, "cbAllowSelectDestFolder");
            this.cbAllowSelectDestFolder.Name = "cbAllowSelectDestFolder";
            this.cbAllowSelectDestFolder.UseVisualStyleBackColor = true;
            // 
            // btDestinationFolder
            // 
            resources.ApplyResources(this.btDestinationFolder, "btDestinationFolder");
            this.btDestinationFolder.Name = "btDestinationFolder";
            this.btDestinationFolder.UseVisualStyleBackColor = true;
            this.btDestinationFolder.Click += new System.EventHandler(this.btDestinationFolder_Click);
            // 
            // tbDestinationFolder
            // 
            resources.ApplyResources(this.tbDestinationFolder, "tbDestinationFolder");
            this.tbDestinationFolder.Name = "tbDestinationFolder";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tabAbout
            // 
            this.tabAbout.BackColor = System.Drawing.SystemColors.Control;
            this.tabAbout.Controls.Add(this.LAppVers);
            this.tabAbout.Controls.Add(this.pictBox);
            this.tabAbout.Controls.Add(this.LLMay);
            this.tabAbout.Controls.Add(this.LLPrinter);
            this.tabAbout.Controls.Add(this.LAppTitle);
            resources.ApplyResources(this.tabAbout, "tabAbout");
            this.tabAbout.Name = "tabAbout";
            // 
            // LAppVers
            // 
            resources.ApplyResources(this.LAppVers, "LAppVers");
            this.LAppVers.Name = "LAppVers";
            // 
            // pictBox
            // 
            this.pictBox.Image = global::eDocPluginBarcodeSplit.Properties.Resources.logo_edoc;
            resources.ApplyResources(this.pictBox, "pictBox");
            this.pictBox.Name = "pictBox";
            this.pictBox.TabStop = false;
            // 
            // LLMay
            // 
            resources.ApplyResources(this.LLMay, "LLMay");
            this.LLMay.Name = "LLMay";
            this.LLMay.TabStop = true;
            this.LLMay.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LLMay_LinkClicked);
            // 
            // LLPrinter
            // 
            resources.ApplyResources(this.LLPrinter, "LLPrinter");
            this.LLPrinter.Name = "LLPrinter";
            this.LLPrinter.TabStop = true;
            this.LLPrinter.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LLPrinter_LinkClicked);
            // 
            // LAppTitle
            // 
            resources.ApplyResources(this.LAppTitle, "LAppTitle");
            this.LAppTitle.Name = "LAppTitle";
            // 
            // BActivate
            // 
            resources.ApplyResources(this.BActivate, "BActivate");
            this.BActivate.Name = "BActivate";
            this.BActivate.UseVisualStyleBackColor = true;
            this.BActivate.Click += new System.EventHandler(this.BActivate_Click);
            // 
            // FConfig
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.BActivate);
            this.Controls.Add(this.tab);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FConfig";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FConfig_FormClosing);
            this.Load += new System.EventHandler(this.FConfig_Load);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tab.ResumeLayout(false);
            this.tabSettings.ResumeLayout(false);
            this.tabSettings.PerformLayout();
            this.tabAbout.ResumeLayout(false);
            this.tabAbout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBox)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btNew;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.CheckBox cbSelectProfile;
        private System.Windows.Forms.Button btRename;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btDelete;
        private System.Windows.Forms.Button btCopy;
        private System.Windows.Forms.ComboBox cbProfiles;
        private System.Windows.Forms.Label lbProfiles;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TabControl tab;
        private System.Windows.Forms.TabPage tabSettings;
        private System.Windows.Forms.TabPage tabAbout;
        private System.Windows.Forms.Label LAppVers;
        private System.Windows.Forms.PictureBox pictBox;
        private System.Windows.Forms.LinkLabel LLMay;
        private System.Windows.Forms.LinkLabel LLPrinter;
        private System.Windows.Forms.Label LAppTitle;
        private System.Windows.Forms.CheckBox cbHideBarcodeMessage;
        private System.Windows.Forms.CheckBox cbAllowSelectDestFolder;
        private System.Windows.Forms.Button btDestinationFolder;
        private System.Windows.Forms.TextBox tbDestinationFolder;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckedListBox clbBarcodeTypes;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button BActivate;
        private System.Windows.Forms.CheckBox cbShowConfirmationMessage;
    }
}
