/*
 * Builds the HTML text of an Allegro listing from product parameters kept in the A2C database.
 * Callers fill in the properties first, above all ConnStrEmo, produkt, Dystrybutor, symbol and
 * uProdukty. Each of the three builders opens its own A2CModel context and loads the visible
 * parameter rows for the product and distributor whose supplier code is symbol or null. It then
 * keeps rows by parameter name in memory. On any exception a builder writes a Polish message to
 * errMsg and returns an empty string.
 */
using emoToolKit.Data.A2C;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using bralaVik.Rejestry.Helpers;

namespace allegro_api.obiekty.Interfejs.Parametry
{
    public class parametrya2c:IParametry
    {
        public int IdUstawienia { get; set; }
        public string FirmaId { get; set; }
        public int produkt { get; set; }
        public string symbol { get; set; }
        public string MagazynId { get; set; }
        public string errMsg { get; set; }
        public string BazaERP { get; set; }
        public string ConnStr { get; set; }
        public string ConnStrEmo { get; set; }
        public Produkty uProdukty { get; set; }
        public int Dystrybutor { get; set; }
        public string GetOpis()
        {
            string Opis = string.Empty;
            try
            {
                using (var ctx = new A2CModel(ConnStrEmo))
                {
                    
                    // The database query filters by product, distributor, visibility and supplier
                    // code, and the name test runs only after ToList on the loaded rows. Each row
                    // named "Opis" becomes its own paragraph, so values "a" and "b" give
                    // "<p>a</p><p>b</p>". Values are inserted without HTML encoding here.
                    List<produkty_Parametr> tm = ctx.produkty_Parametr.Where(a => a.pp_Produkt == produkt && a.parametry_Wartosci.parw_Dystrybutor == Dystrybutor && a.parametry_Wartosci.parametry.par_Widok == true && (a.pp_KodDostawcy == symbol || a.pp_KodDostawcy == null)).ToList().Where(x => x.parametry_Wartosci.parametry.par_Nazwa == "Opis").ToList();
                    // With no matching rows Opis stays empty, so the caller gets an empty string,
                    // not an empty paragraph.
                    if (tm != null && tm.Count>0)
                        foreach (produkty_Parametr r in tm)
                        {

                            Opis += string.Format("<p>{0}</p>", r.parametry_Wartosci.parw_Wartosc);


                        }
                }
            }
            catch (Exception e)
            {
                // errMsg is written only on failure and is not cleared on success, so a message
                // from an earlier failed call remains.
                errMsg = string.Format("Błąd podczas pobierania opisów do aukcji z A2C do Allegro. Opis: {0}", e.Message);
                Opis = string.Empty;
            }
            return Opis;
        }

        public string GetOpisSkrocony()
        {
            string Opis = string.Empty;
            try
            {
                using (var ctx = new A2CModel(ConnStrEmo))
                {

                    // Same query as GetOpis, but it keeps rows named "Opis krótki", so the two
                    // descriptions never share a row.
                    List<produkty_Parametr> tm = ctx.produkty_Parametr.Where(a => a.pp_Produkt == produkt && a.parametry_Wartosci.parw_Dystrybutor == Dystrybutor && a.parametry_Wartosci.parametry.par_Widok == true && (a.pp_KodDostawcy == symbol || a.pp_KodDostawcy == null)).ToList().Where(x => x.parametry_Wartosci.parametry.par_Nazwa == "Opis krótki").ToList();
                    if (tm != null && tm.Count > 0)
                        foreach (produkty_Parametr r in tm)
                        {

                            Opis += string.Format("<p>{0}</p>", r.parametry_Wartosci.parw_Wartosc);


                        }
                }
            }
            catch (Exception e)
            {
                errMsg = string.Format("Błąd podczas pobierania opisów skróconych do aukcji z A2C do Allegro. Opis: {0}", e.Message);
                Opis = string.Empty;
            }
            return Opis;
        }

        public string GetParametry()
        {
            string Parametry = string.Empty;
            // Parameters are exported only when uProdukty.EksportParametr is true. uProdukty must
            // be set before the call; otherwise the method returns an empty string without opening
            // the database.
            if (uProdukty.EksportParametr)
            {
                try
                {
                    using (var ctx = new A2CModel(ConnStrEmo))
                    {
                        // Keeps every row except the two description names, so no row appears in
                        // both the description and the parameter list.
                        List<produkty_Parametr> tm = ctx.produkty_Parametr.Where(a => a.pp_Produkt == produkt && a.parametry_Wartosci.parw_Dystrybutor == Dystrybutor && a.parametry_Wartosci.parametry.par_Widok == true && (a.pp_KodDostawcy == symbol || a.pp_KodDostawcy == null)).ToList().Where(x => x.parametry_Wartosci.parametry.par_Nazwa != "Opis" && x.parametry_Wartosci.parametry.par_Nazwa != "Opis krótki").ToList();
                        if (tm != null && tm.Count > 0)
                        {
                            // The <ul> wrapper is added only when at least one row remains, so no
                            // rows yields an empty string rather than an empty list.
                            Parametry += "<ul>";
                            foreach(produkty_Parametr r in tm)
                            {
                                // The exported name wins unless it is null or whitespace. For
                                // example, par_Nazwa "Kolor" with par_NazwaEksportowana "  " gives
                                // "Kolor".
                                string par_nazwa = (r.parametry_Wartosci.parametry.par_NazwaEksportowana == null || r.parametry_Wartosci.parametry.par_NazwaEksportowana.Trim() == string.Empty) ? r.parametry_Wartosci.parametry.par_Nazwa : r.parametry_Wartosci.parametry.par_NazwaEksportowana;
                                // Only the value is HTML-encoded; the name is inserted as stored.
                                Parametry += string.Format("<li>{0}: {1}</li>",par_nazwa,WebUtility.HtmlEncode(r.parametry_Wartosci.parw_Wartosc));
                            }
                            Parametry += "</ul>";

                            
                        }


                    }


                }
                catch (Exception e)
                {

                    errMsg = string.Format("Błąd podczas pobierania parametrów do aukcji z A2C do Allegro. Opis: {0}", e.Message);
                    // Any list already built before the exception is discarded.
                    Parametry = string.Empty;
                }
            }
            return Parametry;
        }

        /// <summary>
        /// SzablonId is ignored and no panel markup is produced.
        /// </summary>
        public string MakePanel(int SzablonId)
        {
            return string.Empty;
        }
    }
}
