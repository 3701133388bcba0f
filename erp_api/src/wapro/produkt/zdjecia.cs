/*
 * Stores and looks up product images as ARTYKUL_BLOB rows keyed by the catalogue index in
 * Zd_Symbol, through a LINQ to SQL context built on a connection and transaction that the caller
 * supplies. Each method opens its own short-lived context but assigns it that shared transaction,
 * so inserts and deletes commit or roll back with the caller's work. Dodaj inserts an image and
 * can take the main flag from the symbol's other rows, and Usun deletes all rows of the symbol.
 * The Sprawdz methods test for existing rows or for matching image bytes and return a flag or a
 * blob id, turning any exception into false or 0.
 */
using System;
using System.Linq;
using subiekt_api.pro;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;

namespace erp_api.wapro.produkt
{
    public class zdjecia:Zdjecie
    {
        /// <summary>
        /// Keeps the message of the last exception caught by Dodaj or Usun; the bool result alone
        /// does not say why a call failed.
        /// </summary>
        private string errMsg=string.Empty;
        private string zd_Symbol=string.Empty;
        public string Zd_Symbol
        {
            get { return zd_Symbol; }
            set { zd_Symbol = value; }
        }
        private string zd_Nazwa=string.Empty;
        public string Zd_Nazwa
        {
            get { return zd_Nazwa; }
            set { zd_Nazwa = value; }
        }
        private SqlConnection conn;
        private SqlTransaction trans;
        /// <summary>
        /// The connection and transaction are only stored. Every method gives trans to its context,
        /// so conn must already be open and trans must belong to it before any call.
        /// </summary>
        public zdjecia(SqlConnection conn, SqlTransaction trans)
        {
            this.conn = conn;
            this.trans = trans;
        }
        public override bool Dodaj()
        {
            bool wynik=true;
            try
            {
                using (WaproDataContext ctx = new WaproDataContext(conn))
                {
                    ctx.Transaction = trans;
                    // Warnings stay off only until the matching ON in the finally block, which
                    // also runs after an exception.
                    ctx.ExecuteCommand("SET ANSI_WARNINGS OFF");
                    try
                    {
                    // A new main image first clears DOMYSLNE on each existing row of the symbol.
                    // These tracked updates go out in the same SubmitChanges as the insert, so
                    // only the new row keeps the flag. Convert.ToByte gives 0 for false and 1 for
                    // true.
                    if (Zd_glowne)
                    {
                        foreach (ARTYKUL_BLOB ab in ctx.ARTYKUL_BLOBs.Where(symbol => symbol.INDEKS_KATALOGOWY == Zd_Symbol))
                        {

                            ab.DOMYSLNE = System.Convert.ToByte(false);
                        }
                    }
                    // ID_BLOBA is taken as given from Zd_id; nothing here generates it.
                    ARTYKUL_BLOB dane = new ARTYKUL_BLOB
                    {
                        ID_BLOBA = Zd_id,
                        INDEKS_KATALOGOWY = Zd_Symbol,                        
                        ZDJECIE = Zd_zdjecie,
                        NAZWA = Zd_Nazwa,
                        DOMYSLNE = System.Convert.ToByte(Zd_glowne)
                    };
                    ctx.ARTYKUL_BLOBs.InsertOnSubmit(dane);                    
                    // One SubmitChanges sends both the flag updates and the insert. If it throws,
                    // the catch records the message and returns false, and the transaction is left
                    // for the caller to end.
                    ctx.SubmitChanges();
                    }
                    finally
                    {
                        ctx.ExecuteCommand("SET ANSI_WARNINGS ON");
                    }
                }
            }
            catch (Exception exc)
            {
                errMsg = exc.Message;
                wynik = false;
            }
            return wynik;
        }
        public override bool Sprawdz()
        {
            bool wynik = true;
            try
            {
                using (WaproDataContext ctx = new WaproDataContext(conn))
                {
                    ctx.Transaction = trans;                    
                    // Returns true when the symbol has at least one row. A failed query also
                    // returns false, so false can mean either no rows or an error.
                    if (ctx.ARTYKUL_BLOBs.Count(symbol => symbol.INDEKS_KATALOGOWY == Zd_Symbol) > 0)
                    {
                        wynik = true;
                    }
                    else
                    {
                        wynik = false;
                    }
                }
            }
            catch
            {
                wynik = false;
            }
            return wynik;
        }
        public bool Usun()
        {
            bool wynik = true;
            try
            {
                using (WaproDataContext ctx = new WaproDataContext(conn))
                {
                    ctx.Transaction = trans;
                    ctx.ExecuteCommand("SET ANSI_WARNINGS OFF");
                    try
                    {
                    string polecenie= "DELETE FROM ARTYKUL_BLOB WHERE INDEKS_KATALOGOWY = {0}";
                    // ExecuteCommand sends {0} as a SQL parameter rather than splicing the symbol
                    // into the text. A null symbol becomes an empty string, so only rows with an
                    // empty index are removed.
                    ctx.ExecuteCommand(polecenie, Zd_Symbol ?? string.Empty);
                    }
                    finally
                    {
                        ctx.ExecuteCommand("SET ANSI_WARNINGS ON");
                    }
                }
            }
            catch (Exception exc)
            {
                errMsg = exc.Message;
                wynik = false;
            }
            return wynik;
        }
        public bool Sprawdz2()
        {
            bool wynik = true;
            int isEquals = 0;
            try
            {
                using (WaproDataContext ctx = new WaproDataContext(conn))
                {
                    ctx.Transaction = trans;
                    foreach (ARTYKUL_BLOB zdj in ctx.ARTYKUL_BLOBs.Where(symbol => symbol.INDEKS_KATALOGOWY == Zd_Symbol))
                    {
                        // Rows with null ZDJECIE are skipped, and the loop stops at the first row
                        // whose bytes equal Zd_zdjecie. A null Zd_zdjecie makes SequenceEqual
                        // throw, and the catch turns that into false.
                        if (zdj.ZDJECIE != null && zdj.ZDJECIE.ToArray().SequenceEqual(Zd_zdjecie))
                        {
                            isEquals = 1;
                            break;
                        }                        
                    }
                    if (isEquals > 0)
                    {
                        wynik = true;
                    }
                    else
                    {
                        wynik = false;
                    }
                }
            }
            catch
            {
                wynik = false;
            }
            return wynik;
        }
        public int Sprawdz3()
        {
            int idBlob = 0;
            try
            {
                using (WaproDataContext ctx = new WaproDataContext(conn))
                {
                    ctx.Transaction = trans;
                    byte[] dataZdj=null;
                    // ToList finishes the query before the loop, because the loop deletes rows and
                    // submits through the same context.
                    foreach (ARTYKUL_BLOB zdj in ctx.ARTYKUL_BLOBs.Where(symbol => symbol.INDEKS_KATALOGOWY == Zd_Symbol).ToList())
                    {
                        dataZdj = zdj.ZDJECIE == null ? null : zdj.ZDJECIE.ToArray();
                        // There is no break, so the id of the last matching row wins: if rows 5
                        // and 9 both match, 9 is returned.
                        if (dataZdj != null && dataZdj.SequenceEqual(Zd_zdjecie))
                        {
                            idBlob = System.Convert.ToInt32(zdj.ID_BLOBA);
                        }
                        // Rows holding a zero-length image are deleted while the loop runs, each
                        // with its own SubmitChanges. Deletes already sent stay in the transaction
                        // even if a later step throws and 0 is returned.
                        if (dataZdj != null && dataZdj.Length == 0)
                        {
                            ARTYKUL_BLOB found = ctx.ARTYKUL_BLOBs.Where(a => a.ID_BLOBA == zdj.ID_BLOBA).FirstOrDefault();
                            if (found != null)
                            {
                                ctx.ARTYKUL_BLOBs.DeleteOnSubmit(found);
                                ctx.SubmitChanges();
                            }
                        }
                    }                    
                }
            }
            catch
            {
                // Any exception yields 0, the same value as no match.
                idBlob = 0;
            }
            return idBlob;
        }

        /// <summary>
        /// Rows with stored bytes are compared directly. Rows with null or empty bytes are compared
        /// with a file under sciezka named by the row's index and NAZWA. The first match ends the
        /// search.
        /// </summary>
        public int Sprawdz4(string sciezka)
        {
            int idBlob = 0;
            try
            {
                using (WaproDataContext ctx = new WaproDataContext(conn))
                {
                    ctx.Transaction = trans;
                    foreach (ARTYKUL_BLOB zdj in ctx.ARTYKUL_BLOBs.Where(symbol => symbol.INDEKS_KATALOGOWY == Zd_Symbol))
                    {
                        if (zdj.ZDJECIE != null && zdj.ZDJECIE.Length > 0)
                        {
                            if (zdj.ZDJECIE.ToArray().SequenceEqual(Zd_zdjecie) == false)
                            {
                                continue;
                            }
                            idBlob = System.Convert.ToInt32(zdj.ID_BLOBA);
                            break;
                        }
                        else
                        {
                            // Trailing separators are trimmed so the path never doubles them. For
                            // example, sciezka "img" plus a separator, index "A1" and name "x.jpg"
                            // give img/A1/x.jpg on a "/" platform.
                            string imgToSearch = sciezka.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar + zdj.INDEKS_KATALOGOWY + System.IO.Path.DirectorySeparatorChar + zdj.NAZWA;
                            if (System.IO.File.Exists(imgToSearch))
                            {
                                byte[] zawartoscPliku = System.IO.File.ReadAllBytes(imgToSearch);
                                // A null Zd_zdjecie or an unreadable file throws, and the catch
                                // returns 0 even if a later row could have matched.
                                if (Zd_zdjecie.SequenceEqual(zawartoscPliku))
                                {
                                    idBlob = System.Convert.ToInt32(zdj.ID_BLOBA);
                                    break;
                                }
                            }
                        }                        
                    }
                }
            }
            catch (Exception)
            {
                idBlob = 0;
            }
            return idBlob;
        }
    }
}
