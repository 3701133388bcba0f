/*
 * Reads products, product sets and marketplace offer rows from an SQL Server database by building
 * raw SQL text and running it through Entity Framework's Database.SqlQuery, each read inside a
 * read-uncommitted TransactionScope. Produkty turns the Wlasciwosci settings into SQL fragments
 * and writes the normalised values back into Wlasciwosci. It then splices GetQueryStan's stock
 * CASE expressions into the caller's template and fills every placeholder with one String.Format
 * call. Allegro builds its own statement from SQLCenaKupTeraz and SQLIlosc. Caught failures leave
 * their message in ErrMsg, and Produkty, Zestawy and Allegro also log it when evLog is set.
 */
using bralaVik;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using bralaVik.model;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Mapping;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Transactions;
using System.Windows.Forms.VisualStyles;

namespace lormeVan.Get.Produkty
{
    /// <summary>
    /// Its public properties must be set before any query method runs: each method builds its own
    /// model from ConnStr, and Produkty takes all its choices from Wlasciwosci.
    /// </summary>
    class SubiektGT:IProdukty
    {
        private string wymuszenieLiczeniaKompletow = @"  CASE when tw_Rodzaj <> 8 then cast('-1' as int) 
                 WHEN [pro_Typ] IS NULL or pro_Typ = -1 THEN 0 ELSE [pro_Typ] END ";

        #region Interface
        /// <summary>
        /// Holds the message of the last exception caught by a query method. Nothing here resets it
        /// on success, so it keeps that text until another failure overwrites it.
        /// </summary>
        public string ErrMsg { get; set; }
     
        /// <summary>
        /// Settings read by Produkty. Produkty also rewrites many of these fields (defaults, pw.
        /// prefixes, join strings), so after one call the object holds the SQL-ready values rather
        /// than the values first supplied.
        /// </summary>
        public Properties Wlasciwosci { get; set; }

        /// <summary>
        /// Connection string handed to every new modelRegistry; each query method creates and
        /// disposes its own model with it.
        /// </summary>
        public string ConnStr { get; set; }

        /// <summary>
        /// Optional; when null, failures are kept only in ErrMsg.
        /// </summary>
        public EventLogHelper evLog { get; set; }

        /// <summary>
        /// Adds the UTF-16 code values of every character in dbName, e.g. "ab" gives 97 + 98 = 195.
        /// An empty name gives 0 and a null name throws. Names with the same characters in another
        /// order, such as "ab" and "ba", give the same number.
        /// </summary>
        public static int GetNumber(string dbName)
        {
            int wynik = 0;
            foreach (char c in dbName.ToCharArray())
            {
                wynik = wynik + Convert.ToInt32(c);
            }
            return wynik;
        }

        /// <summary>
        /// Query is a composite format string that may hold the markers [1-qty] to [4-qty] and
        /// positional placeholders {0} to {87}; any literal brace in it must be doubled because
        /// String.Format fills it. Returns the rows mapped to ProductViewModel, or null when
        /// anything throws.
        /// </summary>
        public List<ProductViewModel> Produkty(string Query)
        {
            var produkty = new List<ProductViewModel>();

            try
            {
                // The scope is disposed before the model. ReadUncommitted lets the reads run
                // without waiting on writers' locks. The produkty_zmiana update below runs in this
                // same ambient transaction, so it is undone if the scope ends before Complete.
                using (modelRegistry modelRegistry = new modelRegistry(ConnStr))
                using (var transaction = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
                {
                    // A setting that names a pw_Dane column (text containing "pwd_") needs the
                    // LEFT JOIN on pw_Dane. The same join string is assigned again wherever
                    // another field turns out to use pwd_, so repeated assignment changes nothing.
                    // Nazwa, Symbol, EmoStan and _dostepnoscOpis are not prefixed with pw., so
                    // they are used exactly as written.
                    if (Wlasciwosci.Pola.Nazwa.Contains("pwd_") || Wlasciwosci.Pola.Symbol.Contains("pwd_") ||
                        Wlasciwosci.Pola.Lokalizacja.Contains("pwd_") || Wlasciwosci.EmoStan.Contains("pwd_") ||
                        Wlasciwosci._dostepnoscOpis.Contains("pwd_"))
                    {
                        Wlasciwosci.innerPW = "LEFT JOIN pw_Dane pw on (tw_Id= pw.pwd_IdObiektu and pw.pwd_TypObiektu=-14)";
                    }

                        // Producer source column: empty falls back to a1.adr_Nazwa, and a pwd_
                        // name is qualified with the pw alias, e.g. pwd_X becomes pw.pwd_X.
                        // _innyProducent is checked afterwards and overrides both with grt_Nazwa.
                        if (Wlasciwosci._stringProducent == String.Empty)
                            Wlasciwosci._stringProducent = "a1.adr_Nazwa";
                        else if (Wlasciwosci._stringProducent.Contains("pwd_"))
                        {
                            Wlasciwosci._stringProducent = string.Format("pw.{0}", Wlasciwosci._stringProducent);
                            Wlasciwosci.innerPW = "LEFT JOIN pw_Dane pw on (tw_Id= pw.pwd_IdObiektu and pw.pwd_TypObiektu=-14)";
                        }

                        if (Wlasciwosci._innyProducent)
                            Wlasciwosci._stringProducent = "grt_Nazwa";

                        // "Brak" or empty becomes the SQL literal '0', and anything else is kept
                        // as given. The later test for "0" when filling {10} does not match the
                        // quoted '0', so that literal reaches the SQL unchanged.
                        if (Wlasciwosci._dostepnoscOpis == "Brak" || Wlasciwosci._dostepnoscOpis == String.Empty)
                            Wlasciwosci._dostepnoscOpis = "'0'";
                        else
                        {
                            Wlasciwosci._dostepnoscOpis = string.Format("{0}", Wlasciwosci._dostepnoscOpis);
                        }

                    // Each enabled filter adds an INNER JOIN to the ralrotro filtr table for this
                    // shop (filtr_Sklep = IdUstawienia). Only products whose producer (filtr_Typ
                    // 1), supplier (2) or group (3) is listed there remain, and enabled filters
                    // combine, so producer and group must then both be listed. The producer join
                    // resolves the contractor to its adr__Ewid row with adr_TypAdresu 1 and
                    // matches that address id.
                    if (Wlasciwosci._filtrProducent)
                    {
                        Wlasciwosci._filtrSQL = $@"INNER JOIN kh__kontrahent f1a on (tw_IdProducenta = f1a.kh_Id) INNER JOIN adr__Ewid f1b on (f1b.adr_IdObiektu = f1a.kh_Id and f1b.adr_TypAdresu=1) INNER JOIN ralrotro.dbo.filtr f1 on (f1.filtr_SubiektId = f1b.adr_Id and f1.filtr_Typ = 1 and f1.filtr_Sklep = {Wlasciwosci.SQLParam.IdUstawienia}) ";
                    }

                    // The supplier and group joins are appended with +=, so when the producer
                    // filter is off they extend whatever _filtrSQL already holds.
                    if (Wlasciwosci._filtrDostawca)
                    {
                        Wlasciwosci._filtrSQL += $@"INNER JOIN kh__kontrahent f2a on (tw_IdPodstDostawca = f2a.kh_Id) INNER JOIN adr__Ewid f2b on (f2b.adr_IdObiektu = f2a.kh_Id and f2b.adr_TypAdresu=1) INNER JOIN ralrotro.dbo.filtr f2 on (f2.filtr_SubiektId = f2b.adr_Id and f2.filtr_Typ = 2 and f2.filtr_Sklep = {Wlasciwosci.SQLParam.IdUstawienia}) ";
                    }

                    if (Wlasciwosci._filtrGrupa)
                    {
                        Wlasciwosci._filtrSQL += $@"INNER JOIN ralrotro.dbo.filtr f3 on (f3.filtr_SubiektId = tw_IdGrupa and f3.filtr_Typ = 3 and f3.filtr_Sklep = {Wlasciwosci.SQLParam.IdUstawienia}) ";
                    }

                    // Only when _sello is set and a database name is given: joins the items linked
                    // to the stock row's product and their auctions whose end date has not passed.
                    // This exposes au_Quantity, which the _sello stock formula passed as {31}
                    // subtracts.
                    if(Wlasciwosci._sello && Wlasciwosci._selloDB != String.Empty)
                    {
                        Wlasciwosci._selloSQL = $@"LEFT JOIN {Wlasciwosci._selloDB}.dbo.it__Item on(st_TowId=it_ExternalItemId and it_Linked=1) LEFT JOIN {Wlasciwosci._selloDB}.dbo.au__Auction on(au_ProductId=it_Id and ((au_EndDate is not null) and (GETDATE() <= au_EndDate)))";
                    }

                        Wlasciwosci.Cenniki.Detal.Replace("CenaNetto", "CenaBrutto");

                        // Text column defaults: innePole empty or "0" reads tw_Pole1, and empty
                        // Nazwa and Symbol read tw_Nazwa and tw_Symbol.
                        if (Wlasciwosci.Pola.innePole == String.Empty || Wlasciwosci.Pola.innePole == "0")
                            Wlasciwosci.Pola.innePole = "tw_Pole1";

                        if (Wlasciwosci.Pola.Nazwa == String.Empty)
                            Wlasciwosci.Pola.Nazwa = "tw_Nazwa";

                        if (Wlasciwosci.Pola.Symbol == String.Empty)
                            Wlasciwosci.Pola.Symbol = "tw_Symbol";

                        // An empty retail level defaults to CenaNetto1. "0" is kept as the
                        // no-price-list marker, which the format arguments later turn into the
                        // CenaNetto0 column or the number 0.
                        if (Wlasciwosci.Cenniki.Detal == String.Empty)
                            Wlasciwosci.Cenniki.Detal = "CenaNetto1";
                        else if (Wlasciwosci.Cenniki.Detal == "0")
                            Wlasciwosci.Cenniki.Detal = "0";

                        // The remaining price levels default to the same "0" marker.
                        if (Wlasciwosci.Cenniki.CenaPromo == String.Empty)
                            Wlasciwosci.Cenniki.CenaPromo = "0";

                        if (Wlasciwosci.Cenniki.Hurt == String.Empty)
                            Wlasciwosci.Cenniki.Hurt = "0";

                        if (Wlasciwosci.Cenniki.SRP == String.Empty)
                            Wlasciwosci.Cenniki.SRP = "0";

                        if (Wlasciwosci.Cenniki.Poziom3 == String.Empty)
                            Wlasciwosci.Cenniki.Poziom3 = "0";

                        if (Wlasciwosci.Cenniki.Poziom4 == String.Empty)
                            Wlasciwosci.Cenniki.Poziom4 = "0";

                        if (Wlasciwosci.Cenniki.Poziom5 == String.Empty)
                            Wlasciwosci.Cenniki.Poziom5 = "0";

                        if (Wlasciwosci.Cenniki.Poziom6 == String.Empty)
                            Wlasciwosci.Cenniki.Poziom6 = "0";

                        if (Wlasciwosci.Cenniki.Poziom7 == String.Empty)
                            Wlasciwosci.Cenniki.Poziom7 = "0";

                        if (Wlasciwosci.Cenniki.Poziom8 == String.Empty)
                            Wlasciwosci.Cenniki.Poziom8 = "0";

                        if (Wlasciwosci.Cenniki.Poziom9 == String.Empty)
                            Wlasciwosci.Cenniki.Poziom9 = "0";

                        // Weight falls back to the tw_Masa column.
                        if (Wlasciwosci.Pola.Waga == String.Empty)
                            Wlasciwosci.Pola.Waga = "tw_Masa";

                        // Flag-like fields follow one rule. Empty or "0" becomes the SQL literal '
                        // ' (one space), and a pwd_ column gets the pw. prefix and switches on the
                        // pw_Dane join. Any other value is used as a raw SQL expression.
                        if (Wlasciwosci.Pola.Nowosc == String.Empty || Wlasciwosci.Pola.Nowosc == "0")
                            Wlasciwosci.Pola.Nowosc = "' '";
                        else
                            if (Wlasciwosci.Pola.Nowosc.Contains("pwd_"))
                        {
                            Wlasciwosci.Pola.Nowosc = string.Format("pw.{0}", Wlasciwosci.Pola.Nowosc);
                            Wlasciwosci.innerPW = "LEFT JOIN pw_Dane pw on (tw_Id= pw.pwd_IdObiektu and pw.pwd_TypObiektu=-14)";
                        }

                        // Promocja must be normalised here before the promotion end date below,
                        // because that step tests for the exact text "' '".
                        if (Wlasciwosci.Pola.Promocja == String.Empty || Wlasciwosci.Pola.Promocja == "0")
                            Wlasciwosci.Pola.Promocja = "' '";
                        else
                            if (Wlasciwosci.Pola.Promocja.Contains("pwd_"))
                        {
                            Wlasciwosci.Pola.Promocja = string.Format("pw.{0}", Wlasciwosci.Pola.Promocja);
                            Wlasciwosci.innerPW = "LEFT JOIN pw_Dane pw on (tw_Id= pw.pwd_IdObiektu and pw.pwd_TypObiektu=-14)";
                        }

                        if (Wlasciwosci.Pola.Start == String.Empty || Wlasciwosci.Pola.Start == "0")
                            Wlasciwosci.Pola.Start = "' '";
                        else
                            if (Wlasciwosci.Pola.Start.Contains("pwd_"))
                        {
                            Wlasciwosci.Pola.Start = string.Format("pw.{0}", Wlasciwosci.Pola.Start);
                            Wlasciwosci.innerPW = "LEFT JOIN pw_Dane pw on (tw_Id= pw.pwd_IdObiektu and pw.pwd_TypObiektu=-14)";
                        }

                        if (Wlasciwosci.Pola.Bestseller == String.Empty || Wlasciwosci.Pola.Bestseller == "0")
                            Wlasciwosci.Pola.Bestseller = "' '";
                        else
                            if (Wlasciwosci.Pola.Bestseller.Contains("pwd_"))
                        {
                            Wlasciwosci.Pola.Bestseller = string.Format("pw.{0}", Wlasciwosci.Pola.Bestseller);
                            Wlasciwosci.innerPW = "LEFT JOIN pw_Dane pw on (tw_Id= pw.pwd_IdObiektu and pw.pwd_TypObiektu=-14)";
                        }

                        if (Wlasciwosci.Pola.Zapowiedz == String.Empty || Wlasciwosci.Pola.Zapowiedz == "0")
                            Wlasciwosci.Pola.Zapowiedz = "' '";
                        else
                            if (Wlasciwosci.Pola.Zapowiedz.Contains("pwd_"))
                        {
                            Wlasciwosci.Pola.Zapowiedz = string.Format("pw.{0}", Wlasciwosci.Pola.Zapowiedz);
                            Wlasciwosci.innerPW = "LEFT JOIN pw_Dane pw on (tw_Id= pw.pwd_IdObiektu and pw.pwd_TypObiektu=-14)";
                        }

                        if (Wlasciwosci.Pola.Dostawa == String.Empty || Wlasciwosci.Pola.Dostawa == "0")
                            Wlasciwosci.Pola.Dostawa = "' '";
                        else
                            if (Wlasciwosci.Pola.Dostawa.Contains("pwd_"))
                        {
                            Wlasciwosci.Pola.Dostawa = string.Format("pw.{0}", Wlasciwosci.Pola.Dostawa);
                            Wlasciwosci.innerPW = "LEFT JOIN pw_Dane pw on (tw_Id= pw.pwd_IdObiektu and pw.pwd_TypObiektu=-14)";
                        }

                        if (Wlasciwosci.Pola.Wyprzedaz == String.Empty || Wlasciwosci.Pola.Wyprzedaz == "0")
                            Wlasciwosci.Pola.Wyprzedaz = "' '";
                        else
                            if (Wlasciwosci.Pola.Wyprzedaz.Contains("pwd_"))
                        {
                            Wlasciwosci.Pola.Wyprzedaz = string.Format("pw.{0}", Wlasciwosci.Pola.Wyprzedaz);
                            Wlasciwosci.innerPW = "LEFT JOIN pw_Dane pw on (tw_Id= pw.pwd_IdObiektu and pw.pwd_TypObiektu=-14)";
                        }

                        if (Wlasciwosci.Pola.Spedytor == String.Empty || Wlasciwosci.Pola.Spedytor == "0")
                            Wlasciwosci.Pola.Spedytor = "' '";
                        else
                            if (Wlasciwosci.Pola.Spedytor.Contains("pwd_"))
                        {
                            Wlasciwosci.Pola.Spedytor = string.Format("pw.{0}", Wlasciwosci.Pola.Spedytor);
                            Wlasciwosci.innerPW = "LEFT JOIN pw_Dane pw on (tw_Id= pw.pwd_IdObiektu and pw.pwd_TypObiektu=-14)";
                        }

                        // Gabaryt and Negocjacja follow the flag rule and fill {59} and {62}.
                        if (Wlasciwosci.Pola.Gabaryt == String.Empty ||Wlasciwosci.Pola.Gabaryt == "0")
                            Wlasciwosci.Pola.Gabaryt = "' '";
                        else
                            if (Wlasciwosci.Pola.Gabaryt.Contains("pwd_"))
                        {
                            Wlasciwosci.Pola.Gabaryt = string.Format("pw.{0}", Wlasciwosci.Pola.Gabaryt);
                            Wlasciwosci.innerPW = "LEFT JOIN pw_Dane pw on (tw_Id= pw.pwd_IdObiektu and pw.pwd_TypObiektu=-14)";
                        }

                        if (Wlasciwosci.Pola.Negocjacja == String.Empty || Wlasciwosci.Pola.Negocjacja == "0")
                            Wlasciwosci.Pola.Negocjacja = "' '";
                        else
                            if (Wlasciwosci.Pola.Negocjacja.Contains("pwd_"))
                        {
                            Wlasciwosci.Pola.Negocjacja = string.Format("pw.{0}", Wlasciwosci.Pola.Negocjacja);
                            Wlasciwosci.innerPW = "LEFT JOIN pw_Dane pw on (tw_Id= pw.pwd_IdObiektu and pw.pwd_TypObiektu=-14)";
                        }

                    // Lokalizacja follows the flag rule and fills {67}.
                    if (Wlasciwosci.Pola.Lokalizacja == String.Empty || Wlasciwosci.Pola.Lokalizacja == "0")
                            Wlasciwosci.Pola.Lokalizacja = "' '";
                        else
                            if (Wlasciwosci.Pola.Lokalizacja.Contains("pwd_"))
                        {
                            Wlasciwosci.Pola.Lokalizacja = string.Format("pw.{0}", Wlasciwosci.Pola.Lokalizacja);
                            Wlasciwosci.innerPW = "LEFT JOIN pw_Dane pw on (tw_Id= pw.pwd_IdObiektu and pw.pwd_TypObiektu=-14)";
                        }

                        // The three dimension fields default to '' (an empty literal) rather than
                        // the one-space literal the flag fields get; they fill {68} to {70}.
                        if (Wlasciwosci.Pola.Wysokosc == String.Empty || Wlasciwosci.Pola.Wysokosc == "0")
                            Wlasciwosci.Pola.Wysokosc = "''";
                        else
                            if (Wlasciwosci.Pola.Wysokosc.Contains("pwd_"))
                        {
                            Wlasciwosci.Pola.Wysokosc = string.Format("pw.{0}", Wlasciwosci.Pola.Wysokosc);
                            Wlasciwosci.innerPW = "LEFT JOIN pw_Dane pw on (tw_Id= pw.pwd_IdObiektu and pw.pwd_TypObiektu=-14)";
                        }

                        if (Wlasciwosci.Pola.Glebokosc == String.Empty || Wlasciwosci.Pola.Glebokosc == "0")
                            Wlasciwosci.Pola.Glebokosc = "''";
                        else
                            if (Wlasciwosci.Pola.Glebokosc.Contains("pwd_"))
                        {
                            Wlasciwosci.Pola.Glebokosc = string.Format("pw.{0}", Wlasciwosci.Pola.Glebokosc);
                            Wlasciwosci.innerPW = "LEFT JOIN pw_Dane pw on (tw_Id= pw.pwd_IdObiektu and pw.pwd_TypObiektu=-14)";
                        }

                        if (Wlasciwosci.Pola.Szerokosc == String.Empty || Wlasciwosci.Pola.Szerokosc == "0")
                            Wlasciwosci.Pola.Szerokosc = "''";
                        else
                            if (Wlasciwosci.Pola.Szerokosc.Contains("pwd_"))
                        {
                            Wlasciwosci.Pola.Szerokosc = string.Format("pw.{0}", Wlasciwosci.Pola.Szerokosc);
                            Wlasciwosci.innerPW = "LEFT JOIN pw_Dane pw on (tw_Id= pw.pwd_IdObiektu and pw.pwd_TypObiektu=-14)";
                        }

                        // Extra fields 1 to 4 follow the flag rule and fill {81} to {84}.
                        if (Wlasciwosci.Pola.PoleDodatkowe1 == String.Empty || Wlasciwosci.Pola.PoleDodatkowe1 == "0")
                            Wlasciwosci.Pola.PoleDodatkowe1 = "' '";
                        else
                            if (Wlasciwosci.Pola.PoleDodatkowe1.Contains("pwd_"))
                        {
                            Wlasciwosci.Pola.PoleDodatkowe1 = string.Format("pw.{0}", Wlasciwosci.Pola.PoleDodatkowe1);
                            Wlasciwosci.innerPW = "LEFT JOIN pw_Dane pw on (tw_Id= pw.pwd_IdObiektu and pw.pwd_TypObiektu=-14)";
                        }

                        if (Wlasciwosci.Pola.PoleDodatkowe2 == String.Empty || Wlasciwosci.Pola.PoleDodatkowe2 == "0")
                            Wlasciwosci.Pola.PoleDodatkowe2 = "' '";
                        else
                            if (Wlasciwosci.Pola.PoleDodatkowe2.Contains("pwd_"))
                        {
                            Wlasciwosci.Pola.PoleDodatkowe2 = string.Format("pw.{0}", Wlasciwosci.Pola.PoleDodatkowe2);
                            Wlasciwosci.innerPW = "LEFT JOIN pw_Dane pw on (tw_Id= pw.pwd_IdObiektu and pw.pwd_TypObiektu=-14)";
                        }

                        if (Wlasciwosci.Pola.PoleDodatkowe3 == String.Empty || Wlasciwosci.Pola.PoleDodatkowe3 == "0")
                            Wlasciwosci.Pola.PoleDodatkowe3 = "' '";
                        else
                            if (Wlasciwosci.Pola.PoleDodatkowe3.Contains("pwd_"))
                        {
                            Wlasciwosci.Pola.PoleDodatkowe3 = string.Format("pw.{0}", Wlasciwosci.Pola.PoleDodatkowe3);
                            Wlasciwosci.innerPW = "LEFT JOIN pw_Dane pw on (tw_Id= pw.pwd_IdObiektu and pw.pwd_TypObiektu=-14)";
                        }

                        if (Wlasciwosci.Pola.PoleDodatkowe4 == String.Empty || Wlasciwosci.Pola.PoleDodatkowe4 == "0")
                            Wlasciwosci.Pola.PoleDodatkowe4 = "' '";
                        else
                            if (Wlasciwosci.Pola.PoleDodatkowe4.Contains("pwd_"))
                        {
                            Wlasciwosci.Pola.PoleDodatkowe4 = string.Format("pw.{0}", Wlasciwosci.Pola.PoleDodatkowe4);
                            Wlasciwosci.innerPW = "LEFT JOIN pw_Dane pw on (tw_Id= pw.pwd_IdObiektu and pw.pwd_TypObiektu=-14)";
                        }

                    string inner_zmiany = String.Empty;
                        // Default difference flag is a constant false bit; it fills {55}.
                        string WarunekRoznic = "cast (0 as bit) ";
                        // With tylkoZaktualizowane, every produkty_zmiana row of this shop is
                        // first stamped with the batch number PaczkaAktualizowanych. The INNER
                        // JOIN then keeps only products that have a row in that batch, because
                        // @sklep and @p11 later bind to the shop id and the same batch number. The
                        // update must run before the select and inside the same scope.
                        if (Wlasciwosci.SQLParam.tylkoZaktualizowane)
                        {
                            inner_zmiany = " Inner JOIN ralrotro.dbo.produkty_zmiana on (pz_Sklep=@sklep and tw_Id=pz_Subiekt and pz_Paczka=@p11) ";
                            modelRegistry.Database.ExecuteSqlCommand("Update ralrotro.dbo.produkty_zmiana set pz_Paczka = @p1 Where pz_Sklep = @p0", Wlasciwosci.SQLParam.IdUstawienia, Wlasciwosci.PaczkaAktualizowanych);
                        }
                        else if (Wlasciwosci.ProduktRoznica)
                        {
                            // Reached only without tylkoZaktualizowane, since this is an else
                            // branch. The flag becomes 1 when psk_Ilosc differs from Stan, when
                            // the stored price rounded to two places differs from Netto outside a
                            // promotion, or when it differs from CenaPromo during one. For
                            // example, psk_Cena 19.994 and Netto 19.99 both round to 19.99 and
                            // count as equal.
                            WarunekRoznic = "cast(case when [psk_Ilosc]<>[Stan] or (Round([psk_Cena],2)<>Round([Netto],2) and Promocja=0) or (Promocja=1 and Round([psk_Cena],2)<>Round([CenaPromo],2))  ";
                            // A positive ProduktyRoznicaCzas also flags rows whose psk_Modyfikacja
                            // is at least that many units old, in the unit Pomoc.WybierzCzas gives
                            // for ProduktRoznicaJednostka. The clause goes in before the closing
                            // then, so it joins the same OR chain.
                            if(Wlasciwosci.ProduktyRoznicaCzas > 0)
                            {
                                WarunekRoznic += $" or DATEDIFF({Pomoc.WybierzCzas(Wlasciwosci.ProduktRoznicaJednostka)},  psk_Modyfikacja, GETDATE() ) >= {Wlasciwosci.ProduktyRoznicaCzas} ";
                            }
                            WarunekRoznic += " then 1 else 0 end as bit) ";
                        }
                        // Four CASE strings for the promotion price: 1 and 2 hold the retail price
                        // net and gross, 3 and 4 the wholesale one. They stay empty unless
                        // promocjaSubiekt is set.
                        string PowodWycofaniaWrodzaju8SQLString1 = String.Empty;
                        string PowodWycofaniaWrodzaju8SQLString2 = String.Empty;
                        string PowodWycofaniaWrodzaju8SQLString3 = String.Empty;
                        string PowodWycofaniaWrodzaju8SQLString4 = String.Empty;

                        // Promotion end expression for {52}, by default a point 20 years before
                        // the query runs. innyPromoDays fills {87} and stays 0 unless PromoAlways
                        // sets it.
                        string promoSubejktPromoDo = "DATEADD(year, -20, GETDATE())";
                        int innyPromoDays = 0;

                    // When Promocja names a source, the end becomes 23:59:59 on the day PromoDays
                    // ahead, with 0 read as 3; e.g. PromoDays 0 on day D gives D+3 at 23:59:59.
                    // The date is written as an invariant yyyyMMdd literal, so the machine's
                    // culture cannot change it. Without Promocja, PromoAlways gives the same date
                    // and also passes the day count on as {87}.
                    if (Wlasciwosci.Pola.Promocja != "' '")
                    {
                        promoSubejktPromoDo = String.Format("Cast('{0} 23:59:59' as datetime)", DateTime.Now.AddDays(Wlasciwosci.PromoDays == 0 ? 3 : Wlasciwosci.PromoDays).ToString("yyyyMMdd", CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        if (Wlasciwosci.PromoAlways)
                        {
                            innyPromoDays = Wlasciwosci.PromoDays == 0 ? 3 : Wlasciwosci.PromoDays;
                            promoSubejktPromoDo = String.Format("Cast('{0} 23:59:59' as datetime)", DateTime.Now.AddDays(innyPromoDays).ToString("yyyyMMdd", CultureInfo.InvariantCulture));
                        }
                    }

                    // Promotion start for {56}, also 20 years back unless the wholesale promotion
                    // branch replaces it with a column.
                    var promoPromocjaOd = "DATEADD(year, -20, GETDATE())";
                        // With promocjaSubiekt, the end date is read from the [Data promocji]
                        // column instead of a fixed date, and the price CASEs are built. They feed
                        // {45}, {46}, {49} and {50}, next to the OUTER APPLY of
                        // funkcjaemo_PromoSubiekt, or its wholesale pair, at {44}.
                        if(Wlasciwosci.promocjaSubiekt)
                        {
                            PowodWycofaniaWrodzaju8SQLString1 = "case when Rabat is null then 0 ";
                            PowodWycofaniaWrodzaju8SQLString2 = "case when Rabat is null then 0 ";
                            promoSubejktPromoDo = $@"[Data promocji]";
                            if(Wlasciwosci.promocjaHurt)
                            {
                                PowodWycofaniaWrodzaju8SQLString3 = "case when RabatH is null then 0 ";
                                PowodWycofaniaWrodzaju8SQLString4 = "case when RabatH is null then 0 ";
                                promoPromocjaOd = $@"[Data promocji hurt]";
                            }
                            // Builds one WHEN per price level 1 to 10, with missing prices counted
                            // as 0: net = that level's gross / (1 + VAT/100) * (1 - Rabat/100),
                            // and gross = gross * (1 - Rabat/100). E.g. tc_CenaBrutto2 at 123, VAT
                            // 23 and Rabat 10 on Poziom 2 give net 100 * 0.9 = 90 and gross 110.7.
                            for (int i = 1; i <= 10; i++)
                            {
                                // With wholesale promotions, each WHEN also requires Poziom to
                                // equal the retail level number taken from Cenniki.Detal
                                // (CenaNetto2 gives 2). Only a promotion on that exact level
                                // prices the product, and any other level falls to else 0. PoziomH
                                // and RabatH are matched the same way against the wholesale level.
                                if (Wlasciwosci.promocjaHurt)
                                {
                                    PowodWycofaniaWrodzaju8SQLString1 += $@"when Poziom={i} and Poziom={Wlasciwosci.Cenniki.Detal.Replace("CenaNetto", string.Empty)} then ISNULL([tc_CenaBrutto{i}] / ( 1 + VATSprzedaz.vat_Stawka /100), 0) * ( 1- Rabat /100) ";
                                    PowodWycofaniaWrodzaju8SQLString2 += $@"when Poziom={i} and Poziom={Wlasciwosci.Cenniki.Detal.Replace("CenaNetto", string.Empty)} then ISNULL([tc_CenaBrutto{i}], 0) * ( 1- Rabat /100) ";

                                    PowodWycofaniaWrodzaju8SQLString3 += $@"when PoziomH={i} and PoziomH={Wlasciwosci.Cenniki.Hurt.Replace("CenaNetto", string.Empty)} then ISNULL([tc_CenaBrutto{i}] / ( 1 + VATSprzedaz.vat_Stawka /100), 0) * ( 1- RabatH /100) ";
                                    PowodWycofaniaWrodzaju8SQLString4 += $@"when PoziomH={i} and PoziomH={Wlasciwosci.Cenniki.Hurt.Replace("CenaNetto", string.Empty)} then ISNULL([tc_CenaBrutto{i}], 0) * ( 1- RabatH /100) ";
                                }
                                else
                                {
                                    PowodWycofaniaWrodzaju8SQLString1 += $@"when Poziom={i}  then ISNULL([tc_CenaBrutto{i}] / ( 1 + VATSprzedaz.vat_Stawka /100), 0) * ( 1- Rabat /100) ";
                                    PowodWycofaniaWrodzaju8SQLString2 += $@"when Poziom={i}  then ISNULL([tc_CenaBrutto{i}], 0) * ( 1- Rabat /100) ";
                                }
                            }
                            // Every CASE is closed here; strings 3 and 4 are placed in the query
                            // only when promocjaHurt is also set.
                            PowodWycofaniaWrodzaju8SQLString1 += " else 0 end ";
                            PowodWycofaniaWrodzaju8SQLString2 += " else 0 end ";
                            PowodWycofaniaWrodzaju8SQLString3 += " else 0 end ";
                            PowodWycofaniaWrodzaju8SQLString4 += " else 0 end ";
                        }

                        // Optional SKU filter spliced into the WHERE at {64}. Each code is quoted
                        // with inner quotes doubled, and null codes become ''. For example, A'1
                        // and B give " tw_Symbol in ('A''1','B') and  " when Symbol is tw_Symbol.
                        // The fragment ends with and, so the template must follow it with another
                        // condition.
                        string s_filtr = String.Empty;
                        if (Wlasciwosci.SKUs != null && Wlasciwosci.SKUs.Count > 0)
                        {
                            s_filtr = string.Format(" {1} in ({0}) and  ", string.Join(",", Wlasciwosci.SKUs.Select(a => string.Format("'{0}'", (a ?? string.Empty).Replace("'", "''")))), Wlasciwosci.Pola.Symbol);
                        }

                        // Default stock is stock minus reservations over the rows the template
                        // aggregates. It is used for {31} only when neither stanBezRezerwacji
                        // (plain stock) nor _sello (stock minus reservations and running auction
                        // quantities) applies.
                        var qtyQuery = "SUM(ISNULL(st_Stan,0) - ISNULL(st_StanRez,0))";

                        // Warehouses listed in jakieRezerwacje contribute no stock but still
                        // subtract their reservations. For example, warehouse 1 with 5 on hand and
                        // 1 reserved and warehouse 2 with 4 and 2, with jakieRezerwacje "2", sum
                        // to (5-1)+(0-2) = 2.
                        if (!String.IsNullOrEmpty(Wlasciwosci.jakieRezerwacje))
                        {
                            qtyQuery = $@"SUM(case when st_MagId in({Wlasciwosci.jakieRezerwacje}) then 0 else  ISNULL(st_Stan,0) end - ISNULL(st_StanRez,0))";
                        }

                        // The quantity markers are replaced with GetQueryStan's CASE text before
                        // String.Format runs, because that text holds placeholders such as {0},
                        // {31}, {43} and {65} that this same Format call must fill. [1-qty] to
                        // [4-qty] map to typ 0, 1, 2 and 99.
                        string qry = Query.Replace("[1-qty]", GetQueryStan(0, Wlasciwosci.QtyProductDecimal)).Replace("[2-qty]", GetQueryStan(1, Wlasciwosci.QtyProductDecimal)).Replace("[3-qty]", GetQueryStan(2, Wlasciwosci.QtyProductDecimal)).Replace("[4-qty]", GetQueryStan(99, Wlasciwosci.QtyProductDecimal));

                        // Channel flag column for {61}, mapped the same way as getZnacznik: "1"
                        // gives tw_SprzedazMobilna, "2" gives tw_SerwisAukcyjny, and anything else
                        // gives tw_SklepInternet. GetQueryStan reports 0 stock when this flag is
                        // '0' or NULL.
                        string FilterColumn = "tw_SklepInternet";

                        if (Wlasciwosci.wyborZnacznika == "1")
                            FilterColumn = "tw_SprzedazMobilna";
                        else if (Wlasciwosci.wyborZnacznika == "2")
                            FilterColumn = "tw_SerwisAukcyjny";

                        // Fills the positional slots {0} to {87}, which the template and
                        // GetQueryStan address by number, so adding an argument in the middle
                        // shifts every later index. Each price level is passed twice, net and
                        // gross. "0" becomes the CenaNetto0 column; CenaNetto3 becomes CenaBrutto3
                        // / (1 + VAT/100) and CenaBrutto3, so 123 gross at 23% VAT yields 100 net.
                        // Key slots are {0} warehouses, {31} stock formula, {32} auction join,
                        // {43} per-row stock, {48} Symbol, {61} channel flag and {65}
                        // ReserveForComponents.
                        string query = String.Format(qry, Wlasciwosci.jakieMagazyny, "ralrotro",
                            Wlasciwosci.Pola.innePole, Wlasciwosci.Pola.Nazwa, Wlasciwosci.Cenniki.Detal == "0" ? "CenaNetto0" : Wlasciwosci.Cenniki.Detal.Replace("Netto", "Brutto") + "/ ( 1 + VATSprzedaz.vat_Stawka /100)",
                            Wlasciwosci.Cenniki.Detal == "0" ? "CenaNetto0" : Wlasciwosci.Cenniki.Detal.Replace("Netto", "Brutto"),
                            Wlasciwosci.Cenniki.Hurt == "0" ? "CenaNetto0" : Wlasciwosci.Cenniki.Hurt.Replace("Netto", "Brutto") + "/ ( 1 + VATSprzedaz.vat_Stawka /100)",
                            Wlasciwosci.Cenniki.Hurt == "0" ? "CenaNetto0" : Wlasciwosci.Cenniki.Hurt.Replace("Netto", "Brutto"),
                            Wlasciwosci.Cenniki.CenaPromo == "0" ? "CenaNetto0" : Wlasciwosci.Cenniki.CenaPromo.Replace("Netto", "Brutto") + "/ ( 1 + VATSprzedaz.vat_Stawka /100)",
                            Wlasciwosci.Cenniki.CenaPromo == "0" ? "CenaNetto0" : Wlasciwosci.Cenniki.CenaPromo.Replace("Netto", "Brutto"),
                            Wlasciwosci._dostepnoscOpis == "0" ? "''" : Wlasciwosci._dostepnoscOpis, Wlasciwosci._dostepnoscOpisSQL,
                            Wlasciwosci._filtrSQL, Wlasciwosci._stringProducent,
                            Wlasciwosci.Cenniki.Poziom3 == "0" ? "CenaNetto0" : Wlasciwosci.Cenniki.Poziom3.Replace("Netto", "Brutto") + "/ ( 1 + VATSprzedaz.vat_Stawka /100)",
                            Wlasciwosci.Cenniki.Poziom3 == "0" ? "CenaNetto0" : Wlasciwosci.Cenniki.Poziom3.Replace("Netto", "Brutto"),
                            Wlasciwosci.Cenniki.Poziom4 == "0" ? "CenaNetto0" : Wlasciwosci.Cenniki.Poziom4.Replace("Netto", "Brutto") + "/ ( 1 + VATSprzedaz.vat_Stawka /100)",
                            Wlasciwosci.Cenniki.Poziom4 == "0" ? "CenaNetto0" : Wlasciwosci.Cenniki.Poziom4.Replace("Netto", "Brutto"),
                            Wlasciwosci.Cenniki.Poziom5 == "0" ? "CenaNetto0" : Wlasciwosci.Cenniki.Poziom5.Replace("Netto", "Brutto") + "/ ( 1 + VATSprzedaz.vat_Stawka /100)",
                            Wlasciwosci.Cenniki.Poziom5 == "0" ? "CenaNetto0" : Wlasciwosci.Cenniki.Poziom5.Replace("Netto", "Brutto"),
                            Wlasciwosci.Cenniki.Poziom6 == "0" ? "CenaNetto0" : Wlasciwosci.Cenniki.Poziom6.Replace("Netto", "Brutto") + "/ ( 1 + VATSprzedaz.vat_Stawka /100)",
                            Wlasciwosci.Cenniki.Poziom6 == "0" ? "CenaNetto0" : Wlasciwosci.Cenniki.Poziom6.Replace("Netto", "Brutto"),
                            Wlasciwosci.Cenniki.Poziom7 == "0" ? "CenaNetto0" : Wlasciwosci.Cenniki.Poziom7.Replace("Netto", "Brutto") + "/ ( 1 + VATSprzedaz.vat_Stawka /100)",
                            Wlasciwosci.Cenniki.Poziom7 == "0" ? "CenaNetto0" : Wlasciwosci.Cenniki.Poziom7.Replace("Netto", "Brutto"),
                            Wlasciwosci.Cenniki.Poziom8 == "0" ? "CenaNetto0" : Wlasciwosci.Cenniki.Poziom8.Replace("Netto", "Brutto") + "/ ( 1 + VATSprzedaz.vat_Stawka /100)",
                            Wlasciwosci.Cenniki.Poziom8 == "0" ? "CenaNetto0" : Wlasciwosci.Cenniki.Poziom8.Replace("Netto", "Brutto"),
                            Wlasciwosci.Cenniki.Poziom9 == "0" ? "CenaNetto0" : Wlasciwosci.Cenniki.Poziom9.Replace("Netto", "Brutto") + "/ ( 1 + VATSprzedaz.vat_Stawka /100)",
                            Wlasciwosci.Cenniki.Poziom9 == "0" ? "CenaNetto0" : Wlasciwosci.Cenniki.Poziom9.Replace("Netto", "Brutto"),
                            Wlasciwosci.Cenniki.SRP == "0" ? "CenaNetto0" : Wlasciwosci.Cenniki.SRP.Replace("Netto", "Brutto") + "/ ( 1 + VATSprzedaz.vat_Stawka /100)",
                            Wlasciwosci.Cenniki.SRP == "0" ? "CenaNetto0" : Wlasciwosci.Cenniki.SRP.Replace("Netto", "Brutto"),
                            Wlasciwosci.Pola.Waga, Wlasciwosci.stanBezRezerwacji ?  "SUM(ISNULL(st_Stan,0))" : Wlasciwosci._sello ? "SUM(ISNULL(st_Stan,0) - ISNULL(st_StanRez,0) - ISNULL(au_Quantity,0))" : qtyQuery, Wlasciwosci._selloSQL,
                            Wlasciwosci.Pola.Nowosc, Wlasciwosci.Pola.Promocja, Wlasciwosci.Pola.Start, Wlasciwosci.Pola.Bestseller, Wlasciwosci.Pola.Zapowiedz, Wlasciwosci.Pola.Dostawa,
                            Wlasciwosci.Pola.Wyprzedaz, Wlasciwosci.innerPW, Wlasciwosci.Pola.Spedytor, inner_zmiany,
                            Wlasciwosci.stanBezRezerwacji ? "ISNULL(qty.st_Stan,0)" : "(ISNULL(qty.st_Stan,0) - ISNULL(qty.st_StanRez,0))",
                            Wlasciwosci.promocjaSubiekt && Wlasciwosci.promocjaHurt ? "OUTER APPLY dbo.funkcjaemo_PromoSubiektHurt (tw_Id, grt_Id, " + Wlasciwosci.Cenniki.Hurt.Replace("CenaNetto", string.Empty) + ") OUTER APPLY dbo.funkcjaemo_PromoSubiekt2 (tw_Id, grt_Id, " + Wlasciwosci.Cenniki.Detal.Replace("CenaNetto", string.Empty) + ") "
                            : Wlasciwosci.promocjaSubiekt ? " OUTER APPLY dbo.funkcjaemo_PromoSubiekt (tw_Id, grt_Id) " : string.Empty, Wlasciwosci.promocjaSubiekt ? PowodWycofaniaWrodzaju8SQLString1 : Wlasciwosci.Cenniki.CenaPromo == "0" ? "0" : ("IsNull(tc_" + Wlasciwosci.Cenniki.CenaPromo.Replace("Netto", "Brutto") + "/ ( 1 + VATSprzedaz.vat_Stawka /100),0)"),
                            Wlasciwosci.promocjaSubiekt ? PowodWycofaniaWrodzaju8SQLString2 : Wlasciwosci.Cenniki.CenaPromo == "0" ? "0" : ("IsNull(tc_" + Wlasciwosci.Cenniki.CenaPromo.Replace("Netto", "Brutto") + ",0)"),
                            Wlasciwosci.promocjaSubiekt && Wlasciwosci.promocjaHurt ? "case when Rabat is not null and Poziom='" + Wlasciwosci.Cenniki.Detal.Replace("CenaNetto", string.Empty) + "' then 'TAK' else '' end " : Wlasciwosci.promocjaSubiekt ? "case when Rabat is not null then 'TAK' else '' end " : Wlasciwosci.Pola.Promocja
                            ,
                            Wlasciwosci.Pola.Symbol,
                            Wlasciwosci.promocjaSubiekt && Wlasciwosci.promocjaHurt ? PowodWycofaniaWrodzaju8SQLString3 : "0",
                            Wlasciwosci.promocjaSubiekt && Wlasciwosci.promocjaHurt ? PowodWycofaniaWrodzaju8SQLString4 : "0",
                            Wlasciwosci.promocjaSubiekt && Wlasciwosci.promocjaHurt ? "case when RabatH is not null and PoziomH='" + Wlasciwosci.Cenniki.Hurt.Replace("CenaNetto", string.Empty) + "' then 'TAK' else '' end " : "''",
                            promoSubejktPromoDo == String.Empty ? "'2000-01-01 00:00:00'" : promoSubejktPromoDo, string.Empty, Wlasciwosci.Pola.OpisSkrocony == string.Empty ? "''" : Wlasciwosci.Pola.OpisSkrocony,
                            WarunekRoznic, promoPromocjaOd == String.Empty ? "'2000-01-01 00:00:00'" : promoPromocjaOd, Wlasciwosci.promocjaSubiekt ? "case when LEN(IsNULL(FlagaPromo, '')) > 0 then FlagaPromo else flg_Text end" : "flg_Text",
                            Wlasciwosci.promocjaSubiekt ? "case when LEN(IsNULL(PromoFlagaWartosc, '')) > 0 then PromoFlagaWartosc else flw_Komentarz end" : "flw_Komentarz", Wlasciwosci.Pola.Gabaryt, Wlasciwosci.obslugaSklepu ? $@"and (Select Count(1) from tw_CechaTw Inner JOIN sl_CechaTw on (cht_IdCecha=ctw_Id and ctw_Nazwa='{(Wlasciwosci.sklepCecha ?? string.Empty).Replace("'", "''")}') Where cht_Idtowar=tw_Id) > 0" : string.Empty, FilterColumn, Wlasciwosci.Pola.Negocjacja,
                            Wlasciwosci.Pola.PoleOpis,
                            s_filtr,
                            Wlasciwosci.ReserveForComponents,
                            string.Empty,
                            Wlasciwosci.Pola.Lokalizacja,
                            Wlasciwosci.Pola.Wysokosc,
                            Wlasciwosci.Pola.Szerokosc,
                            Wlasciwosci.Pola.Glebokosc,
                            Wlasciwosci.Cenniki.Detal == "0" ? "0" : Wlasciwosci.Cenniki.Detal.Replace("CenaNetto", ""),
                            Wlasciwosci.Cenniki.Hurt == "0" ? "0" : Wlasciwosci.Cenniki.Hurt.Replace("CenaNetto", ""),
                            Wlasciwosci.Cenniki.Poziom3 == "0" ? "0" : Wlasciwosci.Cenniki.Poziom3.Replace("CenaNetto", ""),
                            Wlasciwosci.Cenniki.Poziom4 == "0" ? "0" : Wlasciwosci.Cenniki.Poziom4.Replace("CenaNetto", ""),
                            Wlasciwosci.Cenniki.Poziom5 == "0" ? "0" : Wlasciwosci.Cenniki.Poziom5.Replace("CenaNetto", ""),
                            Wlasciwosci.Cenniki.Poziom6 == "0" ? "0" : Wlasciwosci.Cenniki.Poziom6.Replace("CenaNetto", ""),
                            Wlasciwosci.Cenniki.Poziom7 == "0" ? "0" : Wlasciwosci.Cenniki.Poziom7.Replace("CenaNetto", ""),
                            Wlasciwosci.Cenniki.Poziom8 == "0" ? "0" : Wlasciwosci.Cenniki.Poziom8.Replace("CenaNetto", ""),
                            Wlasciwosci.Cenniki.Poziom9 == "0" ? "0" : Wlasciwosci.Cenniki.Poziom9.Replace("CenaNetto", ""),
                            Wlasciwosci.Cenniki.SRP == "0" ? "0" : Wlasciwosci.Cenniki.SRP.Replace("CenaNetto", ""),
                            Wlasciwosci.Pola.PoleDodatkowe1, Wlasciwosci.Pola.PoleDodatkowe2, Wlasciwosci.Pola.PoleDodatkowe3, Wlasciwosci.Pola.PoleDodatkowe4, Wlasciwosci.EmoStan.Contains("pwd_") ? Wlasciwosci.EmoStan : "0",
                            Wlasciwosci.MarketPlaceId, innyPromoDays
                        );

                        // 0 removes the command timeout, so a slow product query keeps waiting
                        // instead of failing.
                        modelRegistry.Database.CommandTimeout = 0;
                        // Maps the template's named parameters to EF's positional @p0 to @p10.
                        // @kompletSkladnikiStan must be replaced before @kompletSkladniki;
                        // otherwise the shorter name would match inside the longer one and leave
                        // @p3Stan.
                        query = query.Replace("@sklep", "@p0")
                            .Replace("@tylkoZaktualizowane", "@p1")
                            .Replace("@zeZdjeciami", "@p2")
                            .Replace("@kompletSkladnikiStan", "@p4")
                            .Replace("@kompletSkladniki", "@p3")
                             .Replace("@sendAtrybut", "@p5")
                            .Replace("@likeAtrybutu", "@p6")
                            .Replace("@znakAtrybutu", "@p7")
                            .Replace("@ExpAtrybutWaga", "@p8")
                            .Replace("@bezZestawu", "@p9")
                            .Replace("@StanMinimalny", "@p10");

                    // LIKE pattern for the attribute separator. Wrapping it in brackets makes
                    // characters such as % or _ match literally, e.g. _ gives %[_]%. A ^ is left
                    // bare, because ^ placed first inside brackets negates the set.
                    String znakAtrybutu = $@"%[{Wlasciwosci.SQLParam.separatorAtrybutu}]%";
                        if (Wlasciwosci.SQLParam.separatorAtrybutu == "^")
                        {
                            znakAtrybutu = $@"%{Wlasciwosci.SQLParam.separatorAtrybutu}%";
                        }

                        // Values bind by position: @p0 shop id, @p1 tylkoZaktualizowane, @p2
                        // aktTylkoZdjecia, and false for @p3 and @p4 (the two @kompletSkladniki
                        // names). Then come @p5 exportAtrybutu, @p6 the LIKE pattern (from
                        // @likeAtrybutu), @p7 the raw separator (from @znakAtrybutu), @p8
                        // ExpAtrybutWaga, @p9 bezZestawu, @p10 StanMinimalny and @p11 the batch
                        // number. With p3 and p4 false, GetQueryStan's typ 99 condition reduces to
                        // its zero-stock test.
                        produkty = modelRegistry.Database.SqlQuery<ProductViewModel>(query, Wlasciwosci.SQLParam.IdUstawienia,
                            Wlasciwosci.SQLParam.tylkoZaktualizowane,
                            Wlasciwosci.SQLParam.aktTylkoZdjecia,
                            false,
                            false,
                            Wlasciwosci.SQLParam.exportAtrybutu,
                            znakAtrybutu,
                            Wlasciwosci.SQLParam.separatorAtrybutu,
                            Wlasciwosci.SQLParam.ExpAtrybutWaga,
                            Wlasciwosci.SQLParam.bezZestawu,
                            Wlasciwosci.SQLParam.StanMinimalny,
                            Wlasciwosci.PaczkaAktualizowanych).ToList();
                        // Commits the batch stamp written into produkty_zmiana together with the
                        // read.
                        transaction.Complete();
                        // A product the shop already holds (it has a shop id) is updated there, any other is added.
                        produkty.ForEach(p => p.Operation = p.SklepId > 0 ? ProductViewModel.OperationType.U : ProductViewModel.OperationType.I);

                }
            }
            catch (Exception e)
            {
                // Failure returns null, not an empty list, so callers must test for null. A
                // failure before Complete also undoes the batch stamp when the scope is disposed.
                produkty = null;
                ErrMsg = e.Message;
                if (evLog != null)
                {
                    evLog.WriteEntry("Błąd przy ładowaniu produktów. Opis błędu:" + e.Message, EventLogEntryType.Error);
                }
            }
            return produkty;
        }

        /// <summary>
        /// Builds the per-product stock CASE that Produkty splices in for a quantity marker. The
        /// text still holds format placeholders ({0}, {31}, {32}, {43}, {53}, {61}, {65}, {66}), so
        /// it is valid SQL only after Produkty's String.Format. typ selects the set-stock
        /// condition, and Produkty passes 0, 1, 2 and 99. qtyProductDecimal chooses rounding to two
        /// places over flooring.
        /// </summary>
        string GetQueryStan(int typ, bool qtyProductDecimal)
        {
            // For tw_Rodzaj 8 rows, counts the whole sets the components allow. For each component
            // SKU, its stock ({43}) minus {65} is divided by the quantity the set needs
            // (kpl_Liczba) and floored. TOP 1 ordered ascending then takes the smallest, and no
            // rows give 0. E.g. a set needing 2 of A and 1 of B, with 7 of A, 5 of B and {65} at
            // 0, gives min(3, 5) = 3.
            string zapytanieWycofania = @" when tw_Rodzaj = 8 and @doPodmianyWarunek then ISNULL((select TOP 1  Floor((SUM(A.Stan) - {65})     /             (Select TOP 1 [kpl_Liczba]                            from [dbo].[tw_Komplet] k                            Inner JOIN [dbo].[tw__Towar] kt on (kt.tw_Id = k.kpl_IdSkladnik)                             Where k.[kpl_IdKomplet] = t.tw_Id and kt.[tw_Symbol] =[SKU])) as suma             from (            select  itm.tw_Symbol as SKU, {43} as Stan            from tw_Stan qty             Inner JOIN dbo.tw__Towar itm on (itm.tw_Id = qty.st_TowId)              Where qty.st_TowId in (Select[kpl_IdSkladnik] from[dbo].[tw_Komplet] Where kpl_IdKomplet = t.tw_Id) and qty.st_MagId in ({0})  {66} ) A group by SKU order by suma), 0)";


            // doPodmiany is the opening half of the condition. It leaves one parenthesis open,
            // which doPodmianyWarunek closes after adding "or the product's own stock is zero".
            string doPodmiany = string.Empty;

            // typ 0 lets wymuszenieLiczeniaKompletow decide. Value 1 turns the branch on outright.
            // Value 0 requires @kompletSkladnikiStan = 0 and also either @kompletSkladniki = 1 or
            // zero own stock. Any other value keeps the branch off.
            if (typ == 0)
            {
                doPodmiany = $" ( (@kompletSkladnikiStan = 0 AND {wymuszenieLiczeniaKompletow} = 0) OR {wymuszenieLiczeniaKompletow} = 1 )" +
                  $" and( ( (@kompletSkladniki= 1 AND {wymuszenieLiczeniaKompletow} = 0) OR {wymuszenieLiczeniaKompletow} = 1 )";
            }
            else if (typ == 1)
            {
                // typ 1 is always true, so the set branch applies to every tw_Rodzaj 8 row that
                // reaches it; typ 2 below is always false and disables it.
                doPodmiany = "0 = 0 and (1=1 ";
            }

            else if (typ == 2)
            {
                doPodmiany = "1 = 0 and (0=1 ";
            }
            else if (typ == 99)
            {
                // typ 99 depends on the two parameters alone: @kompletSkladnikiStan = 0, and
                // either @kompletSkladniki = 1 or zero own stock.
                doPodmiany = "@kompletSkladnikiStan = 0 and (@kompletSkladniki= 1";
            }

            // Own stock is the {31} term over the warehouses in {0}, through the optional {32}
            // join. A NULL sum counts as 0, so a product with no stock rows also passes the zero
            // test.
            string doPodmianyWarunek = $@"{doPodmiany} or IsNull((Select {"{31}"}
             from tw_Stan {"{32}"}
             Where st_TowId = tw_Id and st_MagId in ({"{"}0{"}"})),0) =0)";

            // The condition is inserted into the WHEN of the set formula at its @doPodmianyWarunek
            // marker.
            string wycofaniaDaneWrodzaju8 = zapytanieWycofania.Replace("@doPodmianyWarunek", doPodmianyWarunek);

            // This variant ends by rounding stock / Przelicznik to two places, e.g. 10 / 3 gives
            // 3.33.
            if (qtyProductDecimal)
            {
                return $@"case when ISNULL(tw_Zablokowany,0) = '1' then 0
                      when ISNULL({"{61}"},0) = '0' then 0
                      when @sendAtrybut = '1' and ISNULL([atrw_Atrybut],'')='Odbiór' then(Select SUM(st_Stan - st_StanRez) from tw_Stan Inner JOIN sl_Magazyn on(st_MagId = mag_Id) Where st_TowId = tw_Id and mag_Nazwa =[atrw_Wartosc])
                      /**when @sendAtrybut = '1' and tw_Symbol not like @likeAtrybutu and(Select Count(1) from tw__Towar l Where l.{"{48}"} like t.{"{48}"} + @znakAtrybutu + '%') >0 then(Select SUM(st_Stan-st_StanRez) from tw_Stan lts INNER JOIN tw__Towar lt on(lts.st_TowId= lt.tw_Id) Where lt.{"{48}"}
                     like t.{ "{48}"} + @znakAtrybutu + '%' and lts.st_MagId in ({ "{0}"}))**/
                         when tw_Rodzaj = 1 and @StanMinimalny = 1 and tw_StanMin > IsNull((Select SUM(suma) from(Select {"{31}"} as suma from tw_Stan {"{32}"} Where st_TowId = tw_Id and st_MagId in ({"{0}"}) {"{53}"}) A),0) then tw_StanMin
                         when tw_Rodzaj = 1 and ISNULL(aw_Ilosc,0) > 0 and(ISNULL(aw_BezKonca, '0')='1' or (Select SUM(st_Stan-st_StanRez) from tw_Stan Where st_TowId = tw_Id and st_MagId in ({"{"}0{"}"}))>0)  then aw_Ilosc
                         when tw_Rodzaj = 8 and aw_Ilosc is not null and aw_Ilosc>0 and(ISNULL(aw_BezKonca, '0')='1' or(Select SUM(st_Stan-st_StanRez) from tw_Stan Where st_TowId = tw_Id and st_MagId in ({"{"}0{"}"}))>0 or ISNULL((FLOOR((select top 1 round(suma,0) from(Select SUM(st_Stan-st_StanRez) / (Select[kpl_Liczba] from[dbo].[tw_Komplet]
                Where[kpl_IdKomplet]=t.tw_Id and[kpl_IdSkladnik] =[st_TowId]) as suma from tw_Stan Where[st_TowId]  in (Select[kpl_IdSkladnik] from[dbo].[tw_Komplet]
                INNER JOIN ralrotro.dbo.allegro_wirtualne_zestawy on(kpl_IdSkladnik=[awz_Produkt] and awz_Stan = '1' and awz_Wirtualne = aw_Id) Where[kpl_IdKomplet]=t.tw_Id) and st_MagId in ({ "{"}0{"}"}) Group by st_TowId) A order by 1))),0) > 0 ) then aw_Ilosc
                         when tw_Rodzaj = 8 and aw_Ilosc is not null and aw_Ilosc = 0 then ISNULL((FLOOR((select top 1 FLOOR(suma) from(Select (SUM(st_Stan-st_StanRez) - {"{65}"}) / (Select[kpl_Liczba] from[dbo].[tw_Komplet]
                Where[kpl_IdKomplet]=t.tw_Id and[kpl_IdSkladnik] =[st_TowId]) as suma from tw_Stan Where[st_TowId]  in (Select[kpl_IdSkladnik] from[dbo].[tw_Komplet]
                INNER JOIN ralrotro.dbo.allegro_wirtualne_zestawy on(kpl_IdSkladnik=[awz_Produkt] and awz_Stan = '1' and awz_Wirtualne = aw_Id) Where[kpl_IdKomplet]=t.tw_Id) and st_MagId in ({ "{"}0{"}"}) Group by st_TowId) A order by 1))),0) 
                         " + wycofaniaDaneWrodzaju8 + $@"
                         when IsNull((Select SUM(suma) from(Select {"{31}"} as suma from tw_Stan {"{32}"} Where st_TowId = tw_Id and st_MagId in ({"{"}0{"}"}) {"{53}"}) A),0) < 0 
                        then 0 
                        else Round(IsNull((Select SUM(suma) from(Select {"{31}"} as suma from tw_Stan {"{32}"} Where st_TowId = tw_Id and st_MagId in ({"{"}0{"}"}) {"{53}"}) A),0) / Przelicznik, 2) end  ";
            }

            // Same WHENs, but the final stock / Przelicznik is floored, e.g. 10 / 3 gives 3.
            return $@"case when ISNULL(tw_Zablokowany,0) = '1' then 0
                         when ISNULL({"{61}"},0) = '0' then 0
                         when @sendAtrybut = '1' and ISNULL([atrw_Atrybut],'')='Odbiór' then(Select SUM(st_Stan - st_StanRez) from tw_Stan Inner JOIN sl_Magazyn on(st_MagId = mag_Id) Where st_TowId = tw_Id and mag_Nazwa =[atrw_Wartosc])
                         /**when @sendAtrybut = '1' and tw_Symbol not like @likeAtrybutu and(Select Count(1) from tw__Towar l Where l.{"{48}"} like t.{"{48}"} + @znakAtrybutu + '%') >0 then(Select SUM(st_Stan-st_StanRez) from tw_Stan lts INNER JOIN tw__Towar lt on(lts.st_TowId= lt.tw_Id) Where lt.{"{48}"}
                        like t.{ "{48}"} + @znakAtrybutu + '%' and lts.st_MagId in ({ "{0}"}))**/
                         when tw_Rodzaj = 1 and @StanMinimalny = 1 and tw_StanMin > IsNull((Select SUM(suma) from(Select {"{31}"} as suma from tw_Stan {"{32}"} Where st_TowId = tw_Id and st_MagId in ({"{"}0{"}"}) {"{53}"}) A),0) then tw_StanMin
                         when tw_Rodzaj = 1 and ISNULL(aw_Ilosc,0) > 0 and(ISNULL(aw_BezKonca, '0')='1' or (Select SUM(st_Stan-st_StanRez) from tw_Stan Where st_TowId = tw_Id and st_MagId in ({"{"}0{"}"}))>0)  then aw_Ilosc
                         when tw_Rodzaj = 8 and aw_Ilosc is not null and aw_Ilosc>0 and(ISNULL(aw_BezKonca, '0')='1' or(Select SUM(st_Stan-st_StanRez) from tw_Stan Where st_TowId = tw_Id and st_MagId in ({"{"}0{"}"}))>0 or ISNULL((FLOOR((select top 1 round(suma,0) from(Select SUM(st_Stan-st_StanRez) / (Select[kpl_Liczba] from[dbo].[tw_Komplet]
                Where[kpl_IdKomplet]=t.tw_Id and[kpl_IdSkladnik] =[st_TowId]) as suma from tw_Stan Where[st_TowId]  in (Select[kpl_IdSkladnik] from[dbo].[tw_Komplet]
                INNER JOIN ralrotro.dbo.allegro_wirtualne_zestawy on(kpl_IdSkladnik=[awz_Produkt] and awz_Stan = '1' and awz_Wirtualne = aw_Id) Where[kpl_IdKomplet]=t.tw_Id) and st_MagId in ({ "{"}0{"}"}) Group by st_TowId) A order by 1))),0) > 0 ) then aw_Ilosc
                         when tw_Rodzaj = 8 and aw_Ilosc is not null and aw_Ilosc = 0 then ISNULL((FLOOR((select top 1 FLOOR(suma) from(Select (SUM(st_Stan-st_StanRez) - {"{65}"}) / (Select[kpl_Liczba] from[dbo].[tw_Komplet]
                Where[kpl_IdKomplet]=t.tw_Id and[kpl_IdSkladnik] =[st_TowId]) as suma from tw_Stan Where[st_TowId]  in (Select[kpl_IdSkladnik] from[dbo].[tw_Komplet]
                INNER JOIN ralrotro.dbo.allegro_wirtualne_zestawy on(kpl_IdSkladnik=[awz_Produkt] and awz_Stan = '1' and awz_Wirtualne = aw_Id) Where[kpl_IdKomplet]=t.tw_Id) and st_MagId in ({ "{"}0{"}"}) Group by st_TowId) A order by 1))),0) 
                         " + wycofaniaDaneWrodzaju8 + $@"
                         when IsNull((Select SUM(suma) from(Select {"{31}"} as suma from tw_Stan {"{32}"} Where st_TowId = tw_Id and st_MagId in ({"{"}0{"}"}) {"{53}"}) A),0) < 0 
                        then 0 
                        else FLOOR(IsNull((Select SUM(suma) from(Select {"{31}"} as suma from tw_Stan {"{32}"} Where st_TowId = tw_Id and st_MagId in ({"{"}0{"}"}) {"{53}"}) A),0) / Przelicznik) end  ";
        }

        /// <summary>
        /// Lists tw_Komplet rows whose component has a price row. Each row holds the set's product
        /// id, the required quantity as decimal(15,2), and the component's symbol and EAN (empty
        /// when missing). Rows are ordered by the component's tc_CenaNetto1, highest first. On
        /// failure ErrMsg is set and the list returned stays empty.
        /// </summary>
        public List<SetViewModel> Zestawy(DaneAllegro dane)
        {
            var produkty = new List<SetViewModel>();
            try
            {
                using (modelRegistry modelRegistry = new modelRegistry(ConnStr))
                using (var transaction = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
                {
                    modelRegistry.Database.CommandTimeout = 0;

                    string query = "Select kpl_IdKomplet as Product, Cast(kpl_Liczba  as decimal(15,2)) as Qty, t.tw_Symbol as SKU, ISNULL(t.tw_PodstKodKresk, '') as EAN from tw_Komplet Inner JOIN tw__Towar t on (t.tw_Id = kpl_IdSkladnik) Inner JOIN tw_Cena c on (c.tc_IdTowar = t.tw_Id) Order by c.tc_CenaNetto1 DESC";

                    produkty = modelRegistry.Database.SqlQuery<SetViewModel>(query).ToList();
                }

            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
                if (evLog != null)
                {
                    evLog.WriteEntry("Błąd przy ładowaniu zestawow. Opis błędu:" + e.Message, EventType.Error);
                }
            }
            return produkty;
        }

        /// <summary>
        /// Loads offer rows for shop dane.IdUstawienia from products that are not blocked and are
        /// flagged in tw_SerwisAukcyjny. Each product is joined to its optional variants, saved
        /// offer settings, category mapping, price list and template. dane.SymbolProduktu is
        /// written back, and a failure returns an empty list with ErrMsg set.
        /// </summary>
        public List<AllegroViewModel> Allegro(DaneAllegro dane)
        {
            string query = String.Empty;
            var produkty = new List<AllegroViewModel>();
            try
            {
                using (modelRegistry modelRegistry = new modelRegistry(ConnStr))
                using (var transaction = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
                {
                    modelRegistry.Database.CommandTimeout = 0;
                    var nazwaSuffix = dane.ProduktSuffix;
                    var PRODUKT = dane.NazwaProduktu;
                    string NazwaProduktu = string.Empty;
                    string FilterColumn = dane.Stan;
                    bool czyPromocje = dane.CzyPromocje;
                    string innerPW = String.Empty;

                    // The pw_Dane join is needed when the stock column or the symbol uses pwd_
                    // fields; unlike in Produkty, neither gets the pw. prefix here.
                    if (dane.EmoStan.Contains("pwd_") || dane.SymbolProduktu.Contains("pwd_"))
                    {
                        innerPW = "LEFT JOIN pw_Dane pw on (tw_Id= pw.pwd_IdObiektu and pw.pwd_TypObiektu=-14)";
                    }

                    // Name expression: a suffix is appended as a quoted literal with quotes
                    // doubled. Suffix XL with no name column gives tw_Nazwa + ' XL', and with
                    // column C gives C + ' XL'. Without a suffix, empty or "Nazwa" means tw_Nazwa,
                    // and any other setting is used as a raw SQL expression.
                    if (nazwaSuffix != String.Empty)
                        NazwaProduktu = PRODUKT == String.Empty ? string.Format("tw_Nazwa + ' {0}'", nazwaSuffix.Replace("'", "''")) : string.Format("{1} + ' {0}'", nazwaSuffix.Replace("'", "''"), PRODUKT);
                    else if (String.IsNullOrEmpty(PRODUKT) || PRODUKT == "Nazwa")
                        NazwaProduktu = "tw_Nazwa";
                    else
                        NazwaProduktu = string.Format("{0}", PRODUKT);

                    string au_AukcjaSQL = string.Empty;
                    string auInnerJoinSQL = string.Empty;
                    string wyroznikAukcjeSQL = string.Empty;

                    // The allegro_aukcje join keeps only rows of this shop (@p0) that are not
                    // ended and belong to the same variant. ISNULL(w.aw_Id,0) makes 0 stand for a
                    // product with no variant.
                    au_AukcjaSQL = "case when ISNULL(au_Zakonczona, '0')='0'  then au_Aukcja else '' end as [au_Aukcja], ";
                    auInnerJoinSQL = " LEFT JOIN ralrotro.dbo.allegro_aukcje on (tw_Id=au_Subiekt and au_Sklep=@p0 and ISNULL(au_Zakonczona,'0')='0' and au_Wirtualny=ISNULL(w.aw_Id,0))";

                    // Default symbol column; it is written into dane, so the caller sees tw_Symbol
                    // afterwards.
                    if (string.IsNullOrEmpty(dane.SymbolProduktu) || dane.SymbolProduktu=="0")
                    {
                        dane.SymbolProduktu = "tw_Symbol";
                    }

                    // SKU filter for {7}, quoted as in Produkty and ending with and, before
                    // tw_Zablokowany.
                    string s_filtr = String.Empty;
                    if (dane.SKUs != null && dane.SKUs.Count > 0)
                    {
                        s_filtr = string.Format(" {0} in ({1}) and ", dane.SymbolProduktu, string.Join(",", dane.SKUs.Select(x => string.Format("'{0}'", (x ?? string.Empty).Replace("'", "''")))));
                    }

                    // SQLCenaKupTeraz output is already formatted. SQLIlosc returns raw text with
                    // {1}, which is filled here only because it is concatenated into this format
                    // string. {1} carries dane.Stan as the st_MagId list, and LEN({10}) > 0 drops
                    // products with an empty symbol. @p2 set to 0 accepts any auction, and @p3 set
                    // to 1 admits products without a category.
                    query = String.Format(
@"Select {6} 
ISNULL(au_Produkt, ISNULL(ap_Id,0)) as ap_Id, 
tw_Id as ap_Subiekt, 
ISNULL(aw_Id,0) as ap_Wirtualny, 
{10} as Symbol, 
'' AS KodDostawcyOrig, 
tw_PodstKodKresk as EAN,
case when aw_Nazwa is null or ISNULL(aw_BezNazwy,0)=1 then {5} else aw_Nazwa end as Nazwa, 
{2}
cast (" + SQLCenaKupTeraz("ISNULL(ap_LvlPoziomCenowy, akm_PoziomCenowy)", czyPromocje) + @" as decimal(15,2)) as [ap_CenaBrutto],
cast (" + SQLCenaKupTeraz("ISNULL(ap_LvlKupTeraz, akm_KupTeraz)", czyPromocje) + @" as decimal(15,2)) as [ap_KupTeraz], 
ISNULL(tw_Opis, '') as [Krotkiopis], 
case   when ISNULL(aw_BezOpisu,0)=0 and ISNULL(DATALENGTH(aw_Opis), 0 ) > 0 then aw_Opis  
       else ISNULL(tw_Charakter, '') end as [Opis], 
ISNULL(tw_Masa, 0) as [Waga], 
vat_Stawka [VAT],
tw_IdGrupa as [Grupa], 
p1.grt_Nazwa as [Nazwa grupy], 
IsNULL(tw_PKWiU,'') [PKWIU], 
adr_Nazwa [Producent], 
cast(ISNULL(case when ap_Szablon=0 then NULL else ap_Szablon end, akm_Szablon) as bigint) as [ap_Szablon], 
cast(ISNULL(case when ap_Cennik=0 then NULL else ap_Cennik end, akm_Cennik) as bigint) as [ap_Cennik], 
ISNULL(kat2.Id, kat.Id) [Kategoria], 
'' as [KategoriaAllegroSciezka], 
'' as [KategoriaA2CSciezka], 
ap_CzasTrwania, 
ap_Wystaw, 
ap_WystawKupTeraz, 
ISNULL(ap_IloscProcent,0) as [ap_IloscProcent], 
"  + SQLIlosc(czyPromocje) + @" as Ilosc,
Cast(
case when tw_Rodzaj=1 and ISNULL(aw_Ilosc,0) > 0 and (ISNULL(aw_BezKonca, '0')='1' or (Select SUM(st_Stan-st_StanRez) from tw_Stan Where st_TowId=tw_Id and st_MagId in ({1}))>0)  then aw_Ilosc 
     when tw_Rodzaj=8 and aw_Ilosc is not null and aw_Ilosc>0 and (ISNULL(aw_BezKonca, '0')='1' or (Select SUM(st_Stan-st_StanRez) from tw_Stan Where st_TowId=tw_Id and st_MagId in ({1}))>0 or   ISNULL((FLOOR((select top 1 round(suma,0) from (Select SUM(st_Stan-st_StanRez) / (Select [kpl_Liczba] from [dbo].[tw_Komplet] Where [kpl_IdKomplet]=t.tw_Id and [kpl_IdSkladnik]=[st_TowId]) as suma from tw_Stan Where [st_TowId]  in (Select [kpl_IdSkladnik] from [dbo].[tw_Komplet] INNER JOIN ralrotro.dbo.allegro_wirtualne_zestawy on (kpl_IdSkladnik=[awz_Produkt] and awz_Stan='1' and awz_Wirtualne=aw_Id) Where [kpl_IdKomplet]=t.tw_Id) and st_MagId in ({1}) Group by st_TowId) A order by 1))),0) > 0 ) then aw_Ilosc 
     when tw_Rodzaj=8 and aw_Ilosc is not null and aw_Ilosc=0 then ISNULL((FLOOR((select top 1 round(suma,0) from (Select SUM(st_Stan-st_StanRez) / (Select [kpl_Liczba] from [dbo].[tw_Komplet] Where [kpl_IdKomplet]=t.tw_Id and [kpl_IdSkladnik]=[st_TowId]) as suma from tw_Stan Where [st_TowId]  in (Select [kpl_IdSkladnik] from [dbo].[tw_Komplet] INNER JOIN ralrotro.dbo.allegro_wirtualne_zestawy on (kpl_IdSkladnik=[awz_Produkt] and awz_Stan='1' and awz_Wirtualne=aw_Id) Where [kpl_IdKomplet]=t.tw_Id) and st_MagId in ({1}) Group by st_TowId) A order by 1))),0) 
     else Round(((Select SUM(st_Stan-st_StanRez) from tw_Stan Where st_TowId=tw_Id and st_MagId in ({1}))),2) end 
 as decimal(15,2))  as StanProgram, 
ISNULL(au_Sprzedaz,0) as Sprzedano, 
tw_JednMiary as [jm], 
GETDATE() as [DataWystawienia], 
tw_DostSymbol as [PartNo], 
0 as [DystrybutorId],
'' as [OpisDostepnosciDystrybutor], 
ap_KategoriaSklep [KategoriaSklepuAllegro], 
au_AktData, 
au_Szkic, 
au_CheckDate, 
au_State, 
au_AktIlosc, 
au_AktCena, 
'' as [OpisAllegro], 
tw_Opis as [Skrocony], 
tw_Uwagi as [Uwagi], 
ap_WarunkiReklamacji, 
ap_WarunkiZwrotow, 
ap_MyPriceisBest,
ap_Gwarancja, 
ap_WysylkaWCiagu, 
ap_OnlyVirtualStock, 
'' as Wyroznik , 
'' as [TomiLokalizacja], 
ap_Resume, 
ap_VirtualStock, 
ISNULL(ap_LvlKupTeraz, akm_KupTeraz) as ap_LvlKupTeraz, 
ISNULL(ap_LvlPoziomCenowy, akm_PoziomCenowy) as  ap_LvlPoziomCenowy, 
ap_CenaMin, 
ap_CenaMax, 
ap_Compare, 
IsNULL(ap_CommissionFee,0) as ap_CommissionFee, 
Cast(0 as decimal(15,2)) as CommissionPercent, 
IsNULL(ap_MinMargin,0) as ap_MinMargin, 
IsNULL(tc_CenaBrutto0,0) as PurchasePrice, 
ISNULL(au_IloscSprzedanych,0) as au_IloscSprzedanych, 
au_WysylkaWCiagu, '' as Supplier, 
IsNULL(ap_BestOffer,0) as ap_BestOffer,  
cast(ISNULL(ap_IsAllegroPrices,0) as bit) as ap_IsAllegroPrices, 
IsNULL(ap_MaxOffer,0) as ap_MaxOffer,  
IsNULL(ap_BestOfferDelivery,0) as ap_BestOfferDelivery,  
ap_BestOfferID ,
Cast({9} as decimal(15,2)) as StanWirtualny , 
'' as Supplier, 
IsNULL(ap_WysylkaWCiagu2,0) as ap_WysylkaWCiagu2, 
IsNull(ap_Time,0) as ap_Time,  
Cast(ISNULL(ap_CompareDelivery, 0) as decimal(18,2)) as ap_CompareDelivery, 
ap_ComparedPromotedItems  
from dbo.tw__Towar t 
LEFT JOIN {0}.dbo.allegro_wirtualne w on (w.aw_Produkt=t.tw_Id  and (w.aw_SklepId is null or w.aw_SklepId=@p0)) 
LEFT JOIN {0}.dbo.allegro_produkty on (ap_Subiekt=tw_Id and ap_Sklep=@p0 and ap_Wirtualny=ISNULL(w.aw_Id,0)) 
Inner JOIN sl_StawkaVat on (tw_IdVatSp=vat_Id) 
Inner JOIN tw_Cena on (tc_Idtowar=tw_Id) 
LEFT JOIN adr__Ewid a1 on (a1.adr_IdObiektu=tw_IdProducenta and a1.adr_TypAdresu=1) 
LEFT JOIN {0}.dbo.allegro_categories_map mapa on (((mapa.akm_Mapa = tw_IdGrupa and ISNULL(mapa.akm_MapaCecha, 0) = 0 ) or mapa.akm_MapaCecha in (Select c1.cht_IdCecha from tw_CechaTw c1 Where c1.cht_IdTowar = t.tw_Id)) and mapa.akm_Sklep = @p0  and mapa.akm_Sklep = @p0 and (ap_Category is null or ap_Category = [akm_Kategoria]))
LEFT JOIN {0}.dbo.allegro_categories kat on (mapa.akm_Kategoria = kat.Id and ap_Category is null )
LEFT JOIN {0}.dbo.allegro_categories kat2 on (kat2.Id = ap_Category)
LEFT JOIN sl_GrupaTw p1 on (p1.grt_Id = tw_IdGrupa) 
LEFT JOIN {0}.dbo.allegro_cenniki alc on (alc.cen_Id=akm_Cennik) 
LEFT JOIN {0}.dbo.allegro_szablony als on (als.sz_Id=akm_Szablon) 
LEFT JOIN {0}.dbo.allegro_cenniki alc1 on (alc1.cen_Id=ap_Cennik) 
LEFT JOIN {0}.dbo.allegro_szablony als1 on (als1.sz_Id=ap_Szablon) 
{3}
{8}
Where {7} tw_Zablokowany='0'  and tw_SerwisAukcyjny='1'   and (@p2 = 0 or au_Aukcja=@p2) 
 and (ISNULL(ap_Category,'0') <> '0' or ISNULL(akm_Kategoria,'0') <> '0' or @p3=1) 
 and (ISNULL(au_Wirtualny,0)=0 or au_Wirtualny=aw_Id)  and LEN({10}) > 0 
{4}",
"ralrotro", FilterColumn, au_AukcjaSQL, auInnerJoinSQL, wyroznikAukcjeSQL, NazwaProduktu, string.Empty, s_filtr, innerPW,  dane.EmoStan.Contains("pwd_") ? dane.EmoStan : "0", dane.SymbolProduktu);

                    // Binds @p0 shop id, @p1 KategoriaDoZaczytania, @p2 WybranaAukcja and @p3
                    // AddNewProduct by position.
                    produkty = modelRegistry.Database.SqlQuery<AllegroViewModel>(query, dane.IdUstawienia, dane.KategoriaDoZaczytania, dane.WybranaAukcja, dane.AddNewProduct).ToList();
                }
            }
            catch (Exception e)
            {
                // A failure yields an empty list, so ErrMsg is the only way to tell it apart from
                // an empty result.
                produkty = new List<AllegroViewModel>();
                ErrMsg = e.Message;
                if (evLog != null)
                {
                    evLog.WriteEntry("Błąd przy ładowaniu aukcji. Opis błędu:" + e.Message, EventType.Error);
                }
            }
            return produkty;
        }

        /// <summary>
        /// Returns an SQL predicate that is true when the gross price of the level named by
        /// jakaCena is above 0. Values 'twp_NazwaCeny1' to 'twp_NazwaCeny10' select tc_CenaBrutto1
        /// to 10, and any other value yields 9, making the predicate true. E.g. 'twp_NazwaCeny3'
        /// with tc_CenaBrutto3 at 0 gives false. jakaCena is SQL text inserted unquoted.
        /// </summary>
        string WarunekCeny(string jakaCena)
        {
            return string.Format(@"case  
when {0}='twp_NazwaCeny1' then tc_CenaBrutto1  
when {0}='twp_NazwaCeny2' then tc_CenaBrutto2  
when {0}='twp_NazwaCeny3' then tc_CenaBrutto3  
when {0}='twp_NazwaCeny4' then tc_CenaBrutto4  
when {0}='twp_NazwaCeny5' then tc_CenaBrutto5  
when {0}='twp_NazwaCeny6' then tc_CenaBrutto6  
when {0}='twp_NazwaCeny7' then tc_CenaBrutto7  
when {0}='twp_NazwaCeny8' then tc_CenaBrutto8  
when {0}='twp_NazwaCeny9' then tc_CenaBrutto9 
when {0}='twp_NazwaCeny10' then tc_CenaBrutto10 else 9 end > 0", jakaCena);
        }

        /// <summary>
        /// Returns a call to funkcjaemo_PromoSubiektAllegro(tw_Id, tw_IdGrupa, level,
        /// emo_PoliczCeneBrutto(...), 1 or 0 from czyPromocja), with level 1 to 10 taken from
        /// jakaCena and 0 when unmatched. The inner call gets the variant level's gross via
        /// aw_Poziom, aw_Cena, and the gross of jakaCena's level. It also gets a level name:
        /// aw_Poziom when set and not '0', otherwise jakaCena with twp_NazwaCeny rewritten, e.g.
        /// twp_NazwaCeny4 to CenaNetto4. It relies on the w alias and tw_Cena columns.
        /// </summary>
        string SQLCenaKupTeraz(string jakaCena, bool czyPromocja)
        {
            return String.Format(@"[dbo].[funkcjaemo_PromoSubiektAllegro](tw_Id, tw_IdGrupa,  case  
when {0}='twp_NazwaCeny1' then 1  
when {0}='twp_NazwaCeny2' then 2  
when {0}='twp_NazwaCeny3' then 3  
when {0}='twp_NazwaCeny4' then 4  
when {0}='twp_NazwaCeny5' then 5  
when {0}='twp_NazwaCeny6' then 6  
when {0}='twp_NazwaCeny7' then 7  
when {0}='twp_NazwaCeny8' then 8  
when {0}='twp_NazwaCeny9' then 9 
when {0}='twp_NazwaCeny10' then 10 else 0 end , [dbo].[emo_PoliczCeneBrutto] (tw_Id, tw_Rodzaj, w.aw_Id, w.aw_CenaSprzedazy,  
case when w.aw_Poziom = 'CenaNetto1' then tc_CenaBrutto1
when w.aw_Poziom = 'CenaNetto2' then tc_CenaBrutto2
when w.aw_Poziom = 'CenaNetto3' then tc_CenaBrutto3
when w.aw_Poziom = 'CenaNetto4' then tc_CenaBrutto4
when w.aw_Poziom = 'CenaNetto5' then tc_CenaBrutto5
when w.aw_Poziom = 'CenaNetto6' then tc_CenaBrutto6
when w.aw_Poziom = 'CenaNetto7' then tc_CenaBrutto7
when w.aw_Poziom = 'CenaNetto8' then tc_CenaBrutto8
when w.aw_Poziom = 'CenaNetto9' then tc_CenaBrutto9
when w.aw_Poziom = 'CenaNetto10' then tc_CenaBrutto10
else null end, w.aw_Cena, case  
when {0}='twp_NazwaCeny1' then tc_CenaBrutto1  
when {0}='twp_NazwaCeny2' then tc_CenaBrutto2  
when {0}='twp_NazwaCeny3' then tc_CenaBrutto3  
when {0}='twp_NazwaCeny4' then tc_CenaBrutto4  
when {0}='twp_NazwaCeny5' then tc_CenaBrutto5  
when {0}='twp_NazwaCeny6' then tc_CenaBrutto6  
when {0}='twp_NazwaCeny7' then tc_CenaBrutto7  
when {0}='twp_NazwaCeny8' then tc_CenaBrutto8  
when {0}='twp_NazwaCeny9' then tc_CenaBrutto9 
when {0}='twp_NazwaCeny10' then tc_CenaBrutto10 end,
 case when isnull(w.aw_Poziom, '0') != '0' then w.aw_Poziom else REPLACE ( {0}, 'twp_NazwaCeny', 'CenaNetto') end , null), {1} ) ", jakaCena, czyPromocja ? "1" : "0");
        }

        /// <summary>
        /// Builds the same text as SQLCenaKupTeraz for the same arguments.
        /// </summary>
        string SQLCenaZakupu(string jakaCena, bool czyPromocja)
        {
            return String.Format(@"[dbo].[funkcjaemo_PromoSubiektAllegro](tw_Id, tw_IdGrupa,  case  
when {0}='twp_NazwaCeny1' then 1  
when {0}='twp_NazwaCeny2' then 2  
when {0}='twp_NazwaCeny3' then 3  
when {0}='twp_NazwaCeny4' then 4  
when {0}='twp_NazwaCeny5' then 5  
when {0}='twp_NazwaCeny6' then 6  
when {0}='twp_NazwaCeny7' then 7  
when {0}='twp_NazwaCeny8' then 8  
when {0}='twp_NazwaCeny9' then 9 
when {0}='twp_NazwaCeny10' then 10 else 0 end , [dbo].[emo_PoliczCeneBrutto] (tw_Id, tw_Rodzaj, w.aw_Id, w.aw_CenaSprzedazy,  
case when w.aw_Poziom = 'CenaNetto1' then tc_CenaBrutto1
when w.aw_Poziom = 'CenaNetto2' then tc_CenaBrutto2
when w.aw_Poziom = 'CenaNetto3' then tc_CenaBrutto3
when w.aw_Poziom = 'CenaNetto4' then tc_CenaBrutto4
when w.aw_Poziom = 'CenaNetto5' then tc_CenaBrutto5
when w.aw_Poziom = 'CenaNetto6' then tc_CenaBrutto6
when w.aw_Poziom = 'CenaNetto7' then tc_CenaBrutto7
when w.aw_Poziom = 'CenaNetto8' then tc_CenaBrutto8
when w.aw_Poziom = 'CenaNetto9' then tc_CenaBrutto9
when w.aw_Poziom = 'CenaNetto10' then tc_CenaBrutto10
else null end, w.aw_Cena, case  
when {0}='twp_NazwaCeny1' then tc_CenaBrutto1  
when {0}='twp_NazwaCeny2' then tc_CenaBrutto2  
when {0}='twp_NazwaCeny3' then tc_CenaBrutto3  
when {0}='twp_NazwaCeny4' then tc_CenaBrutto4  
when {0}='twp_NazwaCeny5' then tc_CenaBrutto5  
when {0}='twp_NazwaCeny6' then tc_CenaBrutto6  
when {0}='twp_NazwaCeny7' then tc_CenaBrutto7  
when {0}='twp_NazwaCeny8' then tc_CenaBrutto8  
when {0}='twp_NazwaCeny9' then tc_CenaBrutto9 
when {0}='twp_NazwaCeny10' then tc_CenaBrutto10 end,
 case when isnull(w.aw_Poziom, '0') != '0' then w.aw_Poziom else REPLACE ( {0}, 'twp_NazwaCeny', 'CenaNetto') end , null), {1} ) ", jakaCena, czyPromocja ? "1" : "0");
        }

        /// <summary>
        /// Offer quantity CASE, where the first match wins. A positive ap_Ilosc is used as is. A
        /// positive aw_Ilosc for tw_Rodzaj 1 or 8 is scaled by ap_IloscProcent percent and rounded,
        /// e.g. 40 at 25 gives 10. For tw_Rodzaj 8 with aw_Ilosc 0, the smallest component-limited
        /// set count is scaled the same way. Zero stock or zero percent gives 0, and otherwise
        /// stock times the percent is rounded. The {1} warehouse placeholders stay for the caller
        /// to fill.
        /// </summary>
        string SQLIlosc(bool czyPromocja)
        {
            return @"Cast(case  
     when ISNULL(ap_Ilosc,0)>0 then ap_Ilosc  
     when  tw_Rodzaj=1 and aw_Ilosc is not null and aw_Ilosc>0 then Cast(Round( aw_Ilosc * (ap_IloscProcent*0.01),0) as int) 
     when  tw_Rodzaj=8 and aw_Ilosc is not null and aw_Ilosc>0 then Cast(Round( aw_Ilosc * (ap_IloscProcent*0.01),0) as int)  
     when  tw_Rodzaj=8 and aw_Ilosc is not null and aw_Ilosc=0 then  Cast(Round( 
                                                                              ISNULL((FLOOR((select top 1 round(suma,0) from (Select SUM(st_Stan-st_StanRez) / (Select [kpl_Liczba] from [dbo].[tw_Komplet] Where [kpl_IdKomplet]=t.tw_Id and [kpl_IdSkladnik]=[st_TowId]) as suma from tw_Stan Where [st_TowId]  in (Select [kpl_IdSkladnik] from [dbo].[tw_Komplet] INNER JOIN ralrotro.dbo.allegro_wirtualne_zestawy on (kpl_IdSkladnik=[awz_Produkt] and awz_Stan='1' and awz_Wirtualne=aw_Id) Where [kpl_IdKomplet]=t.tw_Id) and st_MagId in ({1}) Group by st_TowId) A order by 1))),0) 
                                                                               * (ap_IloscProcent*0.01),0) as int) 
     when (Select SUM(st_Stan-st_StanRez) from tw_Stan Where st_TowId=tw_Id and st_MagId in ({1}))=0 then 0 
     when ISNULL(ap_IloscProcent,0)=0 then 0 
     else Cast(Round(((Select SUM(st_Stan-st_StanRez) from tw_Stan Where st_TowId=tw_Id and st_MagId in ({1})) * (ap_IloscProcent*0.01)),0) as int) end as int) ";
        }

        /// <summary>
        /// Maps a channel code to a product flag column: "2" gives tw_SerwisAukcyjny, "1" gives
        /// tw_SprzedazMobilna, and anything else, null included, gives tw_SklepInternet.
        /// </summary>
        public String getZnacznik(String typ)
        {
            string filterColumn = "";

            switch (typ)
            {
                case "2":
                    filterColumn = "tw_SerwisAukcyjny";
                    break;
                case "1":
                    filterColumn = "tw_SprzedazMobilna";
                    break;
                default:
                    filterColumn = "tw_SklepInternet";
                    break;
            }
            return filterColumn;
        }

        /// <summary>
        /// Reads extra field values for every product. fieldSKUs holds column names, and
        /// fieldShopIds supplies by index the names stored in results, so it needs at least as many
        /// entries. Names starting with pwd_ come from pw_Dane rows with pwd_TypObiektu -14, names
        /// starting with tw_Pole from tw__Towar, and other names are skipped. Each non-blank value
        /// becomes one CustomFieldValue keyed by product id.
        /// </summary>
        public List<CustomFieldValue> GetProductCustomFields(List<string> fieldSKUs, List<string> fieldShopIds)
        {
            var results = new List<CustomFieldValue>();

            // A null or empty field list returns an empty list without touching the database.
            if (fieldSKUs == null || fieldSKUs.Count == 0)
                return results;

            var pwFieldIndices = new List<int>();
            var twFieldIndices = new List<int>();

            // Splits the names by prefix so each table is read once with all its requested
            // columns.
            for (int i = 0; i < fieldSKUs.Count; i++)
            {
                if (fieldSKUs[i].StartsWith("pwd_"))
                    pwFieldIndices.Add(i);
                else if (fieldSKUs[i].StartsWith("tw_Pole"))
                    twFieldIndices.Add(i);
            }

            try
            {
                using (modelRegistry modelRegistry = new modelRegistry(ConnStr))
                using (var transaction = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
                {
                    if (pwFieldIndices.Count > 0)
                    {
                        // Column names are bracket-quoted with ] doubled, e.g. a]b becomes [a]]b];
                        // the reader still looks values up by the unquoted name.
                        string columns = string.Join(", ", pwFieldIndices.Select(i => "[" + fieldSKUs[i].Replace("]", "]]") + "]"));
                        string pwSql = $"SELECT pwd_IdObiektu, {columns} FROM pw_Dane WHERE pwd_TypObiektu = -14";

                        // A raw SqlCommand on the model's connection needs that connection to be a
                        // SqlConnection and open. It is opened here and closed after reading, and
                        // the second block reopens it.
                        using (var command = new SqlCommand(pwSql, modelRegistry.Database.Connection as SqlConnection))
                        {
                            modelRegistry.Database.Connection.Open();
                            using (var reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    // The id column is unboxed straight to int, so it must be an
                                    // int column.
                                    int productId = (int)reader["pwd_IdObiektu"];
                                    foreach (var i in pwFieldIndices)
                                    {
                                        // Convert.ToString turns DBNull into an empty string, so
                                        // NULL values are dropped by the blank check along with
                                        // whitespace-only ones.
                                        string value = Convert.ToString(reader[fieldSKUs[i]], CultureInfo.InvariantCulture) ?? string.Empty;
                                        if (!string.IsNullOrWhiteSpace(value))
                                        {
                                            results.Add(new CustomFieldValue
                                            {
                                                ProductId = productId,
                                                Name = fieldShopIds[i],
                                                Value = value
                                            });
                                        }
                                    }
                                }
                            }
                            modelRegistry.Database.Connection.Close();
                        }
                    }

                    if (twFieldIndices.Count > 0)
                    {
                        string columns = string.Join(", ", twFieldIndices.Select(i => "[" + fieldSKUs[i].Replace("]", "]]") + "]"));
                        string twSql = $"SELECT tw_Id, {columns} FROM tw__Towar";

                        using (var command = new SqlCommand(twSql, modelRegistry.Database.Connection as SqlConnection))
                        {
                            // Opens the connection only if it is not already open.
                            if (modelRegistry.Database.Connection.State != ConnectionState.Open)
                                modelRegistry.Database.Connection.Open();

                            using (var reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    int productId = (int)reader["tw_Id"];
                                    foreach (var i in twFieldIndices)
                                    {
                                        string value = Convert.ToString(reader[fieldSKUs[i]], CultureInfo.InvariantCulture) ?? string.Empty;
                                        if (!string.IsNullOrWhiteSpace(value))
                                        {
                                            results.Add(new CustomFieldValue
                                            {
                                                ProductId = productId,
                                                Name = fieldShopIds[i],
                                                Value = value
                                            });
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Both blocks only read; completing simply ends the scope.
                    transaction.Complete();
                }
            }
            catch (Exception ex)
            {
                // On failure, the values gathered before the exception are still returned; ErrMsg
                // is set and nothing is logged.
                ErrMsg = ex.Message;
            }

            return results;
        }
        #endregion
    }
}
