/*
 * Tests run the built program with /INSTALL and /REMOVE against a folder that holds four printers.
 * Three use the eDocPrintPro driver: one has a foreign chain, one has no chains, and one already
 * holds this plugin. The fourth uses another driver. xUnit makes a new instance for each test, so
 * every test gets its own folder from the constructor. Some tests call private members of MyUtils
 * and the install form through Helpers' reflection.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace eDocPluginBarcodeSplit.Tests
{
    /// <summary>
    /// /INSTALL and /REMOVE as the driver starts them, with the printer stand-in's files in a
    /// folder of the test's own.
    /// </summary>
    [Collection("Program state")]
    public class InstallTests
    {
        /// <summary>
        /// Only printers with this driver name are expected to get ini files; Office, on another
        /// driver, must stay untouched.
        /// </summary>
        private const string Driver = "eDocPrintPro";
        private readonly string root = Helpers.TempFolder();

        public InstallTests()
        {
            // One printer per line as name<TAB>driver, the layout that Port.Printers splits.
            File.WriteAllLines(Path.Combine(root, "printers.txt"), new[] {
                "Chained\t" + Driver, "Bare\t" + Driver, "Installed\t" + Driver, "Office\tOther Driver" });
            Chains("Chained", "current=Main", "chain=Main|Main chain", "plugin=Main|Other");
            Chains("Installed", "current=Split", "pluginsEnabled=1", "chain=Split|", "plugin=Split|" + Properties.Resources.PluginName);
        }

        private void Chains(string printer, params string[] lines)
        {
            Directory.CreateDirectory(Path.Combine(root, printer));
            File.WriteAllLines(Path.Combine(root, printer, "chains.txt"), lines);
        }

        /// <summary>
        /// A missing chains.txt reads as an empty array, which Assert.Empty relies on for Office.
        /// </summary>
        private string[] Chains(string printer)
        {
            string file = Path.Combine(root, printer, "chains.txt");
            return File.Exists(file) ? File.ReadAllLines(file) : new string[0];
        }

        private string Ini(string printer)
        {
            return Path.Combine(root, printer, "Plugins", "BarcodeSplit.ini");
        }

        [Fact]
        public void InstallWritesTheIniFilesAndAddsThePluginWhereNoChainHasIt()
        {
            // The snapshot taken before install lets the test show that a printer already holding
            // the plugin is left line for line.
            string[] installed = Chains("Installed");
            Assert.True(Helpers.RunProgram(root, 60000, "/INSTALL", "/UILEVEL=2", "/FORCEADDPLUGIN=1"));

            string plugin = Properties.Resources.PluginName;
            Assert.Contains("Path=" + Helpers.Exe, File.ReadAllLines(Ini("Chained")));
            Assert.True(File.Exists(Ini("Bare")));
            Assert.False(File.Exists(Ini("Office")));
            // The plugin is appended after Other in Chained's current chain, and pluginsEnabled=0
            // appears because every field is written back, even one the file lacked.
            Assert.Equal(new[] { "current=Main", "pluginsEnabled=0", "chain=Main|Main chain", "plugin=Main|Other", "plugin=Main|" + plugin }, Chains("Chained"));
            // Bare gets a new chain, named and described after the plugin, holding only the
            // plugin; it is made current and plugins are enabled.
            Assert.Equal(new[] { "current=" + plugin, "pluginsEnabled=1", "chain=" + plugin + "|" + plugin, "plugin=" + plugin + "|" + plugin }, Chains("Bare"));
            Assert.Equal(installed, Chains("Installed"));
            Assert.Empty(Chains("Office"));
        }

        [Fact]
        public void APrinterCountsByItsDriverAndItsNameMayHoldQuotesAndBackslashes()
        {
            // A network-style name with a leading double backslash and an apostrophe checks that
            // quoting and escaping in the printer query hold.
            File.WriteAllLines(Path.Combine(root, "printers.txt"), new[] { @"\\server\Anne's PDF" + "\t" + Driver, "Office\tOther Driver" });
            // IsEDocPrintPro runs in this process, so the variable is set process-wide; xUnit runs
            // the tests of one collection one at a time.
            Environment.SetEnvironmentVariable("EDOCPORT_ROOT", root);
            Assert.True((bool)Helpers.Call(typeof(MyUtils), "IsEDocPrintPro", @"\\server\Anne's PDF"));
            // The name without the server prefix is also expected to match.
            Assert.True((bool)Helpers.Call(typeof(MyUtils), "IsEDocPrintPro", "Anne's PDF"));
            Assert.False((bool)Helpers.Call(typeof(MyUtils), "IsEDocPrintPro", "Office"));
        }

        [Fact]
        public void AClickOnAColumnHeaderOfTheChainDialogIsPassedOver()
        {
            // Row -1 is the header row, so column 2 here is a header click; the test passes when
            // no exception escapes, with a null sender.
            Helpers.Invoke(new InstallEDocPlugin_Form(), "dgvPrintersChains_CellContentClick", null, new DataGridViewCellEventArgs(2, -1));
        }

        [Fact]
        public void RemoveDeletesTheIniFilesAndLeavesTheChains()
        {
            // Installing first creates the ini files, so the removal has something to delete.
            Assert.True(Helpers.RunProgram(root, 60000, "/INSTALL", "/UILEVEL=2", "/FORCEADDPLUGIN=1"));
            string[] chained = Chains("Chained");
            Assert.True(Helpers.RunProgram(root, 60000, "/REMOVE"));
            Assert.DoesNotContain(new[] { "Chained", "Bare", "Installed" }, p => File.Exists(Ini(p)));
            // Removal must leave chains.txt exactly as install left it, plugin entries included.
            Assert.Equal(chained, Chains("Chained"));
        }
    }
}
