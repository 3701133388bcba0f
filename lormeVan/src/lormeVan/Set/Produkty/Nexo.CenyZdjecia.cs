/*
 * Reads and writes product data in an InsERT Moria database through the Sfera API, using a
 * connection handle cast to Uchwyt. The work covers net prices on price-list positions, zeroing
 * the emo_Stan advanced custom field, checking that required custom fields exist, listing
 * price-list titles, adding and removing product media, and telling service symbols from goods.
 * The static methods take the handle as a parameter and report each outcome as a State. The
 * instance methods use the class's Conn and report through a bool and ErrMsg. Writes share one
 * pattern: find the row by Id or Symbol, open the business object with Znajdz, change it, call
 * Zapisz, and when that returns false collect the member error keys from Bledy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using erp_api;
using InsERT.Moria.Sfera;
using InsERT.Mox.BibliotekaDokumentow.ObiektyBiznesowe;
using InsERT.Moria.ModelDanych;
using InsERT.Mox.DataAccess;

using InsERT.Moria.Klienci;
using InsERT.Moria.PolaWlasne2;
using InsERT.Moria.Narzedzia.PolaWlasne2;

namespace lormeVan.Set.Produkty
{
    public partial class Nexo : iProdukty
    {

        
       
        /// <summary>
        /// Matches each price-list position of the product to one of five levels by comparing the
        /// price list Id, as a string, with PoziomCenyDetal, PoziomCenyHurt, Poziom3, Poziom4 and
        /// Poziom5. The first match in that order wins, and a level only matches when its incoming
        /// price is above zero. Example: list Id "7" with PoziomCenyHurt "7" and Ceny.Hurt 0 falls
        /// through to the later levels, and if none match it is reported as "Nie dotyczy".
        /// </summary>
        public static List<State> UpdatePrice(object Conn, UpdProductPrice updPrice)
        {
            // The returned list receives one entry for each price-list position that was processed,
            // plus an entry when the product is missing or an exception is thrown.
            List<State> mLista = new List<State>();
            // Declared outside the try so the catch can name the product; it stays empty until the
            // product is found, which selects the generic exception message.
            string xSymbol = string.Empty;
            try
            {
                var obiektTowar = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Asortymenty.IAsortymenty>();

                // Scans all products for the Id; a missing product gives null and a single failure
                // entry instead of per-position entries.
                InsERT.Moria.ModelDanych.Asortyment xProduct = obiektTowar.Dane.Wszystkie().Where(a => a.Id == updPrice.ID).FirstOrDefault();

                if (xProduct != null)
                {
                    // Opens the business object, which exposes the price-list positions and can be
                    // saved.
                    InsERT.Moria.Asortymenty.IAsortyment xProd = obiektTowar.Znajdz(xProduct);
                    xSymbol = xProd.Dane.Symbol;
                    bool shouldUpdatePrice = false;

                    // Three states: null when Field is "0", meaning no check, otherwise the result
                    // of CheckPole. Only the retail branch of the plain-price mode reads it;
                    // markup mode ignores it.
                    bool? checkParameter = null;
                    if (updPrice.Field!="0")
                    {
                        if (CheckPole(updPrice.Field, xProd, (Uchwyt)Conn))
                        {
                            checkParameter = true;
                        }
                        else {
                            checkParameter = false;
                        }
                    }

                    foreach (var cena in xProd.Dane.PozycjeCennika)
                    {
                        var xCena = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.CennikiICeny.IPozycjeCennika>().Znajdz(cena);
                        State xState = new State() { Result=false, Message=String.Empty};
                        // Reset for every position so a match on the previous position cannot
                        // cause this one to be saved.
                        shouldUpdatePrice = false;

                        // Markup mode touches only positions that have a markup value, and it
                        // always computes markup times purchase price; the level's own incoming
                        // price only has to be above zero to enable it. Example: Narzut 1.25 and
                        // Ceny.Zakupu 40 give CenaNetto 50. Positions without a markup come back
                        // as "Nie dotyczy".
                        if (updPrice.TylkoZakupuNarzut)
                        {
                            if (xCena.Narzut.HasValue)
                            {
                                if (xCena.Dane.Cennik.Id.ToString() == updPrice.PoziomCenyDetal && updPrice.Ceny.Detal > 0)
                                {
                                    shouldUpdatePrice = true;
                                    xCena.Dane.CenaNetto = xCena.Narzut.Value * updPrice.Ceny.Zakupu;
                                }
                                else if (xCena.Dane.Cennik.Id.ToString() == updPrice.PoziomCenyHurt && updPrice.Ceny.Hurt > 0)
                                {
                                    shouldUpdatePrice = true;
                                    xCena.Dane.CenaNetto = xCena.Narzut.Value * updPrice.Ceny.Zakupu;
                                }
                                else if (xCena.Dane.Cennik.Id.ToString() == updPrice.Poziom3 && updPrice.Ceny.Poziom3 > 0)
                                {
                                    shouldUpdatePrice = true;
                                    xCena.Dane.CenaNetto = xCena.Narzut.Value * updPrice.Ceny.Zakupu;
                                }
                                else if (xCena.Dane.Cennik.Id.ToString() == updPrice.Poziom4 && updPrice.Ceny.Poziom4 > 0)
                                {
                                    shouldUpdatePrice = true;
                                    xCena.Dane.CenaNetto = xCena.Narzut.Value * updPrice.Ceny.Zakupu;
                                }
                                else if (xCena.Dane.Cennik.Id.ToString() == updPrice.Poziom5 && updPrice.Ceny.Poziom5 > 0)
                                {
                                    shouldUpdatePrice = true;
                                    xCena.Dane.CenaNetto = xCena.Narzut.Value * updPrice.Ceny.Zakupu;
                                }
                            }
                        }
                        else
                        {

                            if (xCena.Dane.Cennik.Id.ToString() == updPrice.PoziomCenyDetal && updPrice.Ceny.Detal > 0)
                            {
                                // The retail level is the only one gated by the custom-field
                                // check: when checkParameter is false the position is not saved
                                // and is reported as "Nie dotyczy", although CenaNetto is still
                                // assigned in memory on the next line.
                                if (checkParameter == null || checkParameter == true)
                                {
                                    shouldUpdatePrice = true;
                                }
                                else
                                {
                                    shouldUpdatePrice = false;
                                }
                                xCena.Dane.CenaNetto = updPrice.Ceny.Detal;
                            }
                            else if (xCena.Dane.Cennik.Id.ToString() == updPrice.PoziomCenyHurt && updPrice.Ceny.Hurt > 0)
                            {
                                shouldUpdatePrice = true;
                                xCena.Dane.CenaNetto = updPrice.Ceny.Hurt;
                            }
                            else if (xCena.Dane.Cennik.Id.ToString() == updPrice.Poziom3 && updPrice.Ceny.Poziom3 > 0)
                            {
                                shouldUpdatePrice = true;
                                xCena.Dane.CenaNetto = updPrice.Ceny.Poziom3;
                            }
                            else if (xCena.Dane.Cennik.Id.ToString() == updPrice.Poziom4 && updPrice.Ceny.Poziom4 > 0)
                            {
                                shouldUpdatePrice = true;
                                xCena.Dane.CenaNetto = updPrice.Ceny.Poziom4;
                            }
                            else if (xCena.Dane.Cennik.Id.ToString() == updPrice.Poziom5 && updPrice.Ceny.Poziom5 > 0)
                            {
                                shouldUpdatePrice = true;
                                xCena.Dane.CenaNetto = updPrice.Ceny.Poziom5;
                            }
                        }

                        // Saving needs both CzyAktualizowac and a matched level. With
                        // CzyAktualizowac false no position is saved and every one comes back with
                        // Result true.
                        if (updPrice.CzyAktualizowac & shouldUpdatePrice)
                        {
                            // When the save fails, one message per member error key is appended,
                            // naming the product symbol, the error key and the price level.
                            if (!xCena.Zapisz())
                            {
                                foreach (var err in xCena.Bledy)
                                {
                                    foreach (var item in err.MemberErrors)
                                    {
                                        xState.Message += String.Format("Aktualizacja ceny w metodzie szybkiej. Cena: {2} , Produkt: *{0}*, opis błędu: {1}", xProd.Dane.Symbol, item.Key, xCena.Dane.Cennik.PoziomCen.Nazwa);
                                    }
                                }
                                xState.Result = false;
                            }
                            else
                            {
                                xState = new State() { Message = string.Format("OK. Cena: {0}", xCena.Dane.Cennik.PoziomCen.Nazwa), Result = true };
                            }
                        }
                        else
                        {
                            xState = new State() { Message = string.Format("Nie dotyczy. Cena :{0}", xCena.Dane.Cennik.PoziomCen.Nazwa), Result = true };

                        }
                        // Added whether the position was saved, failed or skipped.
                        mLista.Add(xState);
                    }
                }
                else
                {
                    mLista.Add(new State() { Message = string.Format("Aktualizacja szybka ceny, nie znaleziono produktu o identyfikatorze: {0}", updPrice.ID), Result = false });
                }
            }
            catch (Exception exc)
            {
                // Entries for positions handled before the exception stay in the list; the
                // exception adds one more.
                if (!String.IsNullOrWhiteSpace(xSymbol))
                {
                    mLista.Add(new State() { Message = String.Format("Wyjątek podczas aktualizacji szybkiej ceny produktu o symbolu (z Subiekta) *{1}* . Opis: {0}", exc.Message, xSymbol), Result = false });
                }
                else
                {
                    mLista.Add(new State() { Message = "Wyjątek podczas aktualizacji szybkiej ceny produktu. Opis:" + exc.Message, Result = false });
                }
            }
            return mLista;
        }
        /// <summary>
        /// Sets the emo_Stan field to zero on every product. The returned list carries only
        /// problems: per-product save failures or exceptions, or one entry when the field is
        /// missing. An empty list means every product saved, and it is also what comes back when
        /// SprobujPobracZaawansowanePolaWlasne returns false, because that branch adds nothing.
        /// </summary>
        public static List<State> ZerujWirtualne(object Conn)
        {
            List<State> mLista = new List<State>();
            try
            {
                var obiektTowar = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Asortymenty.IAsortymenty>();
                var ObslugaPol = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.PolaWlasne2.IZaawansowanePolaWlasne>();

                IEnumerable<IZaawansowanePoleWlasne> polaAsortymentu;


                if(ObslugaPol.SprobujPobracZaawansowanePolaWlasne<Asortyment>(out polaAsortymentu))
                {
                    // Takes the first field named exactly emo_Stan; its Typ decides which setter
                    // is used.
                    var ClassArt = polaAsortymentu.Where(a => a.Nazwa == "emo_Stan").FirstOrDefault();

                    if (ClassArt != null)
                    {
                        foreach (var item in obiektTowar.Dane.Wszystkie())
                        {

                            var xAsort = obiektTowar.Znajdz(item);

                            State xState = new State() { Message = string.Empty, Result = false };
                            // The per-product try lets one failing product be recorded without
                            // stopping the loop.
                            try
                            {
                            var accessor = ((Uchwyt)Conn).UtworzPolaWlasneAdv2Accessor(xAsort.Dane, true);

                            // Only integer and real types are written; for any other type no value
                            // is set, yet the product is still saved and reported.
                            switch (ClassArt.Typ)
                            {
                                case TypSkalarnyZaawansowanegoPolaWlasnego.LiczbaCalkowita:

                                    int xNewValues = 0;


                                    accessor.UstawWartoscTypuLiczbaCalkowita(ClassArt.Nazwa, xNewValues);

                                    break;

                                case TypSkalarnyZaawansowanegoPolaWlasnego.LiczbaRzeczywista:

                                    decimal xNewValuesDecimal = 0;

                                    accessor.UstawWartoscTypuLiczbaRzeczywista(ClassArt.Nazwa, xNewValuesDecimal);

                                    break;
                            }

                            if (!xAsort.Zapisz())
                            {
                                foreach (var err in xAsort.Bledy)
                                {
                                    foreach (var item2 in err.MemberErrors)
                                    {
                                        xState.Message += String.Format("Błąd podczas zerowania wirtualnych produktów. Produkt: {0},  opis błędu: {1}", xAsort.Dane.Symbol, item2.Key);
                                    }
                                }
                                xState.Result = false;
                                // A product that fails to save is reported and the loop goes on
                                // with the next product, as it does after an exception.
                                mLista.Add(xState);
                            }
                            else
                            {
                                // A successful state is filled in but not added to the list.
                                xState.Result = true;
                                xState.Message = "OK.";
                            }
                            }
                            catch (Exception exc)
                            {
                                xState.Result = false;
                                xState.Message += String.Format("Wyjątek podczas zerowania wirtualnych produktów. Produkt: {0},  opis błędu: {1}", xAsort.Dane.Symbol, exc.Message);
                                mLista.Add(xState);
                            }

                        }
                    }
                    else
                    {
                        mLista.Add(new State
                        {
                          Message = "Błąd w metodzie zerującej. Opis: Nie znaleziono pola *emo_Stan*.",
                          Result  = false
                       });
                    }
                }
            }
            catch (Exception exc)
            {
                // Catches failures outside the per-product handling, such as obtaining the service
                // objects; entries already collected are kept.
                mLista.Add(new State() { Message = "Wyjątek w metodzie zerującej. Opis:" + exc.Message, Result = false });
            }
            return mLista;
        }
        /// <summary>
        /// Checks that the product advanced fields contain exactly one emo_Stan and exactly one
        /// A2S_ID. Count() == 1 means a duplicated name fails just like a missing one. emo_Stan is
        /// checked first, so when both are absent only its message is returned, and the same
        /// message is given when the fields cannot be retrieved at all.
        /// </summary>
        public static State SprawdzMagazyn(object Conn)
        {
            // Replaced on every path below.
            State xLista = new State { Message = "", Result = false };

            try
            {
                IEnumerable<IZaawansowanePoleWlasne> polaAsortymentu;
                var ObslugaPol = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.PolaWlasne2.IZaawansowanePolaWlasne>();
                if(ObslugaPol.SprobujPobracZaawansowanePolaWlasne<Asortyment>(out polaAsortymentu))
                {
                    
                    if (polaAsortymentu.Where(a => a.Nazwa == "emo_Stan").Count() == 1)
                    {


                        if (polaAsortymentu.Where(a => a.Nazwa == "A2S_ID").Count() == 1)
                        {
                            xLista = new State { Message = "OK", Result = true };
                        }
                        else
                        {
                            xLista = new State { Message = "Prosimy dodać pole zaawansowane o nazwie A2S_ID dla Asortymentu. Typ pola ma być liczbą całkowitą.", Result = false };
                        }
                    }
                    else
                    {
                        xLista = new State { Message = "Prosimy dodać pole zaawansowane o nazwie emo_Stan dla Asortymentu. Typ pola ma być liczbą całkowitą.", Result = false };
                    }
                }
                else
                {
                    xLista = new State { Message = "Prosimy dodać pole zaawansowane o nazwie emo_Stan dla Asortymentu. Typ pola ma być liczbą całkowitą.", Result = false };
                }
            }
            catch (Exception exc)
            {
                xLista = new State { Message = "Błąd:" + exc.Message, Result = false };
            }
            return xLista;
        }



        /// <summary>
        /// Returns the title of each price list in enumeration order, one element per list. With a
        /// null Conn the result is a one-element array holding null. On an exception the message is
        /// written into the first element, so the caller receives it in the same place as a title.
        /// </summary>
        public static string[] GetCennik(object Conn)
		{
			string[] xTytule = new string[1];

			try
			{
				if (Conn != null)
				{
						var xDane = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.CennikiICeny.ICenniki>();
						var xCenniki = xDane.Dane.Wszystkie();
						// Sized to the number of price lists before filling; i is the next free
						// index.
						xTytule = new string[xCenniki.Count()];
						int i = 0;
						foreach (var nazwa in xCenniki)
						{
							xTytule[i] = nazwa.Tytul;
							i++;
						}
				}

				
			}
			catch (Exception exc)
			{
				xTytule[0] = exc.Message;
			}


			return xTytule;
		}
        /// <summary>
        /// Finds the product by Id, then opens it by its Symbol. Returns true without any change
        /// when the product is not found or already has a media document with the same Nazwa, so
        /// repeated calls with one name add nothing. Returns false only when the save fails or an
        /// exception is thrown.
        /// </summary>
        public bool DodajZdjecie(int TowarId, DaneZdjecia dane)
        {
            bool result = true;
            try
            {
                InsERT.Moria.Asortymenty.IAsortymenty obiektTowar = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Asortymenty.IAsortymenty>();
                InsERT.Moria.ModelDanych.Asortyment xProduct = obiektTowar.Dane.Wszystkie().Where(a => a.Id == TowarId).FirstOrDefault();

                if (xProduct != null)
                {
                    var xProd = obiektTowar.Znajdz(xProduct.Symbol);

                    if (xProd != null)
                    {
                        // Exact name match on the product's existing media documents.
                        if (xProd.MediaDokumenty().Where(a => a.Nazwa == dane.Nazwa).Count()==0)
                        {

                            InsERT.Mox.BibliotekaDokumentow.ObiektyBiznesowe.IMediaDokument xXdokument = xProd.MediaDokumenty().ImportujMediaDokument(dane.Zdjecie, dane.Nazwa, dane.Typ);
                            if (dane.Domyslne)
                            {
                                // The main-picture setting is made before the save, so the import
                                // and this change are stored by the same Zapisz call.
                                xProd.MediaDokumenty().UstawZdjecieGlowne(xXdokument.Dane);
                            }

                            // Save errors are appended to ErrMsg, while the exception path below
                            // replaces ErrMsg.
                            if (!xProd.Zapisz())
                            {
                                result = false;
                                foreach (var err in xProd.Bledy)
                                {
                                    foreach (var item in err.MemberErrors)
                                    { this.ErrMsg += String.Format("Błąd podczas importu produktu do Subiekt Nexo w sekcji odpowiedzialnej za dodawnie produktu. Produkt: {0},  opis błędu: {1}", xProduct.Symbol, item.Key); }
                                }
                            }
                        }

                    }
                }

            }
            catch (Exception exc)
            {
                result = false;
                this.ErrMsg = exc.Message;
            }
            finally
            { }
            return result;


        }
		/// <summary>
		/// Removes every media document of the product and saves once. Returns true when the
		/// product is not found or has no media, and false on a failed save or an exception.
		/// </summary>
		public bool UsunZdjecia(int TowarId)
        {
            bool result = true;
            try
            {
                InsERT.Moria.Asortymenty.IAsortymenty obiektTowar = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Asortymenty.IAsortymenty>();
                InsERT.Moria.ModelDanych.Asortyment xProduct = obiektTowar.Dane.Wszystkie().Where(a => a.Id == TowarId).FirstOrDefault();

                if (xProduct != null)
                {
                    var xProd = obiektTowar.Znajdz(xProduct.Symbol);

                    if (xProd != null)
                    {
                            // A copied list is iterated, so Remove does not change the collection
                            // being looped over.
                            List<MediaDokument> xxx = xProd.MediaDokumenty().ToList();
                            if (xxx.Count() > 0)
                            {
                                foreach (var item in xxx)
                                {
                                    xProd.MediaDokumenty().Remove(item);
                                }
                                // Saving is skipped when there was nothing to remove.
                                if (!xProd.Zapisz())
                                {
                                    result = false;
                                    foreach (var err in xProd.Bledy)
                                    {
                                        foreach (var item in err.MemberErrors)
                                        { this.ErrMsg += String.Format("Błąd podczas importu produktu do Subiekt Nexo w sekcji odpowiedzialnej za dodawnie produktu. Produkt: {0},  opis błędu: {1}", xProduct.Symbol, item.Key); }
                                    }
                                }
                            }
                    }
                }

            }
            catch (Exception exc)
            {
                result = false;
                // Replaces any earlier ErrMsg rather than appending.
                this.ErrMsg = exc.Message;
            }
            finally
            {
                
            }
            return result;


        }
        public bool SetSklepInternet(int TowarId, bool znacznik)
        {
            ErrMsg = "Brak implementacji.";
            return false;
        }
        public bool ZmienPoleDodatkowe(string pole, string wartosc, int produkt)
        {
            ErrMsg = "Brak implementacji.";
            return false;
        }

        public class PoleDodatkowe
        {
            public string FieldName { get; set; }
            public string FieldValue { get; set; }
        }

        /// <summary>
        /// A fixed set of symbols counts as a service without a database lookup; the match is exact
        /// and case-sensitive, so "Rabat" does not hit the "rabat" case and is looked up instead.
        /// Other symbols take the first product with exactly that Symbol, and its Rodzaj decides.
        /// An unknown symbol gives false, and an exception gives false with ErrMsg set.
        /// </summary>
        public bool CzyUsluga(string symbol, string poCzymSzkac, int magazyn)
        {
            bool czy = false;
            switch (symbol)
            {
                case "koszty dostawy":
                case "koszty dostawy 5":
                case "koszty dostawy 8":
                case "koszty dostawy 23":
                case "kosztydostawy":
                    czy = true;
                    break;
                case "skleppobranie":
                    czy = true;
                    break;
                case "skleponline":
                    czy = true;
                    break;
                case "rabat":
                    czy = true;
                    break;
                default:
                    try
                    {
                            // Scans all products for the first one whose Symbol equals the
                            // argument.
                            InsERT.Moria.ModelDanych.Asortyment xProd = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Asortymenty.IAsortymenty>().Dane.Wszystkie().Where(a => a.Symbol ==symbol).FirstOrDefault();

                            if (xProd != null)
                            {
                                czy = xProd.Rodzaj.CzyUsluga();
                            }
                            else
                            {
                                czy = false;
                            }
                            break;
                    }
                    catch (Exception exc)
                    {
                        this.ErrMsg = exc.Message;
                        czy = false;
                        break;

                    }
                    finally
                    { }
            }
            return czy;
        }
        public class AddWlasciwosc
        {

            public string Name { get; set; }


            public string SKU { get; set; }


            public List<CechaAsortymentu> CechaNexo { get; set; }
        }
        public class AtrybutSKU
        {
            public int ID { get; set; }
            public string SKU { get; set; }
        }
        private partial class ModelWlaciwoscCecha
        {
            public string Symbol { get; set; }
            public string SKU_Wlasciwosci { get; set; }
            public string Name_Wlasciwosc { get; set; }
            public CechaAsortymentu Cecha { get; set; }
        }
        /// <summary>
        /// Starts as an empty list, so it is not null until something assigns it.
        /// </summary>
        public List<AtrybutSKU> lAtrybuty { get; set; } = new List<AtrybutSKU>();
        public bool ChangePrice(List<BulkProdukt> products)
        {
            ErrMsg = "Metoda nie jest zaimplementowana";
            return false;
        }

        public bool ChangeCustomFields(List<BulkProdukt> products)
        {
            ErrMsg = "Metoda nie jest zaimplementowana";
            return false;
        }

        public List<BulkProdukt> GetPurchisePrice(List<BulkProdukt> products, int magazyn)
        {
            ErrMsg = "Metoda nie jest zaimplementowana";
            return products;
        }
    }
}
