// Replacement for the GdPicture11 imaging library (see GdPicturePDF.cs): reads the 1D barcodes of a
// rendered page with ZXing.Net.
using System;
using System.Collections.Generic;
using System.Drawing;
using ZXing;

namespace GdPicture11
{
    /// <summary>The 1D symbologies that ZXing.Net reads, each valued as its ZXing format; 0 is no type.</summary>
    public enum Barcode1DReaderType
    {
        Barcode1DReaderNone = 0,
        Barcode1DReaderCodabar = BarcodeFormat.CODABAR,
        Barcode1DReaderCode39 = BarcodeFormat.CODE_39,
        Barcode1DReaderCode93 = BarcodeFormat.CODE_93,
        Barcode1DReaderCode128 = BarcodeFormat.CODE_128,
        Barcode1DReaderEAN8 = BarcodeFormat.EAN_8,
        Barcode1DReaderEAN13 = BarcodeFormat.EAN_13,
        Barcode1DReaderInterleaved2of5 = BarcodeFormat.ITF,
        Barcode1DReaderRSS14 = BarcodeFormat.RSS_14,
        Barcode1DReaderRSSExpanded = BarcodeFormat.RSS_EXPANDED,
        Barcode1DReaderUPCA = BarcodeFormat.UPC_A,
        Barcode1DReaderUPCE = BarcodeFormat.UPC_E,
        Barcode1DReaderMSI = BarcodeFormat.MSI,
        Barcode1DReaderPharmacode = BarcodeFormat.PHARMA_CODE
    }

    public class GdPictureImaging : IDisposable
    {
        private List<Result> barcodes = new List<Result>();
        private GdPictureStatus stat = GdPictureStatus.OK;

        /// <summary>Reads every 1D barcode on the image, top to bottom.</summary>
        public GdPictureStatus Barcode1DReaderDoScan(int imageId)
        {
            Barcode1DReaderClear();
            Bitmap image = Images.Get(imageId);
            if (image == null)
                return stat = GdPictureStatus.GenericError;
            BarcodeReader reader = new BarcodeReader();
            reader.Options.TryHarder = true;
            reader.Options.PossibleFormats = new List<BarcodeFormat>();
            foreach (Barcode1DReaderType type in Enum.GetValues(typeof(Barcode1DReaderType)))
            {
                if (type != Barcode1DReaderType.Barcode1DReaderNone)
                    reader.Options.PossibleFormats.Add((BarcodeFormat)type);
            }
            Result[] found = reader.DecodeMultiple(image);
            if (found != null)
                barcodes.AddRange(found);
            barcodes.Sort((a, b) => Top(a).CompareTo(Top(b)));
            return stat = GdPictureStatus.OK;
        }

        private static float Top(Result barcode)
        {
            return barcode.ResultPoints.Length > 0 ? barcode.ResultPoints[0].Y : 0;
        }

        public int Barcode1DReaderGetBarcodeCount()
        {
            return barcodes.Count;
        }

        /// <summary>The barcode number starts at 1.</summary>
        public Barcode1DReaderType Barcode1DReaderGetBarcodeType(int barcode)
        {
            return (Barcode1DReaderType)barcodes[barcode - 1].BarcodeFormat;
        }

        /// <summary>The barcode number starts at 1.</summary>
        public string Barcode1DReaderGetBarcodeValue(int barcode)
        {
            return barcodes[barcode - 1].Text;
        }

        public void Barcode1DReaderClear()
        {
            barcodes.Clear();
        }

        public GdPictureStatus ReleaseGdPictureImage(int imageId)
        {
            Images.Release(imageId);
            return stat = GdPictureStatus.OK;
        }

        public GdPictureStatus GetStat()
        {
            return stat;
        }

        public void Dispose()
        {
            Barcode1DReaderClear();
        }
    }
}
