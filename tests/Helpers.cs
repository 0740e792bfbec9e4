using System;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using ZXing;

namespace eDocPluginBarcodeSplit.Tests
{
    static class Helpers
    {
        public static string TempFolder()
        {
            // The GUID in "N" format is 32 hex digits without dashes, so each call gets its own
            // folder and no two tests share files.
            string folder = Path.Combine(Path.GetTempPath(), "bcsplit-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Writes a PDF with one small page per entry; an entry lists the page's barcodes, top to
        /// bottom, as "format:value" (format a ZXing name such as CODE_128), or is empty.
        /// </summary>
        public static void WritePdf(string path, params string[][] pages)
        {
            PdfDocument doc = new PdfDocument();
            foreach (string[] barcodes in pages)
            {
                PdfPage page = doc.AddPage();
                page.Width = XUnit.FromPoint(300);
                // Each barcode gets a 110-point band, and an empty entry still gets one band;
                // three barcodes give a 330-point page with images at y 10, 120 and 230, each 80
                // high.
                page.Height = XUnit.FromPoint(110 * Math.Max(1, barcodes.Length));
                using (XGraphics g = XGraphics.FromPdfPage(page))
                {
                    for (int i = 0; i < barcodes.Length; i++)
                    {
                        // code[0] must be a BarcodeFormat name, or Enum.Parse throws; code[1] is
                        // the text to encode.
                        string[] code = barcodes[i].Split(':');
                        BarcodeWriter writer = new BarcodeWriter();
                        writer.Format = (BarcodeFormat)Enum.Parse(typeof(BarcodeFormat), code[0]);
                        // The 400×100 pixel bitmap is drawn into a 240×80 point box at x 30,
                        // leaving 30 points on each side of the 300-point page.
                        writer.Options.Width = 400;
                        writer.Options.Height = 100;
                        MemoryStream png = new MemoryStream();
                        writer.Write(code[1]).Save(png, ImageFormat.Png);
                        // Rewinds the stream so that XImage reads the PNG from its first byte.
                        png.Position = 0;
                        g.DrawImage(XImage.FromStream(png), 30, 10 + 110 * i, 240, 80);
                    }
                }
            }
            doc.Save(path);
        }

        public static object Call(Type type, string method, params object[] args)
        {
            // Finds a static method, public or not, by name alone; overloads or a wrong name make
            // the lookup throw or return null.
            return type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static).Invoke(null, args);
        }

        public static object Invoke(object owner, string method, params object[] args)
        {
            // Only non-public instance methods are found here, unlike Call, which also takes
            // public ones.
            return owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// The install test expects the ini's Path= line to hold exactly this path.
        /// </summary>
        public static string Exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "eDocPluginBarcodeSplit.exe");

        /// <summary>
        /// Starts the program as the driver does, with the printer stand-in at root; returns
        /// whether it ended by itself within the time given.
        /// </summary>
        public static bool RunProgram(string root, int milliseconds, params string[] args)
        {
            // Every argument is wrapped in double quotes, so a name with spaces stays one
            // argument.
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Exe + "\" \"" + string.Join("\" \"", args) + "\"");
            psi.UseShellExecute = false;
            psi.EnvironmentVariables["EDOCPORT_ROOT"] = root;
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            psi.EnvironmentVariables["LANG"] = "en_US.UTF-8";
            using (Process p = Process.Start(psi))
            {
                // A program still running when the time is up is killed and reported as false, so
                // a dialog left open fails the test instead of hanging it.
                if (p.WaitForExit(milliseconds))
                    return true;
                p.Kill();
                return false;
            }
        }
    }
}
