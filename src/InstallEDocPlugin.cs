/*
 * Adds the barcode-split plugin to each eDocPrintPro printer in MyUtils.printerNames and removes
 * it again. InstallPlugin first writes a per-printer INI that describes the running executable as
 * a PDF exe plugin. It then adds the plugin to chains by a path picked by uiLevel, silentPlugin
 * and forceAddPlugin. Everything here reads MyUtils.ePort and the chain lists in MyUtils, so these
 * must be filled beforehand, as MyUtils.LoadCommon does.
 */
using System;
using System.Collections.Generic;
using eDocPort32;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

using eDocPluginBarcodeSplit.Properties;

namespace eDocPluginBarcodeSplit
{
	public class InstallEDocPlugin
	{
		public int uiLevel = 5;
		public bool silentPlugin = false;
		public bool forceAddPlugin = false;

		public InstallEDocPlugin()
		{

		}

		public InstallEDocPlugin( int uiLevel, bool silentPlugin, bool forceAddPlugin )
		{
			this.silentPlugin = silentPlugin;
			this.uiLevel = uiLevel;
			this.forceAddPlugin = forceAddPlugin;
		}

		/// <summary>
		/// Overwrites any existing INI and creates the Plugins directory first; if the directory or
		/// the write fails for one printer, the error is ignored and the other printers still get
		/// theirs.
		/// </summary>
		private void AddINIs()
		{
			List<string> iniLines;
			foreach( string prnName in MyUtils.printerNames )
			{
				iniLines = new List<string>();
				string iniPath = MyUtils.GetIniPath( MyUtils.ePort, prnName );
				iniLines.Add( "[Params]" );
				iniLines.Add( "Description=The PDF files are splitted using barcodes" );
				iniLines.Add( "Type=exe" );
				iniLines.Add( "Path=" + Application.ExecutablePath );
				iniLines.Add( "Extensions=PDF" );
				iniLines.Add( "HasUI=yes" );
				iniLines.Add( "PageTimeout=15" );
				iniLines.Add( "Timeout=1000" );
				try
				{
					Directory.CreateDirectory(Path.GetDirectoryName(iniPath));
					File.WriteAllLines( iniPath, iniLines.ToArray() );
				}
				catch { }
			}
		}


		/// <summary>
		/// Appends the plugin to each chain of the listed printer whose name matches
		/// case-insensitively; the printer's settings are read before the lookup and written back
		/// once afterwards.
		/// </summary>
		private void AddPluginToChains( List<PCItem> chains )
		{
			if( MyUtils.ePort == null ) { return; }
			if( chains == null ) { return; }
			ChainsManager cm;
			foreach( PCItem item in chains )
			{
				cm = MyUtils.ePort.GetChainsManager( item.printer );
				if( cm != null )
				{
					cm.ReadSettings();
					for( int i = 0; i < cm.GetChainsCount(); i++ )
					{
						string chainName = cm.GetChainName( (short)i );
						if( chainName.ToLower() == item.chain.ToLower() )
						{
							cm.AppendChainPlugin( chainName, Resources.PluginName );
						}
					}
					cm.WriteSettings();
				}
			}
		}

		/// <summary>
		/// Without the dialog, every chain lacking the plugin gets it; with it, only the rows the
		/// user ticked get it, which the form puts into chainsToAdd, and any result but OK changes
		/// nothing.
		/// </summary>
		private void AddPlugin_ToSelectedChains( bool showDialog )
		{
			List<PCItem> chains = null;
			if( !showDialog )
			{
				chains = MyUtils.chainsWithoutPlugin.List;
			}
			else
			{
				InstallEDocPlugin_Form frm = new InstallEDocPlugin_Form();
				if( frm.ShowDialog() != DialogResult.OK ) { return; }
				chains = MyUtils.chainsToAdd.List;
			}
			if( chains != null )
			{
				AddPluginToChains( chains );
			}
		}

		/// <summary>
		/// A printer with chains but no entry in chainsWithPlugin gets the plugin on its current
		/// chain, or on its first chain when none is current. A printer with no chains gets a new
		/// chain named after the plugin, and its plugins page is switched on. Any exception shows
		/// its message and skips the remaining printers.
		/// </summary>
		private void AddNewChain_Plugin()
		{
			try
			{
				if( MyUtils.ePort != null )
				{
					foreach( string prnName in MyUtils.printerNames )
					{
						bool newPluginPagesSettingsEnable = false;
						ChainsManager cm = MyUtils.ePort.GetChainsManager( prnName );
						if( cm != null )
						{
							cm.ReadSettings();
							if( cm.GetChainsCount() > 0 )
							{
								List<PCItem> chains = MyUtils.chainsWithPlugin.ListPrinter( prnName );
								if( chains.Count == 0 )
								{
									if( cm.currentChain == "" )
									{
										cm.currentChain = cm.GetChainName( 0 );
									}
									cm.AppendChainPlugin( cm.currentChain, Resources.PluginName );
								}
							}
							else
							{
								cm.CreateChain( Resources.PluginName, Resources.PluginName );
								cm.AppendChainPlugin( Resources.PluginName, Resources.PluginName );
								cm.currentChain = Resources.PluginName;
								newPluginPagesSettingsEnable = true;
							}
							cm.WriteSettings();
						}

						if( newPluginPagesSettingsEnable )
						{
							PluginsPage pp = MyUtils.ePort.GetPluginsPage( prnName );
							if( pp != null )
							{
								pp.ReadSettings();
								pp.pluginsEnabled = true;
								pp.WriteSettings();
							}
						}
					}
				}
			}
			catch( Exception E )
			{
				MessageBox.Show( new ForeWnd(), E.Message );
			}

		}

		/// <summary>
		/// In interactive mode a dialog is offered when some chain lacks the plugin; otherwise, and
		/// in silent mode, only forceAddPlugin leads to AddNewChain_Plugin.
		/// </summary>
		private void AddPlugin_UiLevel_Non2()
		{

			if( this.uiLevel == 2 )
			{
				return;
			}

			if( !this.silentPlugin )
			{
				if( MyUtils.chainsWithoutPlugin.List.Count > 0 )
				{
					this.AddPlugin_ToSelectedChains( true );
				}
				else
				{
					if( forceAddPlugin )
					{
						AddNewChain_Plugin();
						MessageBox.Show( new ForeWnd(), Resources.NewChainWithPlugin, Resources.pluginTitle );
					}
					else
					{
						MessageBox.Show( new ForeWnd(), Resources.NonSilentPluginMsg, Resources.pluginTitle );
					}
				}
			}
			else
			{
				if( forceAddPlugin )
				{
					AddNewChain_Plugin();
				}
			}

		}

		private void AddPlugin_UiLevel_2()
		{
			if( this.uiLevel != 2 )
			{
				return;
			}
			// uiLevel 2 overrides the constructor's silentPlugin with true, so this path never
			// opens the selection dialog.
			this.silentPlugin = true;
			if( !forceAddPlugin )
			{
				return;
			}
			AddNewChain_Plugin();
		}

		private void AddPlugin()
		{
			if( this.uiLevel == 2 )
			{
				AddPlugin_UiLevel_2();
			}
			else
			{
				AddPlugin_UiLevel_Non2();
			}
		}

		public void InstallPlugin()
		{
			AddINIs();
			AddPlugin();
		}


		public void UninstallPlugin()
		{
			try
			{
				if( MyUtils.ePort == null )
				{
					MyUtils.ePort = new eDocPort32.Port();
				}
			}
			catch { }
			// Only the INI files are deleted, and each failure is ignored; chain entries stay as
			// they are, and if printerNames is empty nothing is removed.
			if( MyUtils.ePort == null ) { return; }

			foreach( string prnName in MyUtils.printerNames )
			{
				string iniPath = MyUtils.GetIniPath( MyUtils.ePort, prnName );
				if( File.Exists( iniPath ) )
				{
					try
					{
						File.Delete( iniPath );
					}
					catch { }
				}
			}
		}
	}
}
