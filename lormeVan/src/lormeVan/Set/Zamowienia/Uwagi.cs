/*
 * Builds order remark text and custom-field pairs from a document object and from database
 * settings. DodajUwage, and direct calls to DodajElement, fill a private key/value list from the
 * document's DisplayName-tagged properties, keeping the first non-empty value for each key. Stworz
 * then loads this shop's ordered remark definitions for a receipt, an invoice or the default view.
 * It appends the extra fields that DodajPola builds from AdditionalValues and renders each
 * definition that has a collected value as one line. Definitions tied to a custom field send their
 * value to UwagiPoleWlasne instead. Values must be collected before Stworz runs, and errors go to
 * ErrMsg rather than being thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data.SqlClient;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace lormeVan.Set.Zamowienia
{
    /// <summary>
    /// This instance holds the state shared by DodajUwage, DodajElement, Stworz and DodajPola: the
    /// collected values in UwagiLista and the custom-field output in UwagiPoleWlasne. No method
    /// clears either list, so reusing one instance for several documents mixes their values.
    /// </summary>
    public class Uwagi
    {
        /// <summary>
        /// The caller's connection; Stworz switches its database for the duration of the call and
        /// restores it in finally.
        /// </summary>
        private readonly SqlConnection Conn;
        /// <summary>
        /// Attached both to the LINQ context and to the raw SqlCommand, so every query here runs
        /// inside the caller's transaction.
        /// </summary>
        private readonly SqlTransaction Trans;
        /// <summary>
        /// Shop settings id used as the filter in both the remark-definition query and the
        /// additional-fields query.
        /// </summary>
        private readonly int IdUstawienia;
        /// <summary>
        /// Database name that Stworz switches Conn to before querying remark definitions.
        /// </summary>
        private readonly string EmoBaza;

        /// <summary>
        /// Set to the exception message when DodajUwage or Stworz fails; it is never reset on
        /// success, so an earlier message can remain.
        /// </summary>
        public string ErrMsg { get; set; }

        /// <summary>
        /// Collected values keyed by display name; only DodajElement adds to it and keeps at most
        /// one entry per key, and Linia reads from it.
        /// </summary>
        private List<slownik_uwag> UwagiLista = new List<slownik_uwag>();
        /// <summary>
        /// Output pairs of custom field name and value, filled by Stworz and DodajPola for the
        /// caller to read.
        /// </summary>
        public List<UwagiPolaWlasne> UwagiPoleWlasne = new List<UwagiPolaWlasne>();
        /// <summary>
        /// Extra values supplied by the caller and matched by SKU against addf_ShopId in DodajPola;
        /// Stworz only queries that table when this list is non-empty.
        /// </summary>
        public List<bralaVik.web.dok.Fields> AdditionalValues = new List<bralaVik.web.dok.Fields>();
        public Uwagi(SqlConnection conn, SqlTransaction trans, int idUstawienia, string emoBaza)
        {
            Conn = conn;
            Trans = trans;
            EmoBaza = emoBaza;
            IdUstawienia = idUstawienia;
            UwagiLista = new List<slownik_uwag>();
            UwagiPoleWlasne = new List<UwagiPolaWlasne>();
        }

        /// <summary>
        /// Reads every public property of dok through reflection and records those carrying a
        /// DisplayName attribute, using the attribute's first constructor argument as the key.
        /// Linie is skipped entirely, and Adresy is expanded into its address items. An exception
        /// stops the walk, keeps the values recorded so far and stores the message in ErrMsg.
        /// </summary>
        public void DodajUwage(bralaVik.web.dok dok)
        {
            try
            {
                foreach (PropertyInfo property in dok.GetType().GetProperties())
                {
                    if (property.Name != "Linie")
                    {
                        if (property.Name == "Adresy")
                        {
                            // Addresses of Typ "1" are skipped, and those of Typ "3" get their
                            // keys renamed. DodajElement keeps only the first value per key, so
                            // without the rename a delivery address would lose its values to any
                            // address read earlier.
                            foreach (bralaVik.web.adres item in (property.GetValue(dok, null) as ArrayList))
                            {
                                bool isDostawa = false;
                                if (item.Typ == "3")
                                {
                                    isDostawa = true;
                                }
                                else if (item.Typ == "1")
                                {
                                    continue;
                                }
                                foreach (var propertyAdresu in item.GetType().GetProperties())
                                {
                                    IList<CustomAttributeData> attributesListAdresu = propertyAdresu.GetCustomAttributesData();
                                    if (attributesListAdresu.Count > 0)
                                    {
                                        foreach (CustomAttributeData att in attributesListAdresu)
                                        {
                                            if (att.AttributeType.Name == "DisplayNameAttribute")
                                            {
                                                // Null values are skipped, and address values are
                                                // stored with plain ToString, without the
                                                // type-specific formats used for document
                                                // properties.
                                                object val = propertyAdresu.GetValue(item);
                                                if (val != null)
                                                {
                                                    var type = att.ConstructorArguments[0];
                                                    var fieldName = type.Value.ToString();
                                                    if (isDostawa)
                                                        fieldName = fieldName.Replace("Adres.", "Dostawa.");
                                                    DodajElement(fieldName, val.ToString());
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            IList<CustomAttributeData> attributesList = property.GetCustomAttributesData();
                            if (attributesList.Count > 0)
                            {
                                foreach (CustomAttributeData att in attributesList)
                                {
                                    if (att.AttributeType.Name == "DisplayNameAttribute")
                                    {
                                        object val = property.GetValue(dok);
                                        if (val != null)
                                        {
                                            // Dates are formatted as yyyy-MM-dd HH:mm:ss, bools as
                                            // TAK or NIE, decimals with two places (12.5 becomes
                                            // 12.50) and everything else by ToString. The decimal
                                            // format uses the current culture's separator.
                                            if (val.GetType() == typeof(DateTime))
                                            {
                                                var type = att.ConstructorArguments[0];
                                                DodajElement(type.Value.ToString(), ((DateTime)val).ToString("yyyy-MM-dd HH:mm:ss"));
                                            }
                                            else if (val.GetType() == typeof(bool))
                                            {
                                                var b = (bool)val;
                                                var type = att.ConstructorArguments[0];
                                                DodajElement(type.Value.ToString(), (b ? "TAK" : "NIE"));
                                            }
                                            else if (val.GetType() == typeof(decimal))
                                            {
                                                var type = att.ConstructorArguments[0];
                                                DodajElement(type.Value.ToString(), ((decimal)val).ToString("0.00"));
                                            }
                                            else if (val.GetType() == typeof(int))
                                            {
                                                var type = att.ConstructorArguments[0];
                                                DodajElement(type.Value.ToString(), val.ToString());
                                            }
                                            else
                                            {
                                                var type = att.ConstructorArguments[0];
                                                DodajElement(type.Value.ToString(), val.ToString());
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
            }
        }

        /// <summary>
        /// Renders collected values as text, one line per remark definition for this shop in
        /// u_Kolejnosc order. receipt takes precedence over invoice, and with neither flag the
        /// definitions marked u_Widok are used. withoutNewline joins lines with commas instead of
        /// Environment.NewLine. On an exception it returns whatever text was built so far, possibly
        /// empty.
        /// </summary>
        public string Stworz(int sklepId, bool withoutNewline, bool receipt = false, bool invoice = false)
        {
            string Res = string.Empty;

            // Saved so the finally block can switch the shared connection back even if a query
            // fails.
            string oldDatabase = Conn.Database;
            try
            {
                Conn.ChangeDatabase(EmoBaza);
                using (emo.Context.dcDataContext dc = new emo.Context.dcDataContext(Conn))
                {
                    // The context reuses the caller's connection, so it must be enlisted in the
                    // open transaction; otherwise commands on that connection fail.
                    dc.Transaction = Trans;
                    List<slownik_uwag> lstFields = new List<slownik_uwag>();
                    if (receipt)
                    {
                        // In this projection, klucz is the dictionary name matched against
                        // collected keys, while wartosc holds u_Tekst, the label printed before
                        // the value; null flags become false.
                        lstFields = dc.uwagis.Where(a => a.u_Sklep == IdUstawienia && a.u_Paragon == true).OrderBy(a => a.u_Kolejnosc).Select(a => new slownik_uwag
                        {
                            bezKlucza = a.u_BezPola ?? false,
                            klucz = a.sl_uwagi.us_Nazwa,
                            PoleWlasne = a.u_PoleWlasne,
                            wartosc = a.u_Tekst,
                            All = a.u_All ?? false
                        }).ToList();
                    }
                    else if (invoice)
                    {
                        lstFields = dc.uwagis.Where(a => a.u_Sklep == IdUstawienia && a.u_Faktura == true).OrderBy(a => a.u_Kolejnosc).Select(a => new slownik_uwag
                        {
                            bezKlucza = a.u_BezPola ?? false,
                            klucz = a.sl_uwagi.us_Nazwa,
                            PoleWlasne = a.u_PoleWlasne,
                            wartosc = a.u_Tekst,
                            All = a.u_All ?? false
                        }).ToList();
                    }
                    else
                    {
                        lstFields = dc.uwagis.Where(a => a.u_Sklep == IdUstawienia && a.u_Widok == true).OrderBy(a => a.u_Kolejnosc).Select(a => new slownik_uwag
                        {
                            bezKlucza = a.u_BezPola ?? false,
                            klucz = a.sl_uwagi.us_Nazwa,
                            PoleWlasne = a.u_PoleWlasne,
                            wartosc = a.u_Tekst,
                            All = a.u_All ?? false
                        }).ToList();
                    }

                    // DodajPola runs while Conn is still switched to EmoBaza. Its entries are
                    // appended after the database definitions, so additional fields print last.
                    if (AdditionalValues.Count > 0)
                    {
                        var lstuwagi = DodajPola();
                        if (lstuwagi.Count > 0)
                        {
                            lstFields.AddRange(lstuwagi);
                        }
                    }

                    foreach (slownik_uwag su in lstFields)
                    {
                        // A definition tied to a custom field sends its collected value to
                        // UwagiPoleWlasne; a missing or empty value adds no pair.
                        if (!string.IsNullOrEmpty(su.PoleWlasne))
                        {
                            slownik_uwag uw = UwagiLista.Where(u => u.klucz == su.klucz).FirstOrDefault();
                            if (uw != null && !string.IsNullOrEmpty(uw.wartosc))
                            {
                                UwagiPoleWlasne.Add(new UwagiPolaWlasne
                                {
                                    Pole = su.PoleWlasne,
                                    Wartosc = uw.wartosc
                                });
                            }
                        }
                        // Text output covers definitions without a custom field plus those with
                        // All set, which therefore appear in both places.
                        if (string.IsNullOrEmpty(su.PoleWlasne) || su.All)
                            Res += Linia(su.klucz, su.wartosc, su.bezKlucza, withoutNewline);
                    }
                    // Every line ends in a comma in this mode, so trailing commas are removed; for
                    // example, "A: 1,B: 2," becomes "A: 1,B: 2".
                    if (withoutNewline)
                    {
                        Res = Res.TrimEnd(',');
                    }
                }
                // Drops the final line break: with "\r\n" as the separator, "A: 1\r\nB: 2\r\n"
                // first loses its trailing \n and then its \r.
                Res = Res.TrimEnd('\n').TrimEnd('\r');
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
            }
            finally
            {
                // Restores the caller's database even after a failure, so later commands on Conn
                // run against the database the caller expects.
                Conn.ChangeDatabase(oldDatabase);
            }

            return Res;
        }

        /// <summary>
        /// Reads this shop's additional field definitions that are flagged for export or for
        /// remarks. For each one with a non-empty value in AdditionalValues, it builds a definition
        /// whose label is the field name and records the value through DodajElement or
        /// UwagiPoleWlasne. Exceptions are swallowed and the entries built so far are returned.
        /// </summary>
        private List<slownik_uwag> DodajPola()
        {
            List<slownik_uwag> list = new List<slownik_uwag>();
            try
            {
                using (SqlCommand cmd = new SqlCommand("SELECT addf_ShopId, addf_Name, addf_PoleWlasne, addf_Export, addf_Uwagi, addf_Type FROM additional_fields WHERE addf_Sklep = @sklep AND (addf_Export = 1 OR addf_Uwagi = 1)", Conn, Trans))
                {
                    cmd.Parameters.AddWithValue("@sklep", IdUstawienia);
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Null columns fall back to empty strings or false, so a row
                            // containing nulls is still processed.
                            string shopId = reader["addf_ShopId"] as string ?? "";
                            string name = reader["addf_Name"] as string ?? "";
                            string poleWlasne = reader["addf_PoleWlasne"] as string ?? "";
                            bool export = reader["addf_Export"] != DBNull.Value ? (bool)reader["addf_Export"] : false;
                            bool uwagi = reader["addf_Uwagi"] != DBNull.Value ? (bool)reader["addf_Uwagi"] : false;
                            string type = reader["addf_Type"] as string ?? "";

                            // Only the first caller value whose SKU equals addf_ShopId is used;
                            // rows with no match or an empty value add nothing.
                            var fld = AdditionalValues.Where(a => a.SKU == shopId).FirstOrDefault();

                            if (fld != null && !string.IsNullOrEmpty(fld.ValueField))
                            {
                                // A whole-number value is taken as a Unix timestamp and rewritten
                                // as yyyy-MM-dd inside the caller's own Fields object. A value
                                // that does not parse as int, such as one already converted, is
                                // left unchanged.
                                if (type == "date")
                                {
                                    int timestamp = 0;
                                    if (int.TryParse(fld.ValueField, out timestamp))
                                    {
                                        var converted = bralaVik.Helpers.DateTimeHelper.UnixTimestampToDateTime(timestamp);
                                        fld.ValueField = converted.ToString("yyyy-MM-dd");
                                    }
                                }

                                // Exported fields with a custom field name go straight into
                                // UwagiPoleWlasne. They also appear in the text only when
                                // addf_Uwagi is set, because All carries that flag and only then
                                // is a value recorded for Linia to find.
                                if (export && !string.IsNullOrEmpty(poleWlasne))
                                {
                                    list.Add(new slownik_uwag
                                    {
                                        All = uwagi,
                                        bezKlucza = false,
                                        klucz = name,
                                        PoleWlasne = poleWlasne,
                                        wartosc = name
                                    });
                                    UwagiPoleWlasne.Add(new UwagiPolaWlasne() { Pole = poleWlasne, Wartosc = fld.ValueField });

                                    if (uwagi)
                                        DodajElement(name, fld.ValueField);
                                }
                                else
                                {
                                    list.Add(new slownik_uwag
                                    {
                                        All = false,
                                        bezKlucza = false,
                                        klucz = name,
                                        PoleWlasne = string.Empty,
                                        wartosc = name
                                    });

                                    // A text-only entry printed as "name: value". If the document
                                    // already supplied a value under the same name, DodajElement
                                    // keeps that earlier value.
                                    DodajElement(name, fld.ValueField);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return list;
        }

        /// <summary>
        /// Formats one line from the value collected under _klucz, prefixed by the label _value and
        /// a colon unless _bezKlucza is set. For example, label "Tel" with collected value "123"
        /// gives "Tel: 123" plus the separator. Returns an empty string when no value was collected
        /// for the key.
        /// </summary>
        private string Linia(string _klucz, string _value, bool _bezKlucza, bool _withOutNewLine)
        {
            string Res = string.Empty;
            string newline = Environment.NewLine;
            if (_withOutNewLine)
            {
                // Comma mode; Stworz trims the last comma afterwards.
                newline = ",";
            }
            slownik_uwag linia = null;

            // DodajElement keeps keys unique, so this count is zero or one.
            if (UwagiLista.Where(u => u.klucz == _klucz).Count() == 1)
            {
                linia = UwagiLista.Where(u => u.klucz == _klucz).FirstOrDefault();
            }
            if (linia != null)
            {
                if (_bezKlucza)
                {
                    Res = (linia.wartosc != string.Empty ? string.Format("{0}{1}", linia.wartosc, newline) : string.Empty);
                }
                else
                {
                    Res = (linia.wartosc != string.Empty ? string.Format("{0}: {1}{2}", _value, linia.wartosc, newline) : string.Empty);
                }
            }
            else
            {
                Res = string.Empty;
            }
            return Res;
        }

        /// <summary>
        /// Adds a key/value pair to the collected values, ignoring null or empty values. If the key
        /// already exists, the first value stays, so adding ("Tel","1") and then ("Tel","2") keeps
        /// "1".
        /// </summary>
        public void DodajElement(string key, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                slownik_uwag element = new slownik_uwag();
                element.klucz = key;
                element.wartosc = value;
                if (UwagiLista.Where(a => a.klucz == key).Count() == 0)
                {
                    UwagiLista.Add(element);
                }
            }
        }
    }

    /// <summary>
    /// One remark entry used in two ways. In UwagiLista, wartosc is the collected value; in the
    /// definition lists from Stworz and DodajPola, wartosc is the label text and klucz is the key
    /// to look up.
    /// </summary>
    class slownik_uwag
    {
        /// <summary>
        /// When set, an entry tied to a custom field is also printed in the text.
        /// </summary>
        public bool All { get; set; }
        /// <summary>
        /// Prints the value alone, without the label and colon.
        /// </summary>
        public bool bezKlucza { get; set; }
        public string klucz { get; set; }
        public string wartosc { get; set; }
        /// <summary>
        /// Name of the custom field that receives the value; empty means the entry is text only.
        /// </summary>
        public string PoleWlasne { get; set; }
    }

    /// <summary>
    /// Custom field name and value pair handed to the caller through UwagiPoleWlasne.
    /// </summary>
    public class UwagiPolaWlasne
    {
        public string Pole { get; set; }
        public string Wartosc { get; set; }
        public bool AddValue { get; set; }
    }

    public static class StringExtension
    {
        /// <summary>
        /// Parses with invariant rules except for the given decimal separator; a clone is changed
        /// because the invariant culture is read-only. NumberStyles.Any also accepts signs,
        /// currency symbols and whitespace. A failed parse returns 0, so "abc" gives 0 while
        /// "12.50".ToDecimal(".") gives 12.50.
        /// </summary>
        public static decimal ToDecimal(this string str, string separator = ",")
        {
            decimal wartosc = 0;
            System.Globalization.CultureInfo invariantFormat = System.Globalization.CultureInfo.InvariantCulture.Clone() as System.Globalization.CultureInfo;
            invariantFormat.NumberFormat.NumberDecimalSeparator = separator;
            decimal.TryParse(str, System.Globalization.NumberStyles.Any, invariantFormat, out wartosc);
            return wartosc;
        }
    }

    internal static class Extensions
    {
        /// <summary>
        /// Copies the items into a typed list whose capacity is preset to the count; the foreach
        /// cast throws InvalidCastException at the first item that is not a T.
        /// </summary>
        public static List<T> ToList<T>(this ArrayList arrayList)
        {
            List<T> retVal = new List<T>(arrayList.Count);
            foreach (T item in arrayList)
            {
                retVal.Add(item);
            }
            return retVal;
        }
    }
}
