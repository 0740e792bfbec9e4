// Stand-in for the PDF printer driver's port API (eDocPort32), a host that is not on this machine.
// Its state is plain files in the folder named by EDOCPORT_ROOT (default: .edocport in the home folder):
//   printers.txt              one installed printer a line: name<TAB>driver name
//   <printer>/                that printer's install folder; <printer>/esf is its layout (esf) folder
//   <printer>/chains.txt      its plugin chains and plugin page, read and written by ChainsFile
using System;
using System.Collections.Generic;
using System.IO;

namespace eDocPort32
{
    public class Port
    {
        public static string Root
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("EDOCPORT_ROOT");
                if (string.IsNullOrEmpty(root))
                    root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".edocport");
                return root;
            }
        }

        /// <summary>Each installed printer as { name, driver name }, in the order of printers.txt.</summary>
        public static List<string[]> Printers()
        {
            List<string[]> printers = new List<string[]>();
            string file = Path.Combine(Root, "printers.txt");
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    if (line.Trim().Length > 0)
                        printers.Add(line.Split(new char[] { '\t' }, 2));
                }
            }
            return printers;
        }

        public byte GetPrintersCount()
        {
            return (byte)Printers().Count;
        }

        /// <summary>The index starts at 1.</summary>
        public string GetPrinterNameFromIndex(short index)
        {
            return Printers()[index - 1][0];
        }

        public string GetInstallFolder(string printer)
        {
            return Path.Combine(Root, printer);
        }

        public ChainsManager GetChainsManager(string printer)
        {
            return new ChainsManager(GetInstallFolder(printer));
        }

        public PluginsPage GetPluginsPage(string printer)
        {
            return new PluginsPage(GetInstallFolder(printer));
        }

        public LayoutPage GetLayoutPage(string printer)
        {
            return new LayoutPage(GetInstallFolder(printer));
        }
    }

    public class LayoutPage
    {
        private readonly string folder;
        public string esfFolder = "";

        internal LayoutPage(string folder)
        {
            this.folder = folder;
        }

        public void ReadSettings()
        {
            esfFolder = Path.Combine(folder, "esf");
        }
    }
}
