// Replacement for the GdPicture11 imaging library, which no registry here serves: only the members that
// the program calls. PDF files are opened, cut and saved with PDFsharp; a page is rendered with pdftoppm
// (Debian's poppler-utils) and loaded as a System.Drawing.Bitmap.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace GdPicture11
{
    public class GdPicturePDF : IDisposable
    {
        private PdfDocument document;
        private byte[] source;
        /// <summary>For each page of the document as it stands, its number in the file it was loaded from.</summary>
        private List<int> sourcePages = new List<int>();
        private string renderFile;
        private int selectedPage = 1;
        private GdPictureStatus stat = GdPictureStatus.OK;

        public GdPictureStatus LoadFromFile(string path, bool loadInMemory)
        {
            CloseDocument();
            if (!File.Exists(path))
                return stat = GdPictureStatus.FileNotFound;
            try
            {
                source = File.ReadAllBytes(path);
                document = PdfReader.Open(new MemoryStream(source), PdfDocumentOpenMode.Modify);
            }
            catch (Exception)
            {
                source = null;
                return stat = GdPictureStatus.InvalidPdf;
            }
            for (int i = 1; i <= document.PageCount; i++)
                sourcePages.Add(i);
            selectedPage = 1;
            return stat = GdPictureStatus.OK;
        }

        public int GetPageCount()
        {
            return document == null ? 0 : document.PageCount;
        }

        /// <summary>The page number starts at 1.</summary>
        public GdPictureStatus SelectPage(int page)
        {
            selectedPage = page;
            return stat = (page >= 1 && page <= GetPageCount()) ? GdPictureStatus.OK : GdPictureStatus.GenericError;
        }

        /// <summary>Renders the selected page; returns the image id, or 0 when it fails.</summary>
        public int RenderPageToGdPictureImage(int dpi, bool renderFormFields)
        {
            stat = GdPictureStatus.GenericError;
            if (selectedPage < 1 || selectedPage > GetPageCount())
                return 0;
            string png = Path.GetTempFileName();
            try
            {
                if (renderFile == null)
                {
                    renderFile = Path.GetTempFileName();
                    File.WriteAllBytes(renderFile, source);
                }
                string page = sourcePages[selectedPage - 1].ToString();
                ProcessStartInfo psi = new ProcessStartInfo("pdftoppm",
                    string.Format("-r {0} -f {1} -l {1} -png -singlefile \"{2}\" \"{3}\"", dpi, page, renderFile, png));
                psi.UseShellExecute = false;
                using (Process p = Process.Start(psi))
                {
                    p.WaitForExit();
                    if (p.ExitCode != 0)
                        return 0;
                }
                Bitmap image;
                using (Bitmap file = new Bitmap(png + ".png"))
                    image = new Bitmap(file);
                stat = GdPictureStatus.OK;
                return Images.Add(image);
            }
            catch (Exception)
            {
                return 0;
            }
            finally
            {
                File.Delete(png);
                File.Delete(png + ".png");
            }
        }

        public GdPictureStatus GetStat()
        {
            return stat;
        }

        /// <summary>The page number starts at 1.</summary>
        public GdPictureStatus DeletePage(int page)
        {
            document.Pages.RemoveAt(page - 1);
            sourcePages.RemoveAt(page - 1);
            return stat = GdPictureStatus.OK;
        }

        public GdPictureStatus SaveToFile(string path, bool packDocument)
        {
            document.Save(path);
            return stat = GdPictureStatus.OK;
        }

        public GdPictureStatus CloseDocument()
        {
            document = null;
            source = null;
            sourcePages.Clear();
            if (renderFile != null)
                File.Delete(renderFile);
            renderFile = null;
            return stat = GdPictureStatus.OK;
        }

        public void Dispose()
        {
            CloseDocument();
        }
    }

    /// <summary>The images that renders give out, by id, until they are released.</summary>
    internal static class Images
    {
        private static readonly Dictionary<int, Bitmap> images = new Dictionary<int, Bitmap>();
        private static int lastId = 0;

        public static int Add(Bitmap image)
        {
            images[++lastId] = image;
            return lastId;
        }

        public static Bitmap Get(int id)
        {
            Bitmap image;
            images.TryGetValue(id, out image);
            return image;
        }

        public static void Release(int id)
        {
            Bitmap image = Get(id);
            if (image != null)
                image.Dispose();
            images.Remove(id);
        }
    }

    public enum GdPictureStatus
    {
        OK = 0,
        GenericError = 1,
        FileNotFound = 2,
        /// <summary>The file is no readable PDF.</summary>
        InvalidPdf = 502
    }

    /// <summary>The replacement has no licensing of its own: it takes no key, and nothing depends on one.</summary>
    public class LicenseManager
    {
        public bool RegisterKEY(string key)
        {
            return false;
        }
    }
}
