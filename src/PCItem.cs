/*
 * A printer/chain name pair and a thin list wrapper for collecting them; ListPrinter returns a
 * new, possibly empty list of the entries whose printer matches case-insensitively.
 */
using System;
using System.Collections.Generic;

namespace eDocPluginBarcodeSplit
{
	public class PCItem
	{
		public string printer = "";
		public string chain = "";

		public PCItem()
		{

		}
	}



	public class PCList
	{
		private List<PCItem> list = new List<PCItem>();

		/// <summary>
		/// Returns the inner list itself, so callers that change it change this PCList.
		/// </summary>
		public List<PCItem> List
		{
			get { return list; }
		}

		public void Add( PCItem item )
		{
			list.Add( item );
		}

		public void Add( string printer, string chain )
		{
			PCItem item = new PCItem();
			item.printer = printer;
			item.chain = chain;
			list.Add( item );
		}

		public List<PCItem> ListPrinter( string printer )
		{
			List<PCItem> chainsForPrinter = new List<PCItem>();
			if( list != null )
			{
				foreach( PCItem item in list )
				{
					if( printer.ToLower() == item.printer.ToLower() )
					{
						chainsForPrinter.Add( item );
					}
				}
			}
			return chainsForPrinter;
		}
	}
}
