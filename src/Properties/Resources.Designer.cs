namespace eDocPluginBarcodeSplit.Properties {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // Classe per mezzo di uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("eDocPluginBarcodeSplit.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite mediante questa classe di risorse fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Wasn&apos;t able to detect barcodes!.
        /// </summary>
        internal static string CannotDetect {
            get {
                return ResourceManager.GetString("CannotDetect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Split job complete!.
        /// </summary>
        internal static string ConfirmationMessage {
            get {
                return ResourceManager.GetString("ConfirmationMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Please, confirm deletion of the current profile?.
        /// </summary>
        internal static string DeleProfile {
            get {
                return ResourceManager.GetString("DeleProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Cannot load eDocPrintPro driver!.
        /// </summary>
        internal static string InvalidEDocDriver {
            get {
                return ResourceManager.GetString("InvalidEDocDriver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Error: you don&apos;t new have a valid license for 2-D barscodes!.
        /// </summary>
        internal static string LicInvalid {
            get {
                return ResourceManager.GetString("LicInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a License manager library is missing!.
        /// </summary>
        internal static string LicManMissing {
            get {
                return ResourceManager.GetString("LicManMissing", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap logo_edoc {
            get {
                object obj = ResourceManager.GetObject("logo_edoc", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Chain of plugin {0}.
        /// </summary>
        internal static string NewChainWithPlugin {
            get {
                return ResourceManager.GetString("NewChainWithPlugin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Copy.
        /// </summary>
        internal static string NewCopy {
            get {
                return ResourceManager.GetString("NewCopy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Profile.
        /// </summary>
        internal static string NewName {
            get {
                return ResourceManager.GetString("NewName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a No barcodes detected!.
        /// </summary>
        internal static string NoBarcodesMessage {
            get {
                return ResourceManager.GetString("NoBarcodesMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a (no-code).
        /// </summary>
        internal static string NoCodePartFileName {
            get {
                return ResourceManager.GetString("NoCodePartFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Unable to install plugin with SilentPlugin enabled!.
        /// </summary>
        internal static string NonSilentPluginMsg {
            get {
                return ResourceManager.GetString("NonSilentPluginMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 2-D Barcode Split.
        /// </summary>
        internal static string PluginName {
            get {
                return ResourceManager.GetString("PluginName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a eDocPlugin2DBarcodesplit.
        /// </summary>
        internal static string pluginTitle {
            get {
                return ResourceManager.GetString("pluginTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Save Profile.
        /// </summary>
        internal static string SaveProfile {
            get {
                return ResourceManager.GetString("SaveProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Copy.
        /// </summary>
        internal static string TitleProfileCopy {
            get {
                return ResourceManager.GetString("TitleProfileCopy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a New.
        /// </summary>
        internal static string TitleProfileNew {
            get {
                return ResourceManager.GetString("TitleProfileNew", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Rename.
        /// </summary>
        internal static string TitleProfileRename {
            get {
                return ResourceManager.GetString("TitleProfileRename", resourceCulture);
            }
        }
    }
}
