namespace subiekt2sklep.model
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
    using System.Linq;
    
    /// <summary>
    /// One row per shop and document records whether that document was exported and emailed, plus
    /// its flags. The unique index spanning doce_Sklep (order 1) and doce_Document (order 2) allows
    /// at most one row for each pair.
    /// </summary>
    public class documents_export
    {
        [Key]
        public int doce_Id { get; set; }

        /// <summary>
        /// Order = 1 places the shop first in the composite unique index. Queries filtering by shop
        /// alone can use the index, but queries by document alone cannot.
        /// </summary>
        [ForeignKey("sklepy")]
        [Index("IX_doce_Sklep_doce_Document", 1, IsUnique = true)]
        public Nullable<int> doce_Sklep { get; set; }

        /// <summary>
        /// This column is unique only together with doce_Sklep. The same document id may appear
        /// once for each shop.
        /// </summary>
        [Index("IX_doce_Sklep_doce_Document", 2, IsUnique = true)]
        public Nullable<int> doce_Document { get; set; }
        /// <summary>
        /// These flags are nullable, so readers must treat null separately from false.
        /// </summary>
        public Nullable<bool> doce_Export { get; set; }
        public Nullable<bool> doce_Email { get; set; }
        public Nullable<int> doce_ChangeFlag { get; set; }

        [StringLength(255)]
        public string doce_Flag { get; set; }
        public Nullable<int> doce_ChangeShopState { get; set; }
        [StringLength(50)]
        public string doce_ParentDokNrPelny { get; set; }
        public bool doce_IncludeFilter { get; set; }
        public Nullable<long> doce_ShopOrderID { get; set; }
        public int doce_Typ { get; set; }

        public virtual sklepy sklepy { get; set; }
    }

    /// <summary>
    /// Maps a shop's document kinds and settings to how they are handled: the document type,
    /// whether stock is added or removed, payment status, stock and KSEF effects, source and target
    /// warehouses, and category.
    /// </summary>
    public class documents_map
    {
        /// <summary>
        /// Id
        /// </summary>
        [Key]
        public int docm_Id { get; set; }

        /// <summary>
        /// FK Sklep
        /// </summary>
        [ForeignKey("sklepy")]
        public Nullable<int> docm_Sklep { get; set; }

        /// <summary>
        /// typ dokumentu ---- 1) dokument magazynowy 2) dokument sprzedaży
        /// </summary>
        public Nullable<int> docm_TypeDoc { get; set; }

        /// <summary>
        /// typ dokumentu np. 302 - Przyjęcie zewnętrzne, 21 - Faktura sprzedaży
        /// </summary>
        public Nullable<int> docm_Type { get; set; }

        /// <summary>
        /// Stan zrealizowania
        /// </summary>
        public Nullable<int> docm_State { get; set; }

        /// <summary>
        /// Czy dodanie czy zdejmowanie 0 - dodanie 1 -rozchód
        /// </summary>
        public Nullable<int> docm_Input { get; set; }

        /// <summary>
        /// status dokumentu 1- opłacone, 0 nieopłacony
        /// </summary>
        public Nullable<int> docm_Status { get; set; }

        /// <summary>
        /// Aktualizuj Stan Magazynowy
        /// </summary>
        public int docm_InventoryEffect { get; set; }

        /// <summary>
        /// czy uwzględniać wystawianie dokumentów KSEF
        /// </summary>
        public int docm_KSEF { get; set; }

        /// <summary>
        /// Magazyn Docelowy (do któego przesuwamy towar)
        /// </summary>
        public int docm_WarehouseDestination { get; set; }

        /// <summary>
        /// Magazyn Źródłowy (z którego przesuwamy towar)
        /// </summary>
        public int docm_WarehouseSource { get; set; }

        /// <summary>
        /// Kategoria dokumentu
        /// </summary>
        public int docm_Category { get; set; }

        /// <summary>
        /// Virtual so that Entity Framework 6 can lazy-load the shop through a proxy. The key comes
        /// from docm_Sklep.
        /// </summary>
        public virtual sklepy sklepy { get; set; }
    }

    /// <summary>
    /// Powiązanie handlowców do grup
    /// </summary>
    [Table("handlowcy_grupy")]
    public class handlowcy_grupy
    {
        /// <summary>
        /// Links a salesperson to a group. The group id is required, but the salesperson id may be
        /// null.
        /// </summary>
        [Key]
        public int hg_Id { get; set; }
        /// <summary>
        /// Nullable, so a group row can exist without any salesperson assigned.
        /// </summary>
        public Nullable<int> hg_HandlowiecId { get; set; }
        public int hg_GrupaId { get; set; }
    }

    /// <summary>
    /// Klienci jednorazowi
    /// </summary>
    [Table("jednorazowy")]
    public class jednorazowy
    {
        /// <summary>
        /// Id kolumny
        /// </summary>
        [Key]
        public int jedno_Id { get; set; }

        /// <summary>
        /// Przechowywanie Id sklepu
        /// </summary>
        [ForeignKey("sklepy")]
        public Nullable<int> jedno_Sklep { get; set; }

        /// <summary>
        /// Nazwa klienta jednorazowego
        /// </summary>
        public string jedno_Name { get; set; }

        /// <summary>
        /// Lazy-loaded shop for jedno_Sklep. It is null when jedno_Sklep is null.
        /// </summary>
        public virtual sklepy sklepy { get; set; }
    }


    /// <summary>
    ///  wybrany magazyn do przebijania stanu
    /// </summary>
    public class magazyny_map
    {
        /// <summary>
        ///  Klucz identyfikacji rekordu
        /// </summary>
        [Key]
        public int mm_Id { get; set; }

        /// <summary>
        /// Id magazynu z SQL Connect
        /// </summary>
        public int mm_Warehouse { get; set; }

        /// <summary>
        /// Id firmy kurierskiej z PathControll
        /// </summary>
        [ForeignKey("Delivery")]
        public Nullable<int> mm_Delivery { get; set; }

        /// <summary>
        /// Lazy-loaded courier for mm_Delivery. A warehouse mapping may have no courier.
        /// </summary>
        public virtual Delivery Delivery { get; set; }
    }

    /// <summary>
    /// Klas służy do testowania powiązań - używana w ustawieniach
    /// </summary>
    public class MapWarehouseViewModel
    {
        /// <summary>
        ///  Private var for Name Delivery
        /// </summary>
        private string _DeliveryName;

        /// <summary>
        /// value Name Delivery
        /// </summary>
        public string Delivery
        {
            // A plain wrapper around the backing field. No validation happens on get or set.
            get { return _DeliveryName; }
            set { _DeliveryName = value; }
        }

        /// <summary>
        ///  Private var fro Id Warehouse
        /// </summary>
        private int _Warehouse;

        /// <summary>
        /// value for Id Warehouse
        /// </summary>
        public int Warehouse
        {
            get { return _Warehouse; }
            set { _Warehouse = value; }
        }

    }

    /// <summary>
    ///  Tabela wielodostępu dla konektora
    /// </summary>
    [Table("ManyDBs")]
    public class ManyDB
    {
        /// <summary>
        ///  Id Identyfikator rekordu
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        ///  Numer zamówienia
        /// </summary>
        [MaxLength(64)]
        public string OrderId { get; set; }

        /// <summary>
        /// SKU produktu
        /// </summary>
        [MaxLength(50)]
        public string SKU { get; set; }

        /// <summary>
        /// Pozycja na etykiecie listy
        /// </summary>
        public Nullable<int> Position { get; set; }

        /// <summary>
        ///  Ilość produktu
        /// </summary>
        public Nullable<decimal> Qty { get; set; }

        /// <summary>
        ///  Identyfikator wielodostępu 
        /// </summary>
        [MaxLength(50)]
        public string DbName { get; set; }

        /// <summary>
        ///  Data Ostatniej aktualizacji wpisu w tym wielodostępie
        /// </summary>
        public Nullable<System.DateTime> UpdDate { get; set; }
    }

    /// <summary>
    ///  Tabela sklepów ******** StoreFront database ********
    /// </summary>
    [Table("MarketPlaces")]
    public class MarketPlace
    {
        /// <summary>
        ///  Id rekordu
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        ///  Nazwa Sklepu
        /// </summary>
        [StringLength(50)]
        public string Name { get; set; }

        /// <summary>
        ///  czy sklep jest aktywny
        /// </summary>
        public Nullable<bool> Active { get; set; }

        /// <summary>
        ///  Typ (tak na prawdę to id sklepu 1 - Presta, 2 - Woo, 3 - Rozne)
        /// </summary>
        public Nullable<int> TypeMarketPlace { get; set; }

        /// <summary>
        ///  FK Settings(sklepy ustawienia)
        /// </summary>
        [ForeignKey("sklepy")]
        public Nullable<int> Settings { get; set; }

        /// <summary>
        /// Lazy-loaded shop settings row, joined through Settings.
        /// </summary>
        public virtual sklepy sklepy { get; set; }
    }

    /// <summary>
    /// Static helpers that write directly to the export tables, outside of any caller's context.
    /// </summary>
    internal class Method2Model
    {
        /// <summary>
        ///  Metoda aktualizuje tabelę z informacją czy faktura jest eksportowana
        /// </summary>
        /// <param name="IdDokumentu">Id Dokumentu faktury</param>
        /// <param name="IsEksport">Czy został wyeksportowany</param>
        /// <param name="IdUstawienia">Id ustawienia</param>
        /// <param name="ConnStrEmo">Connection String do bazy Zazurowej</param>
        /// <returns>Zwraca wartość czy udało się wykonać operację</returns>
        public static bool ZmienEksport(int IdDokumentu, bool IsEksport, int IdUstawienia, string ConnStrEmo, string SK = null)
        {
            bool result = false;
            // Any exception is swallowed and reported only as false. This covers a bad connection
            // string, a failed query and a failed write, so callers cannot tell these apart.
            try
            {
                // A new context is opened and disposed for every call, so nothing is cached
                // between calls.
                using (ralrotro s2s = new ralrotro(ConnStrEmo))
                {
                    // The match needs both ids. A document exported for another shop does not
                    // count as existing here.
                    var istniejacyEksport = s2s.eksport_faktur.FirstOrDefault(l => l.eksz_Id == IdDokumentu && l.eksz_Sklep == IdUstawienia);
                    if (istniejacyEksport != null)
                    {
                        istniejacyEksport.eksz_Eksport = IsEksport;
                        // The timestamp is local machine time, refreshed on every call, even if
                        // IsEksport did not change.
                        istniejacyEksport.eksz_Data = DateTime.Now;
                        // A null or empty SK is stored as an empty string, so the column never
                        // receives null from this method.
                        istniejacyEksport.eksz_SK = !string.IsNullOrEmpty(SK) ? SK : string.Empty;
                        // SingleUpdate and SingleInsert from Z.EntityFramework.Extensions write
                        // straight to the database. No SaveChanges call follows, and none is
                        // needed.
                        s2s.SingleUpdate(istniejacyEksport);
                    }
                    else
                    {
                        // The insert sets eksz_Id to the document id, so eksz_Id is the document
                        // id here and not a generated key.
                        var eksFakt = new eksport_faktur() { eksz_Data = DateTime.Now, eksz_Eksport = IsEksport, eksz_Id = IdDokumentu, eksz_Sklep = IdUstawienia, eksz_SK = !string.IsNullOrEmpty(SK) ? SK : string.Empty };
                        s2s.SingleInsert(eksFakt);
                    }
                }
                // Reached only after the update or insert finished without throwing.
                result = true;
            }
            catch { result = false; }
            return result;
        }
    }

    /// <summary>
    /// Zapis skanowań
    /// </summary>
    [Table("Packing")]
    public class Pack
    {
        /// <summary>
        /// Id zapisu
        /// </summary>
        [Key]
        public long packing_Id { get; set; }

        /// <summary>
        /// Id użytkownika
        /// </summary>
        [ForeignKey("Users")]
        public Nullable<Guid> packing_User { get; set; }

        /// <summary>
        /// Nr kodu kreskowego EAN GTIN
        /// </summary>
        [MaxLength(255)]
        public string packing_Scan { get; set; }

        /// <summary>
        /// Stan paczki (Anulowana czy edytowana)
        /// </summary>
        public Nullable<int> packing_State { get; set; }

        /// <summary>
        /// Data kiedy została spakowana
        /// </summary>
        public Nullable<System.DateTime> packing_Date { get; set; }

        /// <summary>
        ///Czy skanowanie było manualne (true)
        /// </summary>
        public Nullable<bool> packing_Manual { get; set; }

        /// <summary>
        /// Numer dokumentu zamówienia
        /// </summary>
        public Nullable<int> packing_Order { get; set; }

        /// <summary>
        /// Id sesji użytkownika
        /// </summary>
        public Nullable<Guid> packing_Session { get; set; }

        /// <summary>
        /// Lazy-loaded user for packing_User. It is null for scans without a user.
        /// </summary>
        public virtual AppUser Users { get; set; }
    }

    /// <summary>
    ///  Klass pomocnicza do pakowania
    /// </summary>
    public class HelperPack
    {
        /// <summary>
        /// Class State - dla wyglądu i działania skanera w interfejsie
        /// </summary>
        public class State
        {
            /// <summary>
            ///  Id stanu
            /// </summary>
            public int StateId { get; set; }

            /// <summary>
            /// Nazwa stanu
            /// </summary>
            public string Name { get; set; }
        }

        /// <summary>
        /// Lista stanów
        /// </summary>
        public static List<State> PackStates = new List<State>()
        {
            new State(){StateId = 0,Name =Resources.Language.word_Start},
            new State(){StateId=1,Name=Resources.Language.word_Greenn},
            new State(){StateId=2,Name=Resources.Language.word_Yellow},
            new State(){StateId=3,Name=Resources.Language.word_Reed},
            new State(){StateId=4,Name=Resources.Language.word_Repetition},
            new State(){StateId=5,Name=Resources.Language.word_End}
        };

        /// <summary>
        /// State enum dla stanów 
        /// </summary>
        public enum PackState
        {
            /// <summary>
            ///  Start
            /// </summary>
            Start = 0,
            /// <summary>
            /// Green
            /// </summary>
            Green = 1,
            /// <summary>
            /// Yellow
            /// </summary>
            Yellow = 2,
            /// <summary>
            /// Red
            /// </summary>
            Red = 3,
            /// <summary>
            /// Repetition
            /// </summary>
            Repetition = 4,
            /// <summary>
            /// End
            /// </summary>
            End = 5
        };

    }

    /// <summary>
    /// Tabela do zarządzania ustawieniemy drukarek - gra z PartnerAPP srVice - połączone
    /// </summary>
    [Table("Printers")]
    public class Printer
    {
        /// <summary>
        ///  Id klucz głowenty dla tabelki
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Nazwa komputera na którym działa drukarka
        /// </summary>
        [StringLength(150)]
        public string ComputerId { get; set; }

        /// <summary>
        /// Id drukarki - model np. Zebex360
        /// </summary>
        [StringLength(150)]
        public string PrintId { get; set; }

        /// <summary>
        ///  Typ druku Etykieta czy pdf
        /// </summary>
        public int TypePrint { get; set; }

        /// <summary>
        /// Rozmiar w pixelach
        /// </summary>
        [MaxLength(50)]
        public string SizePrint { get; set; }

        /// <summary>
        /// FK - class sklepy (Settings) - powiązanie z ustawieniami
        /// </summary>
        [ForeignKey("Settings")]
        public Nullable<int> Setting { get; set; }

        /// <summary>
        /// Navigation bound to the Setting foreign key. The property name differs from the key
        /// column, so the ForeignKey attribute on Setting is what links the two.
        /// </summary>
        public virtual sklepy Settings { get; set; }
        /// <summary>
        /// Entity Framework calls this constructor before it fills in stored values. The default
        /// therefore applies only to new Printer objects, and loaded rows keep their own SizePrint.
        /// </summary>
        public Printer()
        {
            // The default is the text "105x148", two numbers separated by x. It fits well within
            // the 50-character limit.
            SizePrint = "105x148";
        }
    }
}
