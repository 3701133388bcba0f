/*
 * Builds the shipping dictionaries in code: carriers from the Curriers enum, their services,
 * additional services, package types and label types. It also looks up in the database the label
 * type assigned to a printer. Carrier ids drive everything else: each carrier's standard service
 * id is its enum value times ten plus one, the InPost locker is 22, package types for the locker
 * point at that id, and label lists are copied per carrier. The list-returning members build new
 * lists on every call, so changes to a returned list do not persist. GetLabelType reads a
 * printer's label ids and picks the first label, in GetLabels order, that the printer has.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace emoToolKit.Parcel
{
    /// <summary>
    /// Słowniki wysyłek: przewoźnicy (jak w ustawieniach spedytora, prefiksy kluczy "&lt;Przewoźnik&gt;_"),
    /// usługi, usługi dodatkowe, rodzaje paczek i etykiet.
    /// </summary>
    public static class Shipping
    {
        /// <summary>
        /// The numeric values are part of the service ids, so renumbering a member changes every
        /// DeliveryTypes id built from it.
        /// </summary>
        public enum Curriers
        {
            unk = 0,
            DPD = 1,
            Inpost = 2,
            DHL = 3,
            GLS = 4,
            Fedex = 5,
            Poczta = 6,
            GEIS = 7,
            SUUS = 8,
            OrlenPaczka = 9,
            Apaczka = 10
        }

        public class CurrierList
        {
            public int Id { get; set; }
            public string Name { get; set; }
        }

        /// <summary>Przewoźnik i prefiks jego kluczy w ustawieniach spedytora (np. "DPD_").</summary>
        public class CurrierPrefix
        {
            public Curriers Currier { get; set; }
            public string Prefix { get; set; }
        }

        /// <summary>Usługa przewoźnika (lub usługa dodatkowa).</summary>
        public class DeliveryType
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public Curriers Currier { get; set; }
            public string SKU { get; set; }
            public int DeliveryTypeID { get; set; }
        }

        /// <summary>Rodzaj paczki dla usługi (DeliveryTypeID 0 - dla każdej usługi).</summary>
        public class PackageType
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public string SKU { get; set; }
            public int DeliveryTypeID { get; set; }
            public int asInteger { get; set; }
        }

        /// <summary>Rodzaj etykiety; TypePrint to sposób druku (PrinterHelper.TypePrinters).</summary>
        public class LabelType
        {
            public int TypeLabel { get; set; }
            public string Name { get; set; }
            public int TypePrint { get; set; }
            public Curriers Currier { get; set; }
        }

        public static List<CurrierList> GetCurriers()
        {
            // Excludes unk and follows enum value order, from DPD (1) through Apaczka (10).
            return Enum.GetValues(typeof(Curriers)).Cast<Curriers>()
                .Where(c => c != Curriers.unk)
                .Select(c => new CurrierList { Id = (int)c, Name = GetCurrierName(c) })
                .ToList();
        }

        public static string GetCurrierName(Curriers currier)
        {
            // Returns the enum member name, so ChooseCurrier(GetCurrierName(c)) gives c back.
            return currier.ToString();
        }

        /// <summary>Przewoźnik o tej nazwie i prefiks jego kluczy; nieznana nazwa daje unk z pustym prefiksem.</summary>
        public static CurrierPrefix ChooseCurrier(string name)
        {
            Curriers currier;
            // Case is ignored, so "dpd" gives DPD with prefix "DPD_". A numeric string such as "3"
            // also parses, giving DHL. Null and unknown names end here with unk.
            if (!Enum.TryParse(name ?? string.Empty, true, out currier) || currier == Curriers.unk)
                return new CurrierPrefix { Currier = Curriers.unk, Prefix = string.Empty };
            // The prefix uses the enum's own spelling plus an underscore, for example "Inpost_".
            return new CurrierPrefix { Currier = currier, Prefix = currier + "_" };
        }

        /// <summary>Usługi: przesyłka standardowa każdego przewoźnika i paczkomat InPost.</summary>
        public static List<DeliveryType> DeliveryTypes
        {
            get
            {
                // Standard service ids follow value × 10 + 1: DPD 1 gives 11, Inpost 2 gives 21,
                // Apaczka 10 gives 101.
                var result = GetCurriers().Select(c => new DeliveryType
                {
                    Id = c.Id * 10 + 1,
                    Name = c.Name + " - przesyłka standardowa",
                    Currier = (Curriers)c.Id,
                    SKU = c.Name.ToUpperInvariant() + "_STANDARD"
                }).ToList();
                // 2 × 10 + 2 = 22, the only second service. PackageTypes uses the same formula for
                // its locker id.
                result.Add(new DeliveryType { Id = (int)Curriers.Inpost * 10 + 2, Name = "Inpost - paczkomat", Currier = Curriers.Inpost, SKU = "INPOST_LOCKER_STANDARD" });
                // Each service points at itself, so DeliveryTypeID equals Id for every entry.
                foreach (var item in result)
                    item.DeliveryTypeID = item.Id;
                return result;
            }
        }

        /// <summary>Usługi dodatkowe; SKU zapisuje się w zadaniu pakowania rozdzielone średnikami.</summary>
        public static List<DeliveryType> GetAdditionalServices()
        {
            // These entries leave Currier at unk and DeliveryTypeID at 0.
            return new List<DeliveryType>
            {
                new DeliveryType { Id = 1, Name = "Pobranie", SKU = "COD" },
                new DeliveryType { Id = 2, Name = "Ubezpieczenie", SKU = "INSURANCE" },
                new DeliveryType { Id = 3, Name = "Dostawa w sobotę", SKU = "SATURDAY" },
                new DeliveryType { Id = 4, Name = "Zwrot dokumentów", SKU = "ROD" },
                new DeliveryType { Id = 5, Name = "Powiadomienie SMS", SKU = "SMS" }
            };
        }

        /// <summary>Rodzaje paczek; dla paczkomatu rozmiary gabarytów A, B, C.</summary>
        public static List<PackageType> PackageTypes
        {
            get
            {
                // The same 22 as the locker entry in DeliveryTypes. The four locker types use it;
                // the three general ones use 0.
                int locker = (int)Curriers.Inpost * 10 + 2;
                return new List<PackageType>
                {
                    new PackageType { Id = 1, Name = "Paczka", SKU = "PACKAGE", DeliveryTypeID = 0, asInteger = 1 },
                    new PackageType { Id = 2, Name = "Koperta", SKU = "ENVELOPE", DeliveryTypeID = 0, asInteger = 2 },
                    new PackageType { Id = 3, Name = "Paleta", SKU = "PALLET", DeliveryTypeID = 0, asInteger = 3 },
                    new PackageType { Id = 4, Name = "Paczkomat - wybór gabarytu", SKU = "INPOST_STANDARD", DeliveryTypeID = locker, asInteger = 4 },
                    new PackageType { Id = 5, Name = "Gabaryt A", SKU = "A", DeliveryTypeID = locker, asInteger = 5 },
                    new PackageType { Id = 6, Name = "Gabaryt B", SKU = "B", DeliveryTypeID = locker, asInteger = 6 },
                    new PackageType { Id = 7, Name = "Gabaryt C", SKU = "C", DeliveryTypeID = locker, asInteger = 7 }
                };
            }
        }

        /// <summary>Rodzaje paczek usługi; gdy usługa nie ma własnych - ogólne.</summary>
        public static List<PackageType> GetPackageTypes(int deliveryTypeId)
        {
            // For 22 this returns the four locker types. For 11 nothing matches, so the three
            // general types come back; 0 returns the general ones directly.
            var result = PackageTypes.Where(a => a.DeliveryTypeID == deliveryTypeId).ToList();
            return result.Count > 0 ? result : PackageTypes.Where(a => a.DeliveryTypeID == 0).ToList();
        }

        public static List<PackageType> GetPackageTypes(string connStr)
        {
            // Returns all seven types, general and locker together.
            return PackageTypes;
        }

        public static List<PackageType> GetPackageTypesID(int deliveryTypeId, string connStr)
        {
            // Gives the same result as GetPackageTypes(deliveryTypeId).
            return GetPackageTypes(deliveryTypeId);
        }

        public static List<LabelType> GetLabels()
        {
            // TypeLabel values run from 1 to 4, and GetLabelType's choice follows this order.
            return new List<LabelType>
            {
                new LabelType { TypeLabel = 1, Name = "PDF A4", TypePrint = (int)model.PrinterHelper.TypePrint.PdfFile },
                new LabelType { TypeLabel = 2, Name = "PDF A6", TypePrint = (int)model.PrinterHelper.TypePrint.PdfFile },
                new LabelType { TypeLabel = 3, Name = "ZPL", TypePrint = (int)model.PrinterHelper.TypePrint.Zpl },
                new LabelType { TypeLabel = 4, Name = "EPL", TypePrint = (int)model.PrinterHelper.TypePrint.RawText }
            };
        }

        /// <summary>Rodzaje etykiet dla każdego przewoźnika.</summary>
        public static List<LabelType> GetLabelsWithCurriers()
        {
            var result = new List<LabelType>();
            foreach (var currier in GetCurriers())
                result.AddRange(GetLabels().Select(a => new LabelType { TypeLabel = a.TypeLabel, Name = a.Name, TypePrint = a.TypePrint, Currier = (Curriers)currier.Id }));
            return result;
        }

        /// <summary>
        /// Rodzaj etykiety przypisany drukarce (tabele Printers i Printer_Labels). Null, gdy drukarka nie ma
        /// przypisanej etykiety; opis błędu odczytu trafia do errMsg.
        /// </summary>
        public static LabelType GetLabelType(int? carrierId, int idUstawienia, string printer, string connStr, ref string errMsg)
        {
            try
            {
                var typeLabels = new List<int>();
                // The printer name is matched against Printers.PrintId, while
                // Printer_Labels.PrintId refers to Printers.Id. A null name becomes an empty
                // string.
                using (var con = new SqlConnection(connStr))
                using (var cmd = new SqlCommand("SELECT pl.TypeLabel FROM Printer_Labels pl INNER JOIN Printers p ON p.Id = pl.PrintId WHERE p.PrintId = @printer AND pl.TypeLabel IS NOT NULL", con))
                {
                    cmd.Parameters.AddWithValue("@printer", printer ?? string.Empty);
                    con.Open();
                    using (var reader = cmd.ExecuteReader())
                        while (reader.Read())
                            typeLabels.Add(reader.GetInt32(0));
                }

                // With a carrierId, only that carrier's copies count. An id with no carrier, such
                // as 0, leaves nothing, and the result is null.
                var labels = carrierId.HasValue ? GetLabelsWithCurriers().Where(a => (int)a.Currier == carrierId.Value) : GetLabels();
                // The first label in list order wins, not the first database row: a printer with
                // TypeLabel 3 and 1 gets PDF A4. No match returns null without touching errMsg, so
                // a caller can tell "not assigned" apart from a read error.
                return labels.FirstOrDefault(a => typeLabels.Contains(a.TypeLabel));
            }
            catch (Exception ex)
            {
                // errMsg is written only here; a failed read also returns null.
                errMsg = ex.Message;
                return null;
            }
        }
    }
}
