/*
 * Tests for the profile settings form FConfig and for how profiles persist between starts. Each
 * test gets a fresh profiles folder and a new printer name, so both the XML files and the
 * per-printer registry key start new, and Dispose removes that key afterwards. Persistence is
 * checked through NextStart, which loads a new XMLFiles from the folder instead of reading the
 * shared MyUtils.xmlFiles. Forms are shown non-modally and driven through their private fields by
 * Helpers, while dialogs that block are answered by WinForms timers that tick inside the dialog's
 * own message loop.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GdPicture11;
using Xunit;

namespace eDocPluginBarcodeSplit.Tests
{
    /// <summary>
    /// xUnit runs the test classes of one collection one after another; this class and SplitTests
    /// both set static MyUtils fields, so they must not run in parallel.
    /// </summary>
    [Collection("Program state")]
    public class ProfileTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own folder.
        /// </summary>
        private readonly string folder = Helpers.TempFolder();

        public ProfileTests()
        {
            // A printer of its own, so that its registry key is new.
            MyUtils.argPrinterAlt = "test " + Guid.NewGuid().ToString("N");
            // Loading here fills MyUtils.xmlFiles; the tests below expect it to leave a current
            // profile named MyUtils.defaultProfileName with an empty destination folder.
            MyUtils.profilesFolder = folder;
            MyUtils.xmlFiles.GetXMLFilesFromFolder(folder);
        }

        public void Dispose()
        {
            // With false as the second argument, DeleteSubKeyTree does not throw when the key was
            // never created, as in tests that never write to the registry.
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(MyUtils.regPath + "\\" + MyUtils.argPrinterAlt, false);
        }

        /// <summary>
        /// Reads the profiles folder into a new XMLFiles, as the next program start would, so
        /// assertions see only what was persisted and not the in-memory state.
        /// </summary>
        private static XMLFiles NextStart()
        {
            XMLFiles files = new XMLFiles();
            files.GetXMLFilesFromFolder(MyUtils.profilesFolder);
            return files;
        }

        /// <summary>
        /// Shows the form without blocking and pumps messages until the given time has passed; with
        /// 0 the loop body never runs.
        /// </summary>
        private static FConfig Open(bool isConfig, int milliseconds)
        {
            FConfig f = new FConfig();
            f.isConfig = isConfig;
            f.Show();
            for (DateTime end = DateTime.Now.AddMilliseconds(milliseconds); DateTime.Now < end; )
                Application.DoEvents();
            return f;
        }

        /// <summary>Saves a second profile and loads the profiles again; returns it.</summary>
        private XMLProfile Invoices()
        {
            // Given a Code39 type and its own folder so tests can tell its settings apart from the
            // default profile's.
            XMLProfile invoices = new XMLProfile();
            invoices.Name = "Invoices";
            invoices.DestinationFolder = "/tmp/invoices";
            invoices.RecognizeTypes.Add(new Barcode1DTag(Barcode1DReaderType.Barcode1DReaderCode39));
            invoices.SaveXML();
            // Reloading puts Invoices into MyUtils.xmlFiles.profiles; Single returns that loaded
            // object rather than the one built here, and throws if the name is missing or appears
            // twice.
            MyUtils.xmlFiles.GetXMLFilesFromFolder(folder);
            return MyUtils.xmlFiles.profiles.Single(p => p.Name == "Invoices");
        }

        private static string[] Types(XMLProfile profile)
        {
            // Type names in their stored order, so assertions check the order as well as the
            // content.
            return profile.RecognizeTypes.Select(t => t.ToString()).ToArray();
        }

        [Fact]
        public void OkSavesTheSettingsThatTheNextStartReadsBack()
        {
            FConfig f = Open(true, 600);
            Helpers.Field<TextBox>(f, "tbDestinationFolder").Text = "/tmp/parts";
            Helpers.Field<CheckBox>(f, "cbAllowSelectDestFolder").Checked = true;
            Helpers.Field<CheckBox>(f, "cbHideBarcodeMessage").Checked = true;
            Helpers.Field<CheckBox>(f, "cbShowConfirmationMessage").Checked = false;
            Helpers.Field<CheckBox>(f, "cbSelectProfile").Checked = true;
            CheckedListBox types = Helpers.Field<CheckedListBox>(f, "clbBarcodeTypes");
            // Only EAN13 is checked here, yet the assertion below expects Code128 ahead of it in
            // the saved list.
            types.SetItemChecked(types.FindStringExact("EAN13"), true);
            Helpers.Field<Button>(f, "buttonOK").PerformClick();

            XMLFiles next = NextStart();
            Assert.True(next.bAllowSelectProfile);
            Assert.Equal(MyUtils.defaultProfileName, next.currentProfile.Name);
            Assert.Equal("/tmp/parts", next.currentProfile.DestinationFolder);
            Assert.True(next.currentProfile.AllowSelectDestFolder);
            Assert.True(next.currentProfile.HideBarcodeMessage);
            Assert.False(next.currentProfile.ShowConfirmationMessage);
            Assert.Equal(new[] { "Code128", "EAN13" }, Types(next.currentProfile));
            // As the printer name is new, a Coords key under it can only come from the OK click.
            Assert.NotNull(Microsoft.Win32.Registry.CurrentUser.OpenSubKey(MyUtils.regPath + "\\" + MyUtils.argPrinterAlt + "\\Coords"));
        }

        [Fact]
        public void ACode128FallbackTimerStopsOnceItFired()
        {
            FConfig f = Open(true, 0);
            // The handler is reached by reflection with this running timer as its sender, and must
            // leave it stopped.
            Timer timer = new Timer();
            timer.Start();
            Helpers.Invoke(f, "topTimer_Tick", timer, EventArgs.Empty);
            Assert.False(timer.Enabled);
            f.Close();
        }

        [Fact]
        public void OkWithNoTypeCheckedSavesCode128AndCancelSavesNothing()
        {
            // OK with nothing checked in clbBarcodeTypes still saves Code128 as the single type.
            FConfig f = Open(true, 0);
            Helpers.Field<Button>(f, "buttonOK").PerformClick();
            Assert.Equal(new[] { "Code128" }, Types(NextStart().currentProfile));

            // A second form; Cancel must leave the saved folder at the empty value the default
            // profile started with.
            f = Open(true, 0);
            Helpers.Field<TextBox>(f, "tbDestinationFolder").Text = "/tmp/other";
            Helpers.Field<Button>(f, "buttonCancel").PerformClick();
            Assert.Equal("", NextStart().currentProfile.DestinationFolder);
        }

        [Fact]
        public void TheDefaultProfileIsMadeOnceAndKept()
        {
            // Saving the profile made at construction must overwrite its file: the folder holds
            // one file afterwards, and the next start reads the new folder value.
            MyUtils.xmlFiles.currentProfile.DestinationFolder = "/tmp/kept";
            MyUtils.xmlFiles.currentProfile.SaveXML();
            XMLFiles next = NextStart();
            Assert.Single(Directory.GetFiles(folder));
            Assert.Equal("/tmp/kept", next.profiles.Single().DestinationFolder);
        }

        [Fact]
        public void TheCurrentProfileComesBackAndTheDefaultStandsInForAMissingOne()
        {
            // SaveReg stores which profile is current, so the next start picks Invoices instead of
            // the default.
            MyUtils.xmlFiles.currentProfile = Invoices();
            MyUtils.xmlFiles.SaveReg();
            Assert.Equal("Invoices", NextStart().currentProfile.Name);

            // With the file of the stored current profile gone, the next start falls back to the
            // default profile.
            File.Delete(MyUtils.xmlFiles.currentProfile.GetXmlPath(true));
            Assert.Equal(MyUtils.defaultProfileName, NextStart().currentProfile.Name);
        }

        /// <summary>Answers the next SaveProfile dialog with the name given.</summary>
        private static void Answer(string name)
        {
            // Polls every 100 ms; ticks before the dialog is open return and leave the timer
            // running. It must be armed before the click, since the click does not return while
            // the dialog is open and the timer ticks inside the dialog's message loop.
            Timer answer = new Timer();
            answer.Interval = 100;
            answer.Tick += (s, e) =>
            {
                SaveProfile dialog = Application.OpenForms.OfType<SaveProfile>().FirstOrDefault();
                if (dialog == null) return;
                // Stopped as soon as the dialog is found, so one Answer fills one dialog only.
                answer.Stop();
                Helpers.Field<TextBox>(dialog, "textBoxName").Text = name;
                Helpers.Field<Button>(dialog, "buttonOK").PerformClick();
            };
            answer.Start();
        }

        [Fact]
        public void CopyAndRenameCarryTheSettingsAndMoveTheFile()
        {
            // Invoices becomes the current profile, so Copy starts from its settings.
            MyUtils.xmlFiles.currentProfile = Invoices();
            FConfig f = Open(true, 0);

            // Each Answer is armed right before the button whose dialog it answers: Copy makes
            // Bills from Invoices, then Rename turns Bills into Receipts.
            Answer("Bills");
            Helpers.Field<Button>(f, "btCopy").PerformClick();
            Answer("Receipts");
            Helpers.Field<Button>(f, "btRename").PerformClick();
            Helpers.Field<Button>(f, "buttonOK").PerformClick();

            // No Bills.xml remains, so the rename moved the copy's file rather than writing a
            // second one.
            Assert.False(File.Exists(Path.Combine(folder, "Bills.xml")));
            XMLFiles next = NextStart();
            // Invoices itself is kept, and Receipts carries the folder and Code39 type copied from
            // it.
            Assert.Equal(new[] { MyUtils.defaultProfileName, "Invoices", "Receipts" }, next.profiles.Select(p => p.Name));
            Assert.Equal("Receipts", next.currentProfile.Name);
            Assert.Equal("/tmp/invoices", next.currentProfile.DestinationFolder);
            Assert.Equal(new[] { "Code39" }, Types(next.currentProfile));
        }

        [Fact]
        public void ThePickerOnlyLetsAProfileBeChosen()
        {
            Invoices();
            // With isConfig false the form acts as a picker: the destination box is disabled and
            // only one tab page is shown.
            FConfig f = Open(false, 0);
            Assert.False(Helpers.Field<TextBox>(f, "tbDestinationFolder").Enabled);
            Assert.Single(Helpers.Field<TabControl>(f, "tab").TabPages);

            // Index 1 is Invoices, as the list holds the default profile first and Invoices next.
            Helpers.Field<ComboBox>(f, "cbProfiles").SelectedIndex = 1;
            Helpers.Field<Button>(f, "buttonOK").PerformClick();
            // Choosing sets the in-memory current profile and also persists it for the next start.
            Assert.Equal(DialogResult.OK, f.DialogResult);
            Assert.Equal("Invoices", MyUtils.xmlFiles.currentProfile.Name);
            Assert.Equal("Invoices", NextStart().currentProfile.Name);
        }

        [Fact]
        public void MyMessageBoxOpensAndOkClosesIt()
        {
            // ShowDialog blocks this thread, so the 300 ms timer acts from inside the dialog's
            // message loop; the clicked flag splits its work over two ticks.
            MyMessageBox box = new MyMessageBox();
            Timer click = new Timer();
            click.Interval = 300;
            bool clicked = false;
            click.Tick += (s, e) =>
            {
                // The next tick closes a box that OK left open.
                if (clicked)
                {
                    click.Stop();
                    if (box.Visible)
                        box.Close();
                    return;
                }
                clicked = true;
                Helpers.Field<Button>(box, "btOK").PerformClick();
            };
            click.Start();
            Assert.Equal(DialogResult.OK, box.ShowDialog());
        }
    }
}
