namespace subiekt2sklep.Resources {
    using System;
    
    
    /// <summary>
    ///   Słowa interfejsu (stany skanera przy pakowaniu).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Language {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Language() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("subiekt2sklep.Resources.Language", typeof(Language).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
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
        ///   Wyszukuje zlokalizowany ciąg podobny do ciągu Koniec.
        /// </summary>
        internal static string word_End {
            get {
                return ResourceManager.GetString("word_End", resourceCulture);
            }
        }

        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg podobny do ciągu Zielony.
        /// </summary>
        internal static string word_Greenn {
            get {
                return ResourceManager.GetString("word_Greenn", resourceCulture);
            }
        }

        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg podobny do ciągu Czerwony.
        /// </summary>
        internal static string word_Reed {
            get {
                return ResourceManager.GetString("word_Reed", resourceCulture);
            }
        }

        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg podobny do ciągu Powtórzenie.
        /// </summary>
        internal static string word_Repetition {
            get {
                return ResourceManager.GetString("word_Repetition", resourceCulture);
            }
        }

        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg podobny do ciągu Start.
        /// </summary>
        internal static string word_Start {
            get {
                return ResourceManager.GetString("word_Start", resourceCulture);
            }
        }

        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg podobny do ciągu Żółty.
        /// </summary>
        internal static string word_Yellow {
            get {
                return ResourceManager.GetString("word_Yellow", resourceCulture);
            }
        }
    }
}
