/*
 * Wraps a GdPicture 1D reader type so it can be shown as text.
 */
using System;

using GdPicture11;

namespace eDocPluginBarcodeSplit
{
	public class Barcode1DTag
	{
		Barcode1DReaderType bcType;

		public Barcode1DTag()
		{
			bcType = 0;
		}

		public Barcode1DTag( Barcode1DReaderType type )
		{
			bcType = type; 
		}

		public Barcode1DReaderType Type
		{
			get
			{
				return bcType;
			}
			set
			{
				bcType = value;
			}
		}

		public override string ToString()
		{
			// A zero type prints as empty text; any other type prints its enum name with the
			// Barcode1DReader part cut out.
			if( bcType == 0 ) { return ""; }
			string s = bcType.ToString().Replace( "Barcode1DReader", "" );
			return s;
		}
	}
}
