/*
 * Tests for Program.SplitPDFFile, called by reflection on PDFs written by Helpers.WritePdf, where
 * each page is given as an array of entries such as "CODE_128:INV-1" that the expectations treat
 * as barcodes of that type and value. Parts reads back the page count of each output file with
 * PdfSharp. A part starts at each recognized barcode and is named after its value, while pages
 * before the first one go to a no-code part named after the source file.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GdPicture11;
using PdfSharp.Pdf.IO;
using Xunit;

namespace eDocPluginBarcodeSplit.Tests
{
    /// <summary>
    /// Program.SplitPDFFile as Program.Main calls it behind the licence check, under a profile
    /// that recognizes Code 128 only.
    /// </summary>
    [Collection("Program state")]
    public class SplitTests
    {
        /// <summary>
        /// A new output folder per test instance, so Parts sees only this test's files.
        /// </summary>
        private readonly string output = Helpers.TempFolder();

        public SplitTests()
        {
            XMLProfile profile = new XMLProfile();
            profile.DestinationFolder = output;
            profile.HideBarcodeMessage = true;
            // Code128 alone, so the CODE_39 pages below start no part and stay inside the part
            // before them.
            profile.RecognizeTypes.Add(new Barcode1DTag(Barcode1DReaderType.Barcode1DReaderCode128));
            MyUtils.xmlFiles.currentProfile = profile;
        }

        private string Split(params string[][] pages)
        {
            // Each call writes into its own temp folder under the same name, so part names built
            // from "batch" match across tests.
            string pdf = Path.Combine(Helpers.TempFolder(), "batch.pdf");
            Helpers.WritePdf(pdf, pages);
            Helpers.Call(typeof(Program), "SplitPDFFile", pdf);
            return pdf;
        }

        /// <summary>Each output file with its page count, by name.</summary>
        private Dictionary<string, int> Parts()
        {
            // Keys are file names; Import mode opens each part only to count its pages.
            return Directory.GetFiles(output).ToDictionary(Path.GetFileName, f => PdfReader.Open(f, PdfDocumentOpenMode.Import).PageCount);
        }

        [Fact]
        public void SplitsAtEachRecognizedBarcodeAndNamesThePartsAfterThem()
        {
            // Six pages: page 1 has no code, INV-1 takes pages 2 to 4 because the CODE_39 page is
            // no split, and INV-2 takes pages 5 and 6, giving parts of 1, 3 and 2 pages.
            string pdf = Split(new string[0], new[] { "CODE_128:INV-1" }, new string[0], new[] { "CODE_39:OTHER" }, new[] { "CODE_128:INV-2" }, new string[0]);
            byte[] source = File.ReadAllBytes(pdf);
            // Splitting the same file again finds those names taken, so each new part gets a "_2"
            // suffix.
            Helpers.Call(typeof(Program), "SplitPDFFile", pdf);

            Dictionary<string, int> expected = new Dictionary<string, int> {
                { "batch(no-code).pdf", 1 }, { "INV-1.pdf", 3 }, { "INV-2.pdf", 2 },
                { "batch(no-code)_2.pdf", 1 }, { "INV-1_2.pdf", 3 }, { "INV-2_2.pdf", 2 } };
            Assert.Equal(expected.OrderBy(p => p.Key), Parts().OrderBy(p => p.Key));
            // The source file must be left byte for byte as it was.
            Assert.Equal(source, File.ReadAllBytes(pdf));
        }

        [Fact]
        public void TakesTheFirstBarcodeOfAPageAndNoNoCodePartWhenPageOneHasOne()
        {
            // Page 1 holds two Code128 codes and only FIRST counts; since page 1 starts a part, no
            // no-code part is made.
            Split(new[] { "CODE_128:FIRST", "CODE_128:SECOND" }, new string[0], new[] { "CODE_39:OTHER" });
            Assert.Equal(new Dictionary<string, int> { { "FIRST.pdf", 3 } }, Parts());
        }

        [Fact]
        public void APartThatCannotBeSavedIsReportedAndTheOthersAreWritten()
        {
            // A folder named INV-2.pdf keeps that part from being written.
            Directory.CreateDirectory(Path.Combine(output, "INV-2.pdf"));
            int messages = 0;
            Timer dismiss = new Timer();
            // Closes every modal form on each tick and counts them; ToList copies the list first,
            // as closing changes Application.OpenForms.
            dismiss.Tick += (s, e) =>
            {
                foreach (Form message in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    messages++;
                    message.Close();
                }
            };
            dismiss.Start();
            string pdf = Path.Combine(Helpers.TempFolder(), "batch.pdf");
            Helpers.WritePdf(pdf, new[] { "CODE_128:INV-1" }, new[] { "CODE_128:INV-2" });
            // SplitPDFFile is expected to return 1, to show one message, and to write INV-1 all
            // the same.
            Assert.Equal(1, Helpers.Call(typeof(Program), "SplitPDFFile", pdf));
            dismiss.Stop();
            Assert.Equal(1, messages);
            Assert.True(File.Exists(Path.Combine(output, "INV-1.pdf")));
        }

        [Fact]
        public void CopiesAFileWithoutBarcodesWholeAndPassesOverAFileThatIsNoPdf()
        {
            // Two pages without any barcode come out as one two-page no-code part, and the text
            // file named broken.pdf adds no output.
            Split(new string[0], new string[0]);
            string broken = Path.Combine(Helpers.TempFolder(), "broken.pdf");
            File.WriteAllText(broken, "not a PDF");
            Helpers.Call(typeof(Program), "SplitPDFFile", broken);
            Assert.Equal(new Dictionary<string, int> { { "batch(no-code).pdf", 2 } }, Parts());
        }
    }
}
