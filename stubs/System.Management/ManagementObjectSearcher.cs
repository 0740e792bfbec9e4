// Stand-in for Windows' WMI printer query (System.Management), which Mono does not implement.
// It answers "SELECT * from Win32_Printer WHERE Name LIKE '<pattern>'" from the printer stand-in's
// printers.txt (see stubs/eDocPort32), each printer with the properties Name and DriverName.
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private readonly string query;

        public ManagementObjectSearcher(string queryString)
        {
            query = queryString;
        }

        public ManagementObjectCollection Get()
        {
            Match m = Regex.Match(query, @"^SELECT \* from Win32_Printer WHERE Name LIKE '(.*)'$", RegexOptions.IgnoreCase);
            if (!m.Success)
                throw new NotSupportedException(query);
            // LIKE: % any run of characters, _ any one character, \x the character x itself.
            StringBuilder pattern = new StringBuilder("^");
            string like = m.Groups[1].Value;
            for (int i = 0; i < like.Length; i++)
            {
                if (like[i] == '\\' && i + 1 < like.Length)
                    pattern.Append(Regex.Escape(like[++i].ToString()));
                else if (like[i] == '%')
                    pattern.Append(".*");
                else if (like[i] == '_')
                    pattern.Append('.');
                else
                    pattern.Append(Regex.Escape(like[i].ToString()));
            }
            Regex name = new Regex(pattern.Append('$').ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline);

            ManagementObjectCollection printers = new ManagementObjectCollection();
            foreach (string[] printer in eDocPort32.Port.Printers())
            {
                if (!name.IsMatch(printer[0]))
                    continue;
                ManagementObject mo = new ManagementObject();
                mo.Properties.Add(new PropertyData("Name", printer[0]));
                mo.Properties.Add(new PropertyData("DriverName", printer.Length > 1 ? printer[1] : ""));
                printers.Add(mo);
            }
            return printers;
        }
    }

    public class ManagementObjectCollection : List<ManagementObject> { }

    public class ManagementObject
    {
        public List<PropertyData> Properties = new List<PropertyData>();
    }

    public class PropertyData
    {
        public string Name;
        public object Value;

        public PropertyData(string name, object value)
        {
            Name = name;
            Value = value;
        }
    }
}
