/*
 * Static state and helpers shared by the installer and its dialog. LoadCommon creates the eDoc
 * port and keeps the printers whose WMI driver name is eDocPrintPro. It then sorts each of their
 * chains into lists with and without the plugin, matching plugin names case-insensitively. Other
 * helpers build paths: the per-printer INI file, a per-printer profiles folder, and file-name-safe
 * printer and profile names.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Management;

using Microsoft.Win32;

using eDocPluginBarcodeSplit.Properties;

namespace eDocPluginBarcodeSplit
{
	class MyUtils
	{
		public static char[] splitChars = new char[] { ';' };
		public static string defaultProfileName = "<Default>";
		public static char[] invalidProfileChars = Path.GetInvalidPathChars();


		public static string argPrinter = "";
		public static string argPrinterAlt = "";
		public static string regPath = "SOFTWARE\\May Computer\\eDocPrintPro\\eDocPluginELMEVEXBarcodeSplit";
		public static string profilesFolder = "";
		public static bool showProfiles = true;

		public static string language = "";

		public static XMLFiles xmlFiles = new XMLFiles();

		/// <summary>
		/// Shared state filled by LoadCommon and read by the installer and the chain dialog; this
		/// class only appends to these lists and never clears them.
		/// </summary>
		public static eDocPort32.Port ePort = null;
		public static List<string> printerNames = new List<string>();
		public static PCList chainsToAdd = new PCList();
		public static PCList chainsWithPlugin = new PCList();
		public static PCList chainsWithoutPlugin = new PCList();

		/// <summary>
		/// The window positions of the printer given by argPrinterAlt.
		/// </summary>
		public static string regCoords { get { return XMLFiles.RegKey + "\\Coords"; } }

		/// <summary>
		/// Printer names must be gathered before the chain scans, because both scans walk
		/// printerNames. If no port can be created, everything stays empty, and a second call
		/// appends duplicate entries.
		/// </summary>
		public static void LoadCommon()
		{
			if(ePort == null)
			{
				try
				{
					ePort = new eDocPort32.Port();
				}
				catch
				{
				};
			}
			if(ePort == null) return;
	
			GetEDocPrinterNames();
			GetChainsWithPlugin();
			GetChainsWithoutPlugin();
		}

		/// <summary>
		/// One entry is added for each matching plugin slot, so a chain that holds the plugin twice
		/// is listed twice.
		/// </summary>
		private static void GetChainsWithPlugin()
		{
			if( ePort != null )
			{
				foreach( string prn in printerNames )
				{
					eDocPort32.ChainsManager cm = ePort.GetChainsManager( prn );
					if( cm != null )
					{
						cm.ReadSettings();
						for( int c = 0; c < cm.GetChainsCount(); c++ )
						{
							string chainName = cm.GetChainName( (short)c );
							for( short p = 0; p < cm.GetChainPluginsCount( chainName ); p++ )
							{
								string pluginName = cm.GetChainPluginName( chainName, p );
								if( pluginName.ToLower() == Resources.PluginName.ToLower() )
								{
									PCItem item = new PCItem();
									item.printer = prn;
									item.chain = chainName;
									chainsWithPlugin.Add( item );
								}
							}
						}
					}
				}
			}
		}


		/// <summary>
		/// A chain is listed once when none of its plugins matches the plugin name, compared
		/// case-insensitively.
		/// </summary>
		private static void GetChainsWithoutPlugin()
		{
			if( ePort != null )
			{
				foreach( string prn in printerNames )
				{
					eDocPort32.ChainsManager cm = ePort.GetChainsManager( prn );
					if( cm != null )
					{
						cm.ReadSettings();
						for( int c = 0; c < cm.GetChainsCount(); c++ )
						{
							bool addChain = true;
							string chainName = cm.GetChainName( (short)c );
							for( short p = 0; p < cm.GetChainPluginsCount( chainName ); p++ )
							{
								string pluginName = cm.GetChainPluginName( chainName, p );
								if( pluginName.ToLower() == Resources.PluginName.ToLower() )
								{
									addChain = false;
								}
							}
							if( addChain )
							{
								chainsWithoutPlugin.Add( prn, chainName );
							}
						}
					}
				}
			}
		}


		/// <summary>
		/// Example: an install folder of C:\eDoc\ loses its trailing backslash and yields
		/// C:\eDoc\Plugins\BarcodeSplit.ini.
		/// </summary>
		public static string GetIniPath( eDocPort32.Port ePort, string prnName )
		{
			string strPluginDir = ePort.GetInstallFolder( prnName );
			strPluginDir = strPluginDir.TrimEnd( '\\' );
			return strPluginDir + "\\Plugins\\BarcodeSplit.ini";
		}


		/// <summary>
		/// The port numbers its printers from 1, so for a count of 3 the names at 1, 2 and 3 are
		/// read.
		/// </summary>
		private static void GetEDocPrinterNames()
		{
			if( ePort == null )
			{
				return;
			}
			short count = ePort.GetPrintersCount();
			if( count == 0 )
			{
				return;
			}
			for( short i = 0; i < count; i++ )
			{
				string prnName = ePort.GetPrinterNameFromIndex( ( short )( i + 1 ) );
				bool res = IsEDocPrintPro( prnName );
				if( res )
				{
					printerNames.Add( prnName );
				}
			}
		}

		private static bool IsEDocPrintPro( string prn )
		{
			// Backslashes and single quotes are escaped for the WQL string literal, and LIKE
			// '%name' matches any printer name ending in the given one. Any WMI error, including a
			// null DriverName value, ends in false.
			string printerName = ( prn ?? "" ).Replace( "\\", "\\\\" ).Replace( "'", "\\'" );

			string query = string.Format( "SELECT * from Win32_Printer WHERE Name LIKE '%{0}'", printerName );
			try
			{
				ManagementObjectSearcher searcher = new ManagementObjectSearcher( query );
				if( searcher != null )
				{
					ManagementObjectCollection coll = searcher.Get();
					if( coll != null )
					{
						foreach( ManagementObject printer in coll )
						{
							foreach( PropertyData property in printer.Properties )
							{
								if( property.Name == "DriverName" )
								{
									if( property.Value.ToString() == "eDocPrintPro" )
									{
										return true;
									}
								}
							}
						}
					}
				}
			}
			catch { }
			return false;
		}

		/// <summary>
		/// Invalid file-name characters become underscores, so \\server\prn turns into
		/// __server_prn; a name without any of them comes back unchanged.
		/// </summary>
		public static string GetPrinterAltName( string printerName )
		{
			string altName = printerName;
			char[] invalidChars = Path.GetInvalidFileNameChars();
			int p = printerName.LastIndexOfAny( invalidChars );
			if( p >= 0 )
			{
				foreach( char c in invalidChars )
				{
					altName = altName.Replace( c, '_' );
				}
			}
			return altName;
		}
		

		/// <summary>
		/// Returns the common program files folder with \GalviVel appended.
		/// </summary>
		public static string GetGalviVel()
		{
			string folder = System.Environment.GetFolderPath( Environment.SpecialFolder.CommonProgramFiles );
			string folderLower = folder.TrimEnd( '\\' );
			folder = folder + "\\GalviVel";
			return folder;
		}

		/// <summary>
		/// Uses its own Port rather than ePort and builds esfFolder\BarcodeSplit\printer, creating
		/// each level if it is missing. No port gives a message box and an empty string; a missing
		/// layout page gives an empty string. If a later step throws, the path built so far is
		/// returned.
		/// </summary>
		public static string ProfilesFolder( string printer )
		{
			string profsDir = "";
			eDocPort32.Port port = null;
			try
			{
				port = new eDocPort32.Port();
			}
			catch { }
			if( port == null )
			{
				MessageBox.Show( new ForeWnd(), Resources.InvalidEDocDriver, Resources.pluginTitle );
				return "";
			}
			try
			{
				eDocPort32.LayoutPage lp = port.GetLayoutPage( printer );
				if( lp == null ) { return ""; }
				lp.ReadSettings();
				profsDir = lp.esfFolder + "\\BarcodeSplit";
				if( !Directory.Exists( profsDir ) ) { Directory.CreateDirectory( profsDir ); }
				profsDir = profsDir + "\\" + printer;
				if( !Directory.Exists( profsDir ) ) { Directory.CreateDirectory( profsDir ); }
			}
			catch { }
			return profsDir;
		}

		/// <summary>
		/// Each character listed by Path.GetInvalidPathChars is removed rather than replaced; path
		/// separators such as backslash are valid in paths and stay.
		/// </summary>
		public static string GetSafeProfilePathName( string profileName )
		{
			string safePath = profileName;
			foreach( char c in invalidProfileChars )
			{
				safePath = safePath.Replace( c.ToString(), "" );
			}
			return safePath;
		}
	}
}
