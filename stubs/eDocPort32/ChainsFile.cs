// Part of the stand-in for the printer driver's port API: a printer's chains.txt, a line each:
//   current=<chain>   pluginsEnabled=0|1   chain=<name>|<description>   plugin=<chain>|<plugin> (in chain order)
// A missing file is a printer with no chains. ReadSettings reads it; changes stay in memory until WriteSettings.
using System.Collections.Generic;
using System.IO;

namespace eDocPort32
{
    public abstract class ChainsFile
    {
        private readonly string path;
        protected string current = "";
        protected bool enabled = false;
        protected List<string[]> chains = new List<string[]>();
        protected List<string[]> plugins = new List<string[]>();

        internal ChainsFile(string folder)
        {
            path = Path.Combine(folder, "chains.txt");
        }

        public void ReadSettings()
        {
            current = "";
            enabled = false;
            chains.Clear();
            plugins.Clear();
            if (!File.Exists(path))
                return;
            foreach (string line in File.ReadAllLines(path))
            {
                int eq = line.IndexOf('=');
                if (eq < 0)
                    continue;
                string value = line.Substring(eq + 1);
                switch (line.Substring(0, eq))
                {
                    case "current": current = value; break;
                    case "pluginsEnabled": enabled = value == "1"; break;
                    case "chain": chains.Add(value.Split(new char[] { '|' }, 2)); break;
                    case "plugin": plugins.Add(value.Split(new char[] { '|' }, 2)); break;
                }
            }
        }

        public void WriteSettings()
        {
            List<string> lines = new List<string>();
            lines.Add("current=" + current);
            lines.Add("pluginsEnabled=" + (enabled ? "1" : "0"));
            foreach (string[] chain in chains)
                lines.Add("chain=" + string.Join("|", chain));
            foreach (string[] plugin in plugins)
                lines.Add("plugin=" + string.Join("|", plugin));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, lines.ToArray());
        }
    }

    public class ChainsManager : ChainsFile
    {
        internal ChainsManager(string folder) : base(folder) { }

        public string currentChain
        {
            get { return current; }
            set { current = value; }
        }

        public int GetChainsCount()
        {
            return chains.Count;
        }

        public string GetChainName(short index)
        {
            return chains[index][0];
        }

        private List<string> ChainPlugins(string chain)
        {
            List<string> names = new List<string>();
            foreach (string[] plugin in plugins)
            {
                if (plugin[0] == chain)
                    names.Add(plugin[1]);
            }
            return names;
        }

        public short GetChainPluginsCount(string chain)
        {
            return (short)ChainPlugins(chain).Count;
        }

        public string GetChainPluginName(string chain, short index)
        {
            return ChainPlugins(chain)[index];
        }

        public void AppendChainPlugin(string chain, string plugin)
        {
            plugins.Add(new string[] { chain, plugin });
        }

        public void CreateChain(string name, string description)
        {
            chains.Add(new string[] { name, description });
        }
    }

    public class PluginsPage : ChainsFile
    {
        internal PluginsPage(string folder) : base(folder) { }

        public bool pluginsEnabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
    }
}
