using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.IO;
using System.Reflection;
using GdPicture11;

namespace eDocPluginBarcodeSplit
{
    static class Program
    {
        // Held here so the named event lives as long as the process.
        static EventWaitHandle hndl;

        /// <summary>
        /// Punto di ingresso principale dell'applicazione.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string lockName = "eDocPluginBarcodeSplit";
            string fromFolder = "";
            string[] files = null;
            IntPtr parentHwnd = IntPtr.Zero;
            bool configMenu = false;
            bool installPlugin = false;
            bool uninstallPlugin = false;
            int uiLevel = 5;
            bool silentPlugin = false;
            bool forceAddPlugin = false;

            bool alreadyRunning = false;
            try
            {
                EventWaitHandle.OpenExisting(lockName);
                alreadyRunning = true;
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                // Create named here so the handle is available for running duration.
                try
                {
                    hndl = new EventWaitHandle(false, EventResetMode.AutoReset, lockName);
                }
                catch
                {
                }
            }
            catch
            {
            }

            if (alreadyRunning == true)
            {
                return (0);
            }

            MyUtils.language = "";

            foreach (string arg in args)
            {
                string prm;
                prm = GetParam(arg, "/CONFIG");
                if (prm != null)
                {
                    //config
                    configMenu = true;
                    continue;
                }
                prm = GetParam(arg, "/INSTALL");
                if (prm != null)
                {
                    //install
                    installPlugin = true;
                    continue;
                }
                prm = GetParam(arg, "/REMOVE");
                if (prm != null)
                {
                    //remove/uninstall
                    uninstallPlugin = true;
                    continue;
                }
                prm = GetParam(arg, "/PARENTHWND=");
                if (prm != null)
                {
                    //pointer a nativo
                    Int64 hPtr = 0;
                    Int64.TryParse(prm, out hPtr);
                    parentHwnd = (IntPtr)hPtr;
                    continue;
                }
                prm = GetParam(arg, "/PRINTER=");
                if (prm != null)
                {
                    //stampante scelta da eDocPrintPro
                    MyUtils.argPrinter = prm;
                    //in certi casi eDocPrintPro carica l'alt name, altrove la chiave
                    MyUtils.argPrinterAlt = MyUtils.GetPrinterAltName(prm);
                    continue;
                }
                prm = GetParam(arg, "/JOBID=");
                if (prm != null)
                {
                    //job stampa corrente
                    continue;
                }
                prm = GetParam(arg, "/FOLDER=");
                if (prm != null)
                {
                    fromFolder = prm;
                    continue;
                }
                prm = GetParam(arg, "/NAME=");
                if (prm != null)
                {
                    //nome da usare in uscita, se caso mai dovessimo produrre un solo file, se dovessimo produrre piu file esso verra ad esempio fuso con l'indice di partizionamento
                    continue;
                }
                prm = GetParam(arg, "/CHAIN=");
                if (prm != null)
                {
                    //catena di filtri, che in questo caso specifico autospezza per codice catena interna 
                    continue;
                }
                prm = GetParam(arg, "/LANG=");
                if (prm != null)
                {
                    if (prm.ToLower() == "de")
                    {
                        MyUtils.language = "de";
                    }
                    else
                    {
                        MyUtils.language = "en";
                    }
                    continue;
                }
                prm = GetParam(arg, "/FILES=");
                if (prm != null)
                {
                    //files oggetto dell'operazione di stampa
                    files = prm.Split('|');
                    continue;
                }
                prm = GetParam(arg, "/SILENTPLUGIN=");
                if (prm != null)
                {
                    if (prm == "")
                    {
                        prm = "0";
                    }
                    silentPlugin = false;   //per arrivare qui ormai gli script l'hanno già installato è troppo tardi per definire i comportamenti
                    int i = 0;
                    try
                    {
                        Int32.TryParse(prm, out i);
                    }
                    catch
                    {
                    }
                    if (i == 1)
                    {
                        silentPlugin = true;
                    }
                    continue;
                }
                prm = GetParam(arg, "/FORCEADDPLUGIN=");
                if (prm != null)
                {
                    if (prm == "")
                    {
                        prm = "0";
                    }
                    int i = 0;
                    forceAddPlugin = false;
                    try
                    {
                        Int32.TryParse(prm, out i);
                    }
                    catch
                    {
                    }
                    if (i != 0)
                    {
                        forceAddPlugin = true;
                    }
                    continue;
                }
                prm = GetParam(arg, "/UILEVEL=");
                if (prm != null)
                {
                    if (prm == "")
                    {
                        prm = "5";
                    }
                    try
                    {
                        Int32.TryParse(prm, out uiLevel);
                    }
                    catch
                    {
                    }
                    continue;
                }
            }

            if ((MyUtils.language.ToLower() != "de") && (MyUtils.language.ToLower() != "en"))
            {
                //eDocPP non esplicita una lingua, proviamo a leggerla noi
                if (Thread.CurrentThread.CurrentUICulture.Name.Substring(0, 2).ToLower() == "de")
                {
                    MyUtils.language = "de";
                }
                else
                {
                    MyUtils.language = "en";
                }
            }
            if (MyUtils.language.ToLower() == "de")
            {
                //forzo tedesco
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
            }
            else if (MyUtils.language.ToLower() == "en")
            {
                //forzo inglese
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            }

            MyUtils.LoadCommon();
#if true
            if (MyUtils.ePort == null)
            {
                //impossibile caricare il driver eDocPrintPro
                string msg = eDocPluginBarcodeSplit.Properties.Resources.InvalidEDocDriver;
                MessageBox.Show(new ForeWnd(), msg, eDocPluginBarcodeSplit.Properties.Resources.pluginTitle);
                return (0);
            }
            
            //leggo la/e stampanti da driver eDocPrintPro
            ushort pCount = MyUtils.ePort.GetPrintersCount();
            if (pCount == 0)
            {
                //in questo caso non torna errore, pero i driver dovrebbero gestirlo, anche se corretto ci blocchiamo qui per sicurezza
                string msg = eDocPluginBarcodeSplit.Properties.Resources.CannotDetect;
                MessageBox.Show(new ForeWnd(), msg, eDocPluginBarcodeSplit.Properties.Resources.pluginTitle);
                return (0);
            }
            

            if (installPlugin == true)
            {
                InstallPlugin(uiLevel, silentPlugin, forceAddPlugin);
                return (0);
            }
            if (uninstallPlugin == true)
            {
                UninstallPlugin();
                return (0);
            }
            //carico xml configurazioni plugin
            MyUtils.profilesFolder = MyUtils.ProfilesFolder(MyUtils.argPrinter);
            MyUtils.xmlFiles.GetXMLFilesFromFolder(MyUtils.profilesFolder);
#endif


            if (configMenu == true)
            {
                //lancio da eDocPrintPro da menu configurazione plugin
                FConfig f = new FConfig();
                Application.Run(f);
                return (0);
            }
            
            if (files == null)
            {
                return (0);
            }

            GdPicture11.LicenseManager lm = new LicenseManager();
            lm.RegisterKEY("YOUR-GDPICTURE-LICENSE-KEY");

            List<string> pdfs = new List<string>();
            foreach (string file in files)
            {
                string pdfCheckForBarcodes = fromFolder + @"\" + file;
                if ((File.Exists(pdfCheckForBarcodes) == true) && (Path.GetExtension(pdfCheckForBarcodes).ToLower() == ".pdf"))
                {
                    pdfs.Add(pdfCheckForBarcodes);
                }
            }

            if (MyUtils.xmlFiles.bAllowSelectProfile == true)
            {
                FConfig f = new FConfig();
                f.isConfig = false;
                Application.Run(f);
                if (f.DialogResult != DialogResult.OK)
                {
                    return (0);
                }
            }

            //controllo licenze
            if (Test("2BS", 0, 4) == false)
            {
                MessageBox.Show(new ForeWnd(), eDocPluginBarcodeSplit.Properties.Resources.LicInvalid, eDocPluginBarcodeSplit.Properties.Resources.pluginTitle);
                return (0);
            }

            int exitCode = 0;
            foreach (string splitFile in pdfs)
            {
                try
                {
                    exitCode = Math.Max(exitCode, SplitPDFFile(splitFile));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(new ForeWnd(), ex.Message, eDocPluginBarcodeSplit.Properties.Resources.pluginTitle);
                    exitCode = Math.Max(exitCode, 1);   //errore con msg gia' emesso
                }
            }

            if (MyUtils.xmlFiles.currentProfile.ShowConfirmationMessage == true)
            {
                string msg = eDocPluginBarcodeSplit.Properties.Resources.ConfirmationMessage;
                MessageBox.Show(new ForeWnd(), msg, eDocPluginBarcodeSplit.Properties.Resources.pluginTitle);
            }
            if (exitCode > 1)
            {
                exitCode = 3;
            }
            return (exitCode);
        }

        private static bool Test(string appID, int i0, int i1)
        {
            try
            {
                Assembly pcBLL = System.Reflection.Assembly.LoadFile(Path.Combine(MyUtils.GetGalviVel(), "mcl1.dll"));
                if (pcBLL == null)
                {
                    return (false);
                }
                object aObj = pcBLL.CreateInstance("m1.M1", true, System.Reflection.BindingFlags.CreateInstance,
                                null, new object[] { appID, i0, i1 },
                                System.Globalization.CultureInfo.InvariantCulture, null);
                object retval = aObj.GetType().InvokeMember("V", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public, null, aObj, new object[] { });
                int iRet = Convert.ToInt32(retval);
                if ((iRet == 2) || (iRet == 3))
                {
                    return (true);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(new ForeWnd(), ex.Message, eDocPluginBarcodeSplit.Properties.Resources.pluginTitle);
            }
            return (false);
        }

        private static string GetOutPath(BarcodeInfo bci)
        {
            string retpath = "";
            bool ok = false;
            try
            {
                Directory.CreateDirectory(MyUtils.xmlFiles.currentProfile.DestinationFolder);
                ok = true;
            }
            catch { }
            if (ok == false)
            {
                retpath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData).TrimEnd('\\') + @"\eDocPrintPro\BarcodeSplit";
                try
                {
                    Directory.CreateDirectory(retpath);
                }
                catch { }
            }
            else
            {
                retpath = MyUtils.xmlFiles.currentProfile.DestinationFolder;
            }
            retpath = retpath.TrimEnd('\\');

            string outfile = "";
            char[] invalidfilenamechar = Path.GetInvalidFileNameChars();
            string baseName = bci.value;
            foreach (char c in invalidfilenamechar)
            {
                baseName = baseName.Replace(c, '_');
            }

            outfile = retpath + @"\" + baseName + ".pdf";
            int i = 2;
            while (File.Exists(outfile) == true)
            {
                outfile = retpath + @"\" + baseName + "_" + i.ToString() + ".pdf";
                i += 1;
            }
            return (outfile);
        }

        private static string GetOutPath(string fromPath)
        {
            string retpath = "";
            bool ok = false;
            try
            {
                Directory.CreateDirectory(MyUtils.xmlFiles.currentProfile.DestinationFolder);
                ok = true;
            }
            catch { }
            if (ok == false)
            {
                retpath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData).TrimEnd('\\') + @"\eDocPrintPro\BarcodeSplit";
                try
                {
                    Directory.CreateDirectory(retpath);
                }
                catch { }
            }
            else
            {
                retpath = MyUtils.xmlFiles.currentProfile.DestinationFolder;
            }
            retpath = retpath.TrimEnd('\\');

            string outfile = "";
            string baseName = Path.GetFileNameWithoutExtension(fromPath) + eDocPluginBarcodeSplit.Properties.Resources.NoCodePartFileName; 

            outfile = retpath + @"\" + baseName + ".pdf";
            int i = 2;
            while (File.Exists(outfile) == true)
            {
                outfile = retpath + @"\" + baseName + "_" + i.ToString() + ".pdf";
                i += 1;
            }
            return (outfile);
        }

        public static void debugProg(string fn)
        {
        }

        static private bool IsValidBarcode(List<BarcodeInfo> barcodeInfos, BarcodeInfo bci)
        {
            bool ok = false;
            foreach (Barcode1DTag b1dt in MyUtils.xmlFiles.currentProfile.RecognizeTypes)
            {
                if (bci.type == b1dt.Type)
                {
                    ok = true;
                    break;
                }
            }
            if (ok == false)
            {
                //tipo non considerato
                return (false);
            }

            foreach (BarcodeInfo bci_e in barcodeInfos)
            {
                if (bci.page == bci_e.page)
                {
                    //stessa pagina
                    return (false);
                }
            }
            return (true);
        }

        static private int SplitPDFFile(string pdfPath)
        {
            if (MyUtils.xmlFiles.currentProfile == null)
            {
                return 0;
            }
            if (MyUtils.xmlFiles.currentProfile.AllowSelectDestFolder == true)
            {
                //in caso di riproiezione PDF di stampa temporanei all'elaborazione (filtro a monte)
                FolderBrowserDialog fb = new FolderBrowserDialog();
                fb.ShowNewFolderButton = true;
                string path = "";
                if ((MyUtils.xmlFiles.currentProfile.DestinationFolder.Trim().Length != 0) && (Directory.Exists(MyUtils.xmlFiles.currentProfile.DestinationFolder) == true)) 
                {
                    path = MyUtils.xmlFiles.currentProfile.DestinationFolder;
                }
                fb.SelectedPath = path;
                if (fb.ShowDialog(new ForeWnd()) == DialogResult.OK)
                {
                    MyUtils.xmlFiles.currentProfile.DestinationFolder = fb.SelectedPath;
                    MyUtils.xmlFiles.currentProfile.SaveXML();
                }
                else
                {
                    return (0);
                }
            }

            
            GdPicture11.GdPicturePDF pdf = new GdPicture11.GdPicturePDF();
            GdPicture11.GdPictureImaging imaging = new GdPicture11.GdPictureImaging();
            GdPictureStatus status = pdf.LoadFromFile(pdfPath, true);
            if (status == GdPictureStatus.FileNotFound)
            {
                //file non trovato
                pdf.Dispose();
                imaging.Dispose();
                return 0;
            }
            else if (status != GdPictureStatus.OK)
            {
                //file malformato o illeggibile
                try
                {
                    pdf.CloseDocument();
                }
                catch
                {
                }
                pdf.Dispose();
                imaging.Dispose();
                return 0;
            }

            //elaboro
            int imgRender = 0;
            List<BarcodeInfo> barcodeInfos = new List<BarcodeInfo>();
            //notare che dice spesso bene GdPictureStatus. se il pdf è rovinato nel file vediamo come comportarci
            for (int i = 1; i <= pdf.GetPageCount(); i++)
            {
                pdf.SelectPage(i);
                //renderizzo la pagina in chiaro
                imgRender = pdf.RenderPageToGdPictureImage(300, false);
                if (imgRender != 0)
                {
                    if (pdf.GetStat() != GdPictureStatus.OK)
                    {
                        //errore render pagina PDF
                        imaging.ReleaseGdPictureImage(imgRender);
                        continue;
                    }
                    int nCode = 0;
                    //lancio il barcoder 1D
                    imaging.Barcode1DReaderDoScan(imgRender);
                    if (imaging.GetStat() != GdPictureStatus.OK)
                    {
                        imaging.ReleaseGdPictureImage(imgRender);
                        continue;
                    }
                    //dobbiamo commentare i codici di per se
                    nCode = imaging.Barcode1DReaderGetBarcodeCount();
                    if (nCode > 0)
                    {
                        for (int j = 1; j <= imaging.Barcode1DReaderGetBarcodeCount(); j++)
                        {
                            BarcodeInfo bci = new BarcodeInfo();
                            bci.page = i;
                            bci.pageBar = j;
                            bci.type = imaging.Barcode1DReaderGetBarcodeType(j);
                            bci.value = imaging.Barcode1DReaderGetBarcodeValue(j);
                            if ((i > 1) && (barcodeInfos.Count == 0))
                            {
                                //prima pagina senza codice la metto nel pdf precedente che sarà quello col bacode pagina 1
                                BarcodeInfo bcif = new BarcodeInfo();
                                bcif.page = 1;
                                bcif.pageBar = 0;
                                bcif.type = 0;
                                bcif.value = Path.GetFileNameWithoutExtension(pdfPath) + eDocPluginBarcodeSplit.Properties.Resources.NoCodePartFileName;
                                barcodeInfos.Add(bcif);
                            }
                            if (IsValidBarcode(barcodeInfos, bci) == false)
                            {
                                //ignoriamo barcode aggiuntivi pagina
                                continue;
                            }
                            barcodeInfos.Add(bci);
                        }
                    }

                    imaging.Barcode1DReaderClear();
                    imaging.ReleaseGdPictureImage(imgRender);
                }
            }
            pdf.CloseDocument();
            pdf.Dispose();
            imaging.Dispose();

            int exitCode = 0;
            if (barcodeInfos.Count == 0)
            {
                //nessun codice, copio il file originale nella destinazione
                string outfile;
                outfile = GetOutPath(pdfPath);
                try
                {
                    File.Copy(pdfPath, outfile);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(new ForeWnd(), ex.Message, eDocPluginBarcodeSplit.Properties.Resources.pluginTitle);
                    exitCode = 1;
                }
                if (MyUtils.xmlFiles.currentProfile.HideBarcodeMessage == false)
                {
                    //avviso che non ha letto barcode
                    string msg = eDocPluginBarcodeSplit.Properties.Resources.NoBarcodesMessage;
                    MessageBox.Show(new ForeWnd(), msg, eDocPluginBarcodeSplit.Properties.Resources.pluginTitle);
                }
                return (exitCode);
            }

            GdPicture11.GdPicturePDF pdf_mod = new GdPicture11.GdPicturePDF();
            int lastPageCount = -1;
            for (int i = barcodeInfos.Count - 1; i >= 0; i--)
            {
                pdf_mod.LoadFromFile(pdfPath, true);
                if (lastPageCount < 0)
                {
                    lastPageCount = pdf_mod.GetPageCount();
                }
                string outfile;
                outfile = GetOutPath(barcodeInfos[i]);
                int pageFirst = barcodeInfos[i].page;
                try
                {
                    for (int j = pdf_mod.GetPageCount(); j > lastPageCount; j--)
                    {
                        pdf_mod.DeletePage(pdf_mod.GetPageCount());
                    }
                    for (int j = 1; j < pageFirst; j++)
                    {
                        pdf_mod.DeletePage(1);
                    }
                    pdf_mod.SaveToFile(outfile, true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(new ForeWnd(), ex.Message, eDocPluginBarcodeSplit.Properties.Resources.pluginTitle);
                    exitCode = 1;
                }
                lastPageCount = pageFirst - 1;
                pdf_mod.CloseDocument();
            }
            pdf_mod.Dispose();
            return (exitCode);
        }

        private static string GetParam(string arg, string param)
        {
            string a = arg.ToUpper();
            if (a.Length >= param.Length)
            {
                if (a.Substring(0, param.Length) == param)
                {
                    if (a.Length == param.Length)
                    {
                        return ("");
                    }
                    else
                    {
                        string p = arg.Substring(param.Length);
                        return (p.Trim(new char[] { '\"' }));
                    }
                }
            }
            return (null);
        }

        public static void InstallPlugin(int uiLevel, bool silentPlugin, bool forceAddPlugin)
        {
            InstallEDocPlugin iep = new InstallEDocPlugin(uiLevel, silentPlugin, forceAddPlugin);
            iep.InstallPlugin();
        }

        public static void UninstallPlugin()
        {
            InstallEDocPlugin iep = new InstallEDocPlugin();
            iep.UninstallPlugin();
        }
    }
}
