namespace subiekt2sklep.Resources {
    using System;
    
    
    /// <summary>
    ///   Komunikaty okien ustawień.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Message {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Message() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("subiekt2sklep.Resources.Message", typeof(Message).Assembly);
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
        ///   Wyszukuje zlokalizowany ciąg podobny do ciągu Taka wartość jest już na liście..
        /// </summary>
        internal static string gridRowDataIsNoUnique {
            get {
                return ResourceManager.GetString("gridRowDataIsNoUnique", resourceCulture);
            }
        }

        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg podobny do ciągu Wartość nie może być pusta..
        /// </summary>
        internal static string jednoGridEmptyValue {
            get {
                return ResourceManager.GetString("jednoGridEmptyValue", resourceCulture);
            }
        }

        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg podobny do ciągu Informacja.
        /// </summary>
        internal static string labelInfo {
            get {
                return ResourceManager.GetString("labelInfo", resourceCulture);
            }
        }

        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg podobny do ciągu Uwaga.
        /// </summary>
        internal static string labelWarning {
            get {
                return ResourceManager.GetString("labelWarning", resourceCulture);
            }
        }

        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg podobny do ciągu Błąd tworzenia skrótu na pulpicie: {0}.
        /// </summary>
        internal static string menuServicePanelErrorSkrotNaPulpicie {
            get {
                return ResourceManager.GetString("menuServicePanelErrorSkrotNaPulpicie", resourceCulture);
            }
        }

        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg podobny do ciągu Skrót na pulpicie został utworzony..
        /// </summary>
        internal static string shortcutOnDeskTopOK {
            get {
                return ResourceManager.GetString("shortcutOnDeskTopOK", resourceCulture);
            }
        }

        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg podobny do ciągu Nie wybrano zapisanego ustawienia. Wybrać ponownie?.
        /// </summary>
        internal static string shortcutOnDeskTopParam {
            get {
                return ResourceManager.GetString("shortcutOnDeskTopParam", resourceCulture);
            }
        }
    }
}
