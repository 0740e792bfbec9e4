using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace eDocPluginBarcodeSplit
{
    /// <summary>
    /// Keeps a form's position in the registry, as "left;top" under the given key and name.
    /// </summary>
    static class WindowsPositionP
    {
        /// <summary>
        /// A form whose position was never saved keeps the position it would have had.
        /// </summary>
        public static void LoadPosition(string key, string name, Form form)
        {
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(key))
            {
                string[] xy = ((rk == null ? null : rk.GetValue(name)) as string ?? "").Split(MyUtils.splitChars);
                int x, y;
                if (xy.Length == 2 && int.TryParse(xy[0], out x) && int.TryParse(xy[1], out y))
                {
                    form.StartPosition = FormStartPosition.Manual;
                    form.Location = new Point(x, y);
                }
            }
        }

        public static void SavePosition(string key, string name, Form form)
        {
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(key))
            {
                rk.SetValue(name, form.Left + ";" + form.Top);
            }
        }
    }
}
