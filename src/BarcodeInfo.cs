/*
 * Plain holder for one read barcode's two page fields, its text and its reader type.
 */
using GdPicture11;

namespace eDocPluginBarcodeSplit
{
	public class BarcodeInfo
	{
		public int page;
		public int pageBar;
		public string value = "";
		public Barcode1DReaderType type;
	}
}
