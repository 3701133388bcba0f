/*
 * Imports one Produkt into the ERP through InsERT.Moria business objects taken from the Conn
 * handle, cast to Uchwyt. It creates or updates the stock item, its model with properties and
 * cechy, and its variants. Dodaj first finds the main item by ProgramId, by EAN or by Symbol. When
 * MultiWarianty is on and the product has attributes, it instead builds or updates a model and
 * collects property and cecha data for the variants. Konfiguracja.Typ then picks either the full
 * add-and-update path or a path that changes one field on the main item and its variants. Most
 * steps reopen the item by Symbol in their own using block and save it before the next step. The
 * outcome flows back through result, ErrMsg, TowarId and lAtrybuty.
 */
using InsERT.Moria.Asortymenty;
using InsERT.Moria.Flagi;
using InsERT.Moria.Klienci;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Narzedzia.PolaWlasne2;
using InsERT.Moria.PolaWlasne2;
using InsERT.Moria.Sfera;
using InsERT.Mox.ObiektyBiznesowe;
using InsERT.Mox.Validation;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using erpNexo = InsERT.Moria.ModelDanych;

namespace lormeVan.Set.Produkty
{
    public partial class Nexo : iProdukty
    {

        #region Dodawanie produktu
        /// <summary>
        /// Returns result, which starts true and is cleared by any failing step, so one failure
        /// anywhere makes the call report false even when later steps succeed. Many later steps
        /// test result first, so they are skipped once it is false. A few cases return false at
        /// once: an attribute without Symbol on the model path, a model that fails to save, an
        /// exception inside the model block, and a missing item on the URL-only path. On the
        /// barcode-only path a blank EAN adds a message but leaves result true.
        /// </summary>
        public bool Dodaj(Produkt produkt)
        {
            // Per-call state on the instance is reset first: ErrMsg is cleared, TowarId is zeroed
            // and lAtrybuty gets a new list. These fields carry this call's outcome beside the
            // return value, so without the reset they would still hold data from the previous
            // product.
            this.ErrMsg = String.Empty;
            bool result = true;
            // TowarId is the main stock item's id. It stays 0 on the model path and whenever no
            // item is found. The many TowarId > 0 tests below use it as the check that the main
            // item exists.
            this.TowarId = 0;
            // isNew turns true only when the main item is created in the full add path. Both
            // variant loops later overwrite it for each variant from that variant's id, so after
            // those loops it describes the last variant handled.
            bool isNew = false;
            string advSKU = string.Empty;
            // bool_CheckModel becomes true when the model path is entered: MultiWarianty is on,
            // the product has at least one attribute, and ProgramId is not positive. Every later
            // branch tests it to decide whether to act on the main item or only on the variants.
            bool bool_CheckModel = false;
            lAtrybuty = new List<AtrybutSKU>();
            // modelWlaciwosciAdd gets one entry for each variant and each filled Cecha property of
            // that variant. Variant linking later looks an entry up by property SKU plus variant
            // Symbol to learn which cecha that variant carries and what text to add to its name.
            List<ModelWlaciwoscCecha> modelWlaciwosciAdd = new List<ModelWlaciwoscCecha>();
            // Without Konfiguracja nothing is looked up at all; the final else sets a single error
            // message and the method returns false.
            if (this.Konfiguracja != null)
            {
                IAsortyment produktSubiekt = null;
                InsERT.Moria.Asortymenty.IModele iModals = null;
                IAsortyment asortymenty = null;
                erpNexo.GrupaAsortymentu grup = null;
                erpNexo.CechaAsortymentu cech = null;
                InsERT.Moria.Asortymenty.IModel imodel = null;
                // addWlasciwoscs gets one entry per property SKU, such as ABC-001, and gathers the
                // distinct cechy that all variants use for that property. It drives both the
                // creation of model properties and the property order on variants.
                List<AddWlasciwosc> addWlasciwoscs = new List<AddWlasciwosc>();
                erpNexo.Model model = null;
                InsERT.Moria.Asortymenty.IWlasciwosci iWlasciwosc = null;

                // The whole import runs in one try. An exception that no inner block catches
                // replaces ErrMsg with one message naming the product and makes the call return
                // false.
                try
                {
                    // StawkaVAT is a percentage and is divided by 100 before the lookup, so 23
                    // becomes 0.23. The resulting StawkaVat is used for both the sales and
                    // purchase rate.
                    StawkaVat vat = lormeVan.Set.Zamowienia.Nexo.getVAT(decimal.Divide(produkt.StawkaVAT, 100), (Uchwyt)this.Conn, false);
                    // iasortyment is the item service used everywhere below. It is queried through
                    // Dane.Wszystkie(), opened with Znajdz (by Symbol string or by entity), and
                    // extended with Utworz.
                    var iasortyment = ((Uchwyt)this.Conn).PodajObiektTypu<IAsortymenty>();
                    // The currency object is only passed on to the supplier calls, together with
                    // the purchase price.
                    Waluta waluta = getWaluta("PLN", (Uchwyt)this.Conn);
                    // The unit resolved from produkt.JM becomes the base unit of a newly created
                    // main item and is also handed to DodajProdukt for each variant.
                    JednostkaMiary jednostkaMiary = GetJM(produkt.JM, (Uchwyt)this.Conn);
                    // Group and cecha are looked up only for positive ids. Otherwise they stay
                    // null, and every later assignment of them checks for null first.
                    if (produkt.GrupaId > 0)
                    {
                        grup = GetGrupa(produkt.GrupaId, (Uchwyt)this.Conn);
                    }
                    if(produkt.CechaId > 0)
                    {
                        cech = ((Uchwyt)this.Conn).PodajObiektTypu<ICechyAsortymentu>().Dane.Wszystkie().Where(a => a.Id == produkt.CechaId).FirstOrDefault();
                    }
                    // A positive ProgramId is taken as the known item id, and TowarId is set to it
                    // before the lookup. If no item has that id, produktSubiekt stays null while
                    // TowarId is still positive, so the TowarId > 0 branches below still count the
                    // item as existing.
                    if (produkt.ProgramId > 0)
                    {
                        this.TowarId = produkt.ProgramId;
                        var programTowar = iasortyment.Dane.Wszystkie().Where(a => a.Id == this.TowarId).FirstOrDefault();
                        if (programTowar != null)
                        {
                            produktSubiekt = iasortyment.Znajdz(programTowar);
                        }
                    }
                    else
                    {
                        asortymenty = null;
                        // The model path needs MultiWarianty on and a non-empty Atrybuty list.
                        // Without it, the else branch finds a plain item by EAN or Symbol.
                        if (this.Konfiguracja.MultiWarianty && produkt.Atrybuty != null && produkt.Atrybuty.Count > 0)
                        {
                            try
                            {
                                bool_CheckModel = true;
                                iModals = ((Uchwyt)this.Conn).PodajObiektTypu<IModele>();
                                // The model is matched by its full signature equal to
                                // produkt.Symbol. When none matches, model stays null and a new
                                // model is created below.
                                model = iModals.Dane.Wszystkie().Where(a => a.Sygnatura.PelnaSygnatura == produkt.Symbol).FirstOrDefault();
                                var cechiAsortymenty = ((Uchwyt)this.Conn).PodajObiektTypu<ICechyAsortymentu>();
                                iWlasciwosc = ((Uchwyt)this.Conn).PodajObiektTypu<IWlasciwosci>();
                                foreach (Atrybut atr in produkt.Atrybuty)
                                {
                                    // An attribute with no Symbol aborts the whole import with
                                    // false. Attributes handled before it may already have had
                                    // missing cechy created.
                                    if (string.IsNullOrEmpty(atr.Symbol))
                                    {
                                        this.ErrMsg = "Wariant musi mieć sympol ! Produkt : " + produkt.Symbol;
                                        return false;
                                    }
                                    // Atrybut is read by reflection. Each property whose name
                                    // contains Cecha holds a property label, and the property
                                    // named Wartosc plus the same suffix holds that variant's
                                    // value. For example, Cecha1 is paired with Wartosc1.
                                    PropertyInfo[] productProperties = typeof(Atrybut).GetProperties();
                                    if (productProperties != null)
                                    {
                                        foreach (PropertyInfo property in productProperties)
                                        {
                                            string atrSKU = string.Empty;
                                            // Only Cecha properties with a non-null value that is
                                            // not empty as a string produce entries. Properties
                                            // left blank on a variant add nothing for it.
                                            if (property.Name.Contains("Cecha") && property.GetValue(atr) != null)
                                            {
                                                atrSKU = property.GetValue(atr).ToString();
                                                if (!string.IsNullOrEmpty(atrSKU))
                                                {
                                                    // The Wartosc property name is built by removing
                                                    // Cecha from the property name: Cecha2 gives
                                                    // Wartosc2. If no such property exists, or its value
                                                    // is null, the call on the next line throws, and the
                                                    // catch below turns that into an error message and
                                                    // false.
                                                    string wartoscFields = string.Format("Wartosc{0}", property.Name.Replace("Cecha", string.Empty));
                                                    string wartoscCecha = productProperties.Where(a => a.Name == wartoscFields).FirstOrDefault().GetValue(atr).ToString();
                                                    // The value is appended to the attribute's Name with
                                                    // a trailing space. For example, the values Red then
                                                    // XL turn an empty Name into "Red XL ".
                                                    atr.Name += string.Format("{0} ", wartoscCecha);
                                                    // The property SKU combines the product symbol with
                                                    // the slot suffix: Symbol ABC and property Cecha1
                                                    // give ABC-001. All variants of one product share
                                                    // that SKU for the same slot, which is what groups
                                                    // their values under one model property.
                                                    string wlasciwoscSKU = string.Format("{1}-00{0}", property.Name.Replace("Cecha", string.Empty), produkt.Symbol);

                                                    // One record per variant and slot. The Cecha is
                                                    // matched case-insensitively by the value text,
                                                    // Symbol ties it to the variant, and DodajDoNazwy
                                                    // holds label:value plus a space (for example
                                                    // "Kolor:Red ") for the variant's name.
                                                    ModelWlaciwoscCecha wlasciwoscCecha = new ModelWlaciwoscCecha()
                                                    {
                                                        SKU_Wlasciwosci = wlasciwoscSKU,
                                                        Name_Wlasciwosc = atrSKU,
                                                        Cecha = cechiAsortymenty.Dane.Wszystkie().Where(a => a.Nazwa.ToLower() == wartoscCecha.ToLower()).FirstOrDefault(),
                                                        Symbol = atr.Symbol,
                                                        DodajDoNazwy = string.Format("{0}:{1} ", atrSKU, wartoscCecha)
                                                    };
                                                    // When no CechaAsortymentu has that name, one is
                                                    // created with the value as its name and saved. It
                                                    // is then read back with a case-sensitive name match
                                                    // so the record holds the stored entity.
                                                    if (wlasciwoscCecha.Cecha == null)
                                                    {
                                                        //Dodajemy cechę ponieważ jej nie znaleziono w systemie
                                                        using (var cechaA = cechiAsortymenty.Utworz())
                                                        {
                                                            cechaA.Dane.Nazwa = wartoscCecha;
                                                            cechaA.Zapisz();
                                                        }
                                                        wlasciwoscCecha.Cecha = cechiAsortymenty.Dane.Wszystkie().Where(a => a.Nazwa == wartoscCecha).FirstOrDefault();
                                                    }
                                                    // The first variant that uses a SKU creates its
                                                    // AddWlasciwosc. Later variants only add their cecha
                                                    // to the list, and only if no cecha with the same Id
                                                    // is there yet. Two variants with Red and Blue under
                                                    // ABC-001 therefore give one entry holding both
                                                    // cechy.
                                                    var currentAddWlasciwosc = addWlasciwoscs.Where(a => a.SKU == wlasciwoscSKU).FirstOrDefault();
                                                    if (currentAddWlasciwosc != null)
                                                    {
                                                        if(currentAddWlasciwosc.CechaNexo.Where(a => a.Id == wlasciwoscCecha.Cecha.Id).Count() == 0)
                                                        {
                                                            currentAddWlasciwosc.CechaNexo.Add(wlasciwoscCecha.Cecha);
                                                        }
                                                    } else
                                                    {
                                                        addWlasciwoscs.Add(new AddWlasciwosc()
                                                        {
                                                            Name = atrSKU,
                                                            SKU = wlasciwoscSKU,
                                                            CechaNexo = new List<erpNexo.CechaAsortymentu>()
                                                            {
                                                                wlasciwoscCecha.Cecha 
                                                            }
                                                        });
                                                    }
                                                    
                                                    // Each filled slot of each variant is recorded,
                                                    // including duplicates of the same cecha, because
                                                    // lookups later need the variant's own Symbol.
                                                    modelWlaciwosciAdd.Add(wlasciwoscCecha);
                                                }
                                            }
                                        }
                                    }
                                }

                                // lpField numbers the model properties in the order of
                                // addWlasciwoscs, starting at 1.
                                int lpField = 1;
                                bool isMainSaved = false;
                                string opisPrint = produkt.Opis;
                                // The model description is cut to its first 3999 characters. A
                                // 5000-character Opis is stored as characters 0 to 3998, and a
                                // null Opis passes through unchanged.
                                if (opisPrint != null && opisPrint.Length > 3999)
                                {
                                    opisPrint = opisPrint.Substring(0,3999);
                                }

                                // An existing model is opened and updated; otherwise a new one is
                                // created. Either way isMainSaved records whether Zapisz returned
                                // true.
                                if (model != null)
                                {
                                    //Aktualizujemy model
                                    imodel = iModals.Znajdz(model);
                                    // Which model fields change depends on Typ. DodajAktualizuj
                                    // changes description and name, TylkoOpis only the
                                    // description, TylkoNazwa only the name, and other types
                                    // change neither before saving.
                                    if (this.Konfiguracja.Typ == TypAktualizacji.DodajAktualizuj || this.Konfiguracja.Typ == TypAktualizacji.TylkoOpis)
                                    {
                                        imodel.Dane.Opis = opisPrint;
                                    }
                                    if (this.Konfiguracja.Typ == TypAktualizacji.DodajAktualizuj || this.Konfiguracja.Typ == TypAktualizacji.TylkoNazwa)
                                    {
                                        imodel.Dane.Nazwa = produkt.Nazwa;
                                    }
                                    if (this.Konfiguracja.Typ == TypAktualizacji.DodajAktualizuj)
                                    {
                                        // Under DodajAktualizuj the model's property list is
                                        // emptied before the first save. It is rebuilt from
                                        // addWlasciwoscs further down, so properties no longer
                                        // sent by the shop drop out.
                                        imodel.Dane.WlasciwosciModelu.Clear();
                                    }
                                    //Zapisujemy - aktualizujemy
                                    if (imodel.Zapisz())
                                    {
                                        isMainSaved = true;
                                    }
                                    else
                                    {
                                        isMainSaved = false;
                                        // Each MemberErrors key of each Bledy entry adds one
                                        // message for this model and clears result. These messages
                                        // are appended to ErrMsg rather than replacing it.
                                        foreach (ITypedDataErrorInfo iTypeError in imodel.Bledy)
                                        {
                                            foreach (IGrouping<IDataError, string> dataError in iTypeError.MemberErrors)
                                            {
                                                this.ErrMsg += string.Format("Błąd podczas importu modelu do Subiekt Nexo w sekcji odpowiedzialnej za aktualizacje. Model: {0},  opis błędu: {1}", produkt.Symbol, dataError.Key);
                                                result = false;
                                            }
                                        }
                                    }
                                } else
                                {
                                    //Tworzymy model
                                    imodel = iModals.Utworz();
                                    // A new model gets the truncated description, the product name
                                    // and the product Symbol as its full signature. That signature
                                    // is what the lookup above and the re-read after saving match
                                    // on.
                                    imodel.Dane.Opis = opisPrint;
                                    imodel.Dane.Nazwa = produkt.Nazwa;
                                    imodel.Dane.Sygnatura.PelnaSygnatura = produkt.Symbol;

                                    //Zapisujemy - tworzymy
                                    if (imodel.Zapisz())
                                    {
                                        isMainSaved = true;
                                    }
                                    else
                                    {
                                        isMainSaved = false;
                                        foreach (ITypedDataErrorInfo iTypeError in imodel.Bledy)
                                        {
                                            foreach (IGrouping<IDataError, string> dataError in iTypeError.MemberErrors)
                                            {
                                                this.ErrMsg += string.Format("Błąd podczas importu modelu do Subiekt Nexo w sekcji odpowiedzialnej za dodawnie. Model: {0},  opis błędu: {1}", produkt.Symbol, dataError.Key);
                                                result = false;
                                            }
                                        }
                                    }
                                }
                                
                                // The property work below runs only after the model saved.
                                // Otherwise the method returns false at once and no variants are
                                // processed.
                                if(isMainSaved)
                                {
                                    // Properties and their cechy are created and attached only
                                    // under DodajAktualizuj. Other types reuse the model as it
                                    // stands.
                                    if (this.Konfiguracja.Typ == TypAktualizacji.DodajAktualizuj)
                                    {
                                        foreach (var add in addWlasciwoscs)
                                        {
                                            //Sprawdzamy czy istnieje właściwość - jeżeli nie to tworzymy
                                            var currentProp = iWlasciwosc.Dane.Wszystkie().Where(a => a.Symbol == add.SKU).FirstOrDefault();
                                            IWlasciwosc propItem = null;
                                            // A property is matched by Symbol equal to the SKU.
                                            // When missing, it is created with the label as name
                                            // and the SKU as symbol, saved, and read back so
                                            // currentProp holds the stored entity.
                                            if (currentProp == null)
                                            {
                                                //Dodajemy właściwość
                                                propItem = iWlasciwosc.Utworz();
                                                propItem.Dane.Nazwa = add.Name;
                                                propItem.Dane.Symbol = add.SKU;
                                                propItem.Zapisz();

                                                currentProp = iWlasciwosc.Dane.Wszystkie().Where(a => a.Symbol == add.SKU).FirstOrDefault();
                                            }
                                            // Znajdz opens the property as an editable object,
                                            // whose Dane is attached to the cechy below.
                                            propItem = iWlasciwosc.Znajdz(currentProp);

                                            foreach (var cecha in add.CechaNexo)
                                            {
                                                using(var cAsort = cechiAsortymenty.Znajdz(cecha))
                                                {
                                                    // Each cecha collected for this SKU is opened and
                                                    // gets the property added to its Wlasciwosci list,
                                                    // but only if none with the same symbol is linked
                                                    // yet. This keeps repeated imports from adding the
                                                    // property twice.
                                                    if (cAsort.Dane.Wlasciwosci.Where(a => a.Symbol == add.SKU).FirstOrDefault() == null
                                                        && propItem != null)
                                                    {
                                                        cAsort.Dane.Wlasciwosci.Add(propItem.Dane);
                                                        cAsort.Zapisz();
                                                    }
                                                }
                                            }
                                            //Dodajemy właściwości do modelu
                                            var curWlasc = iWlasciwosc.Dane.Wszystkie().Where(a => a.Symbol == add.SKU).FirstOrDefault();
                                            // The property is added to the model only if the model
                                            // has none with that symbol. Each one added is unique
                                            // and required, and its LP comes from lpField.
                                            if (imodel.Dane.WlasciwosciModelu.Where(a => a.Wlasciwosc.Symbol == curWlasc.Symbol).Count() == 0)
                                            {
                                                WlasciwoscModelu newWlasciwosc = new WlasciwoscModelu();
                                                imodel.Dane.WlasciwosciModelu.Add(newWlasciwosc);
                                                newWlasciwosc.LP = lpField;
                                                newWlasciwosc.Unikalna = true;
                                                newWlasciwosc.Wlasciwosc = curWlasc;
                                                newWlasciwosc.Wymagana = true;
                                            }
                                            // lpField advances for every SKU, even one that was
                                            // already on the model, so LP follows the position in
                                            // addWlasciwoscs: the second SKU gets LP 2.
                                            lpField += 1;
                                        }
                                        //Zapisujemy właściwości modelu
                                        imodel.Zapisz();
                                    }
                                   
                                    // The model is read again by signature after saving. In the
                                    // create branch model was still null, and variant linking
                                    // later needs a stored model reference.
                                    model = iModals.Dane.Wszystkie().Where(a => a.Sygnatura.PelnaSygnatura == produkt.Symbol).FirstOrDefault();

                                } else
                                {
                                    // If the model could not be saved, the import stops here with
                                    // false. The error text was already appended above.
                                    return false;
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any exception in the model block appends a message with the
                                // exception text and returns false, so no variants are processed.
                                this.ErrMsg += string.Format("Błąd podczas importu produktu do Subiekt Nexo w sekcji odpowiedzialnej za dodawnie modelu. Produkt: {0},  opis błędu: {1}", produkt.Symbol, ex.Message);
                                return false;
                            }
                        }
                        else
                        {
                            #region Wyszukiwanie po kodzie ean
                            // With wyszukajproduktEAN on, an item whose base unit has a barcode
                            // equal to the EAN is looked for first.
                            if (this.Konfiguracja.wyszukajproduktEAN && !string.IsNullOrEmpty(produkt.EAN))
                            {
                                var produktNexo = iasortyment.Dane.Wszystkie().Where(a1 => a1.PodstawowaJednostkaMiaryAsortymentu.KodyKreskowe.Any(p => p.Kod == produkt.EAN)).FirstOrDefault();
                                if(produktNexo != null)
                                {
                                    // On a barcode match, the caller's produkt.Symbol is
                                    // overwritten with the matched item's Symbol. Every later
                                    // lookup by Symbol, including the update steps, then works on
                                    // that item.
                                    produkt.Symbol = produktNexo.Symbol;
                                }
                            }
                            #endregion

                            #region Pobieranie towaru
                            // A non-null item with a positive Id sets TowarId. Otherwise TowarId
                            // stays 0, which the full add path reads as "create a new item".
                            produktSubiekt = iasortyment.Znajdz(produkt.Symbol);
                            if (produktSubiekt != null && produktSubiekt.Dane.Id > 0)
                            {
                                this.TowarId = produktSubiekt.Dane.Id;
                            }
                            #endregion
                        }
                    }

                    // The full add-and-update path runs only for DodajAktualizuj outside the model
                    // path. On the model path with DodajAktualizuj, none of these branches act and
                    // the work happens in the variant section further down.
                    if (!bool_CheckModel && this.Konfiguracja.Typ == TypAktualizacji.DodajAktualizuj)
                    {
                        // A new item is created only when neither an id nor an open item exists.
                        if (this.TowarId == 0 && produktSubiekt == null)
                        {
                            //DODAWANIE NOWEGO PRODUKTU
                            using (IAsortyment asortyment = iasortyment.Utworz())
                            {
                                // isNew is set as soon as creation starts, so later steps treat
                                // the item as new even if its first save fails. In that case
                                // TowarId stays 0 and the update block below is skipped.
                                isNew = true;
                                asortyment.Dane.Symbol = produkt.Symbol;

                                // ProductPrefix is placed after the name with one space: name
                                // Shirt and ProductPrefix ABC give "Shirt ABC".
                                if (!string.IsNullOrEmpty(this.Konfiguracja.ProductPrefix))
                                {
                                    asortyment.Dane.Nazwa = string.Format("{0} {1}", produkt.Nazwa, this.Konfiguracja.ProductPrefix);
                                }
                                else
                                {
                                    asortyment.Dane.Nazwa = produkt.Nazwa;
                                }

                                asortyment.Dane.Opis = produkt.KrotkiOpis;
                                asortyment.Dane.StawkaVatSprzedaz = vat;
                                asortyment.Dane.StawkaVatKupno = vat;
                                asortyment.JednostkiMiary.DodajPodstawowaJednostkeMiary(jednostkaMiary);
                                // The purchase price becomes the item's CenaEwidencyjna only when
                                // it is above zero, so a missing price does not write 0.
                                if (produkt.Ceny.Zakupu > decimal.Zero)
                                {
                                    asortyment.Dane.CenaEwidencyjna = produkt.Ceny.Zakupu;
                                }
                                // SklepInternetowy is set to true for every item this method
                                // creates or updates.
                                asortyment.Dane.SklepInternetowy = true;
                                if (grup != null)
                                {
                                    asortyment.Dane.Grupa = grup;
                                }
                                if(cech != null)
                                {
                                    asortyment.Dane.Cechy.Add(cech);
                                }

                                var rodzajeAsortymentu = ((Uchwyt)this.Conn).PodajObiektTypu<IRodzajeAsortymentu>();
                                // ReplaceItemToSet or IsBundle makes the item a Komplet. Each
                                // component is looked up by component_sku and added with its qty,
                                // and components not found are skipped without a message.
                                if (this.Konfiguracja.ReplaceItemToSet || produkt.IsBundle)
                                {
                                    asortyment.Dane.Rodzaj = rodzajeAsortymentu.DaneDomyslne.Komplet;

                                    foreach (var compoenent in produkt.Bundles)
                                    {
                                        var currentProduct = iasortyment.Dane.Wszystkie()
                                            .Where(x => x.Symbol == compoenent.component_sku)
                                            .FirstOrDefault();
                                        if (currentProduct != null)
                                        {
                                            asortyment.Skladniki.Dodaj(currentProduct, compoenent.qty);
                                        }
                                    }
                                }
                                else
                                {
                                    // Items that are not sets become a service when
                                    // produktJakoUsluga is on, and a regular Towar otherwise.
                                    if (this.Konfiguracja.produktJakoUsluga)
                                    {
                                        asortyment.Dane.Rodzaj = rodzajeAsortymentu.DaneDomyslne.Usluga;
                                    }
                                    else
                                    {
                                        asortyment.Dane.Rodzaj = rodzajeAsortymentu.DaneDomyslne.Towar;
                                    }
                                }
                                // On a failed save every validation key is appended to ErrMsg and
                                // result is cleared. On success the new Id goes into TowarId,
                                // which unlocks the update block.
                                if (!asortyment.Zapisz())
                                {
                                    foreach (ITypedDataErrorInfo iTypeError2 in asortyment.Bledy)
                                    {
                                        foreach (IGrouping<IDataError, string> dataError2 in iTypeError2.MemberErrors)
                                        {
                                            this.ErrMsg += string.Format("Błąd podczas importu produktu do Subiekt Nexo w sekcji odpowiedzialnej za dodawnie produktu. Produkt: {0},  opis błędu: {1}", produkt.Symbol, dataError2.Key);
                                            result = false;
                                        }
                                    }
                                } else
                                {
                                    this.TowarId = asortyment.Dane.Id;
                                }
                            }
                        }

                        // All the following steps need a positive TowarId. Each step reopens the
                        // item by produkt.Symbol in its own using block and saves it, so the steps
                        // do not share one open object.
                        if (this.TowarId > 0)
                        {
                            //uaktualniamy pole własne
                            if (Konfiguracja.UpdateA2S)
                            {
                                // Reassigning produktSubiekt in the using header disposes the
                                // opened item at the end of the block. Any later use therefore
                                // needs a fresh Znajdz.
                                using (produktSubiekt = iasortyment.Znajdz(produkt.Symbol))
                                {
                                    IEnumerable<IZaawansowanePoleWlasne> zaawansowaneXML;
                                    // SprobujPobracZaawansowanePolaWlasne returns false when the
                                    // custom field definitions for items cannot be read. In that
                                    // case none of these fields are written and the item is not
                                    // saved here.
                                    if (((Uchwyt)this.Conn).PodajObiektTypu<InsERT.Moria.PolaWlasne2.IZaawansowanePolaWlasne>().SprobujPobracZaawansowanePolaWlasne<erpNexo.Asortyment>(out zaawansowaneXML))
                                    {
                                        // Custom fields are matched by name prefix. The first
                                        // definition whose Nazwa starts with the configured name
                                        // is used, and a missing one is skipped.
                                        var a2s_id = zaawansowaneXML.Where(pwa => pwa.Nazwa.StartsWith(Konfiguracja.ProductIdField)).FirstOrDefault();
                                        if (a2s_id != null)
                                        {
                                            PolaWlasne2Extensions.UtworzPolaWlasneAdv2Accessor((Uchwyt)Conn, produktSubiekt.Dane, true).UstawWartoscTypuLiczbaCalkowita(a2s_id.Nazwa, produkt.A2S_ID);
                                        }

                                        var iloscField = zaawansowaneXML.Where(pwa => pwa.Nazwa.StartsWith(Konfiguracja.IloscField)).FirstOrDefault();
                                        if (iloscField != null)
                                        {
                                            // The quantity is written as an integer, so any
                                            // fractional part is dropped by the int cast: 3.7 is
                                            // stored as 3.
                                            PolaWlasne2Extensions.UtworzPolaWlasneAdv2Accessor((Uchwyt)Conn, produktSubiekt.Dane, true).UstawWartoscTypuLiczbaCalkowita(iloscField.Nazwa, (int)produkt.Ilosc);
                                        }

                                        var dostawcaField = zaawansowaneXML.Where(pwa => pwa.Nazwa.StartsWith(Konfiguracja.DostawcaField)).FirstOrDefault();
                                        // The supplier field is written only when a matching field
                                        // exists and the product has a non-empty supplier.
                                        if (dostawcaField != null && !string.IsNullOrEmpty(produkt.Dostawca))
                                        {
                                            PolaWlasne2Extensions.UtworzPolaWlasneAdv2Accessor((Uchwyt)Conn, produktSubiekt.Dane, true).UstawWartoscTypuTekst(dostawcaField.Nazwa, produkt.Dostawca);
                                        }
                                        var sumaIloscField = zaawansowaneXML.Where(pwa => pwa.Nazwa.StartsWith(Konfiguracja.SumaIloscField)).FirstOrDefault();
                                        if (sumaIloscField != null)
                                        {
                                            // The quantity total and price difference are written
                                            // only when present. Their null values leave the
                                            // fields untouched.
                                            decimal? sumaIlosc_ = produkt.SumaIlosc;
                                            if (sumaIlosc_ != null)
                                            {
                                                PolaWlasne2Extensions.UtworzPolaWlasneAdv2Accessor((Uchwyt)Conn, produktSubiekt.Dane, true).UstawWartoscTypuLiczbaCalkowita(sumaIloscField.Nazwa, (int)produkt.SumaIlosc.Value);
                                            }
                                        }
                                        var roznicField = zaawansowaneXML.Where(pwa => pwa.Nazwa.StartsWith(Konfiguracja.RoznicaCenyField)).FirstOrDefault();
                                        if (roznicField != null)
                                        {
                                            decimal? cenaRoznica = produkt.CenaRoznica;
                                            if (cenaRoznica != null)
                                            {
                                                PolaWlasne2Extensions.UtworzPolaWlasneAdv2Accessor((Uchwyt)Conn, produktSubiekt.Dane, true).UstawWartoscTypuLiczbaRzeczywista(roznicField.Nazwa, produkt.CenaRoznica);
                                            }
                                        }
                                        // One save covers all the custom field values set above.
                                        produktSubiekt.Zapisz();
                                    }
                                }
                            }

                            //Dodajemy pola własne - dodatkowe pola
                            List<PoleDodatkowe> fields = new List<PoleDodatkowe>();
                            // Up to five extra fields are gathered. Each needs a configured field
                            // name and a non-empty product value; pairs missing either are left
                            // out.
                            if (!string.IsNullOrEmpty(this.Konfiguracja.PoleDodatkowe1)
                                && !string.IsNullOrEmpty(produkt.PoleDodatkowe1))
                            {
                                fields.Add(new PoleDodatkowe()
                                {
                                    FieldName = this.Konfiguracja.PoleDodatkowe1,
                                    FieldValue = produkt.PoleDodatkowe1
                                });
                            }
                            if (!string.IsNullOrEmpty(this.Konfiguracja.PoleDodatkowe2)
                                && !string.IsNullOrEmpty(produkt.PoleDodatkowe2))
                            {
                                fields.Add(new PoleDodatkowe()
                                {
                                    FieldName = this.Konfiguracja.PoleDodatkowe2,
                                    FieldValue = produkt.PoleDodatkowe2
                                });
                            }
                            if (!string.IsNullOrEmpty(this.Konfiguracja.PoleDodatkowe3)
                                && !string.IsNullOrEmpty(produkt.PoleDodatkowe3))
                            {
                                fields.Add(new PoleDodatkowe()
                                {
                                    FieldName = this.Konfiguracja.PoleDodatkowe3,
                                    FieldValue = produkt.PoleDodatkowe3
                                });
                            }
                            if (!string.IsNullOrEmpty(this.Konfiguracja.PoleDodatkowe4)
                                && !string.IsNullOrEmpty(produkt.PoleDodatkowe4))
                            {
                                fields.Add(new PoleDodatkowe()
                                {
                                    FieldName = this.Konfiguracja.PoleDodatkowe4,
                                    FieldValue = produkt.PoleDodatkowe4
                                });
                            }
                            if (!string.IsNullOrEmpty(this.Konfiguracja.Lokalizacja)
                                && !string.IsNullOrEmpty(produkt.Lokalizacja))
                            {
                                fields.Add(new PoleDodatkowe()
                                {
                                    FieldName = this.Konfiguracja.Lokalizacja,
                                    FieldValue = produkt.Lokalizacja
                                });
                            }
                            if (fields.Count > 0)
                            {
                                InsERT.Moria.PolaWlasne2.IZaawansowanePolaWlasne iz = ((Uchwyt)this.Conn).PodajObiektTypu<InsERT.Moria.PolaWlasne2.IZaawansowanePolaWlasne>();
                                // The item is opened once for all extra fields and saved once
                                // after the loop.
                                using (produktSubiekt = iasortyment.Znajdz(produkt.Symbol))
                                {
                                    IEnumerable<IZaawansowanePoleWlasne> yaServicePWA;
                                    if (iz.SprobujPobracZaawansowanePolaWlasne<erpNexo.Asortyment>(out yaServicePWA))
                                    {
                                        foreach (PoleDodatkowe contractor in fields)
                                        {
                                            // A leading pa. is removed from the configured name
                                            // before the prefix match: pa.Kolor is matched against
                                            // fields whose name starts with Kolor.
                                            string idField = contractor.FieldName.Replace("pa.", string.Empty);
                                            var PWCheck = yaServicePWA.Where(a => a.Nazwa.StartsWith(idField)).FirstOrDefault();
                                            if (PWCheck != null)
                                            {
                                                IPolaWlasneAdv2Accessor PWA2Accesor = PolaWlasne2Extensions.UtworzPolaWlasneAdv2Accessor((Uchwyt)Conn, produktSubiekt.Dane, true);
                                                // The value is written according to the field's
                                                // type. Memo text is cut to 4000 characters and
                                                // Tekst to 255. Dates and numbers are parsed from
                                                // the text, and a value that fails to parse is
                                                // skipped for that field.
                                                switch (PWCheck.Typ)
                                                {
                                                    case TypSkalarnyZaawansowanegoPolaWlasnego.Memo:
                                                        string str_FieldVal = contractor.FieldValue;
                                                        if (str_FieldVal != null && str_FieldVal.Length > 4000)
                                                        {
                                                            str_FieldVal = contractor.FieldValue.Substring(0, 4000);
                                                        }
                                                        PWA2Accesor.UstawWartoscTypuTekst(PWCheck.Nazwa, str_FieldVal);
                                                        break;
                                                    case TypSkalarnyZaawansowanegoPolaWlasnego.Tekst:
                                                        string str_FieldVal1 = contractor.FieldValue;
                                                        if (str_FieldVal1 != null && str_FieldVal1.Length > 255)
                                                        {
                                                            str_FieldVal1 = contractor.FieldValue.Substring(0, 255);
                                                        }
                                                        PWA2Accesor.UstawWartoscTypuTekst(PWCheck.Nazwa, str_FieldVal1);
                                                        break;
                                                    case TypSkalarnyZaawansowanegoPolaWlasnego.Data:
                                                        DateTime dateVal;
                                                        if (!DateTime.TryParse(contractor.FieldValue, out dateVal))
                                                        {
                                                            // Inside the switch, continue moves straight to the
                                                            // next extra field, so an unparsable date leaves
                                                            // this field unchanged and adds no message.
                                                            continue;
                                                        }
                                                        PWA2Accesor.UstawWartoscTypuData(PWCheck.Nazwa, dateVal);
                                                        break;
                                                    case TypSkalarnyZaawansowanegoPolaWlasnego.LiczbaRzeczywista:
                                                        decimal decimalValue = decimal.Zero;
                                                        if (!decimal.TryParse(contractor.FieldValue, out decimalValue))
                                                        {
                                                            continue;
                                                        }
                                                        PWA2Accesor.UstawWartoscTypuLiczbaRzeczywista(PWCheck.Nazwa, decimalValue);
                                                        break;
                                                    case TypSkalarnyZaawansowanegoPolaWlasnego.LiczbaCalkowita:
                                                        int fiedlValInt = 0;
                                                        if (!int.TryParse(contractor.FieldValue, out fiedlValInt))
                                                        {
                                                            continue;
                                                        }
                                                        PWA2Accesor.UstawWartoscTypuLiczbaCalkowita(PWCheck.Nazwa, fiedlValInt);
                                                        break;
                                                }

                                            }
                                        }
                                        // The save runs once after all extra fields have been
                                        // applied to the same accessor target.
                                        produktSubiekt.Zapisz();
                                    }
                                }
                            }

                            //Nadajemy flagę nowemu produktowi
                            if (isNew && produkt.NewFlag > 0)
                            {
                                using (produktSubiekt = iasortyment.Znajdz(produkt.Symbol))
                                {
                                    var flagiWlasne = ((Uchwyt)this.Conn).PodajObiektTypu<IFlagiWlasne>();
                                    var flaga = flagiWlasne.Dane.Wszystkie().Where(a => a.Id == produkt.NewFlag).FirstOrDefault();
                                    if (flaga != null)
                                    {
                                        flagiWlasne.NadajFlage(flaga.Id, typeof(erpNexo.Asortyment), produktSubiekt.Dane.Id);
                                    }
                                }
                            }

                            // The main update: group, cecha, name, short description, price, VAT,
                            // barcode, sizes, weight and full description are set on one opened
                            // item and saved together.
                            using (produktSubiekt = iasortyment.Znajdz(produkt.Symbol))
                            {
                                if (grup != null)
                                {
                                    produktSubiekt.Dane.Grupa = grup;
                                }

                                // A positive CechaId is applied through a separate Atrybut.Nexo
                                // helper that shares this Conn and gets no transaction.
                                if (produkt.CechaId > 0)
                                {
                                    lormeVan.Set.Atrybut.Nexo nexo = new lormeVan.Set.Atrybut.Nexo();
                                    nexo.Conn = this.Conn;
                                    nexo.Trans = null;
                                    nexo.DodajAtrybut(produktSubiekt, produkt.CechaId);
                                }

                                if (this.Konfiguracja.CzyAktualizowacNazwa)
                                {
                                    // The prefix is added only when the item was created in this
                                    // call. Existing items get the plain product name, and a
                                    // non-empty ProductUrl also updates StronaWWW.
                                    if (isNew && !string.IsNullOrEmpty(this.Konfiguracja.ProductPrefix))
                                    {
                                        produktSubiekt.Dane.Nazwa = string.Format("{0} {1}", produkt.Nazwa, this.Konfiguracja.ProductPrefix);
                                    }
                                    else
                                    {
                                        produktSubiekt.Dane.Nazwa = produkt.Nazwa;
                                    }
                                    if (!string.IsNullOrEmpty(produkt.ProductUrl))
                                    {
                                        produktSubiekt.Dane.StronaWWW = produkt.ProductUrl;
                                    }
                                }
                                if (this.Konfiguracja.CzyAktualizowacKrotkiOpis)
                                {
                                    produktSubiekt.Dane.Opis = produkt.KrotkiOpis;
                                }
                                // The purchase price replaces CenaEwidencyjna only when price
                                // updates are on and the price is above zero.
                                if (this.Konfiguracja.CzyAktualizowacCeny && produkt.Ceny.Zakupu > decimal.Zero)
                                {
                                    produktSubiekt.Dane.CenaEwidencyjna = produkt.Ceny.Zakupu;
                                }
                                produktSubiekt.Dane.SklepInternetowy = true;
                                // VAT rates on an existing item change only under
                                // CzyAktualizowacProdukty. A new item already received them at
                                // creation.
                                if (this.Konfiguracja.CzyAktualizowacProdukty)
                                {
                                    produktSubiekt.Dane.StawkaVatSprzedaz = vat;
                                    produktSubiekt.Dane.StawkaVatKupno = vat;
                                }

                                // A given EAN is added only if no item at all has it on its base
                                // unit, including this one. It then also becomes the base barcode.
                                // Sizes are set only in that same case, so an EAN that already
                                // exists leaves the dimensions as they are.
                                if (!string.IsNullOrEmpty(produkt.EAN))
                                {
                                    var kod = new erpNexo.KodKreskowy();
                                    kod.Kod = produkt.EAN;
                                    var kodOnDb = iasortyment.Dane.Wszystkie().Where(produktNexo =>
                                        produktNexo.PodstawowaJednostkaMiaryAsortymentu.KodyKreskowe.Any(x => x.Kod == kod.Kod)
                                        ).FirstOrDefault();
                                    if (kodOnDb == null)
                                    {
                                        produktSubiekt.Dane.PodstawowaJednostkaMiaryAsortymentu.KodyKreskowe.Add(kod);
                                        produktSubiekt.Dane.PodstawowaJednostkaMiaryAsortymentu.PodstawowyKodKreskowy = kod;

                                        if (!string.IsNullOrEmpty(produkt.Wysokosc))
                                        {
                                            int rozmiar = 0;
                                            // Sizes are parsed as whole numbers, and failed parses
                                            // leave rozmiar at 0, so "12" is written while "12.5"
                                            // or "abc" is skipped. Zero and negative values are
                                            // skipped too.
                                            int.TryParse(produkt.Wysokosc, out rozmiar);
                                            if (rozmiar > 0)
                                            {
                                                produktSubiekt.Dane.PodstawowaJednostkaMiaryAsortymentu.RozmiarWysokosc = rozmiar;
                                            }
                                        }
                                        if (!string.IsNullOrEmpty(produkt.Szerokosc))
                                        {
                                            int rozmiar = 0;
                                            int.TryParse(produkt.Szerokosc, out rozmiar);
                                            if (rozmiar > 0)
                                            {
                                                produktSubiekt.Dane.PodstawowaJednostkaMiaryAsortymentu.RozmiarSzerokosc = rozmiar;
                                            }
                                        }
                                        if (!string.IsNullOrEmpty(produkt.Dlugosc))
                                        {
                                            int rozmiar = 0;
                                            int.TryParse(produkt.Dlugosc, out rozmiar);
                                            if (rozmiar > 0)
                                            {
                                                produktSubiekt.Dane.PodstawowaJednostkaMiaryAsortymentu.RozmiarDlugosc = rozmiar;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Without an EAN, the size unit is resolved from
                                    // DimensionUnit, and the three sizes are set with the same
                                    // whole-number rule.
                                    if (!string.IsNullOrWhiteSpace(produkt.DimensionUnit))
                                    {
                                        JednostkaMiary jednostkaMiaryRozmiaru = lormeVan.Set.Zamowienia.Nexo.getJednostkaRozmiaru(produkt.DimensionUnit, (Uchwyt)this.Conn);
                                        produktSubiekt.Dane.PodstawowaJednostkaMiaryAsortymentu.JednostkaMiaryRozmiaru = jednostkaMiaryRozmiaru;
                                    }
                                    if (!string.IsNullOrEmpty(produkt.Wysokosc))
                                    {
                                        int rozmiar = 0;
                                        int.TryParse(produkt.Wysokosc, out rozmiar);
                                        if (rozmiar > 0)
                                        {
                                            produktSubiekt.Dane.PodstawowaJednostkaMiaryAsortymentu.RozmiarWysokosc = rozmiar;
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(produkt.Szerokosc))
                                    {
                                        int rozmiar = 0;
                                        int.TryParse(produkt.Szerokosc, out rozmiar);
                                        if (rozmiar > 0)
                                        {
                                            produktSubiekt.Dane.PodstawowaJednostkaMiaryAsortymentu.RozmiarSzerokosc = rozmiar;
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(produkt.Dlugosc))
                                    {
                                        int rozmiar = 0;
                                        int.TryParse(produkt.Dlugosc, out rozmiar);
                                        if (rozmiar > 0)
                                        {
                                            produktSubiekt.Dane.PodstawowaJednostkaMiaryAsortymentu.RozmiarDlugosc = rozmiar;
                                        }
                                    }
                                }
                                // Weight is written only when above zero, so a missing weight
                                // keeps the stored mass.
                                if (produkt.Waga > decimal.Zero)
                                {
                                    produktSubiekt.Dane.PodstawowaJednostkaMiaryAsortymentu.Masa = produkt.Waga;
                                }

                                // The full description is written when Opis is non-empty and
                                // either description updates are on or the item is new.
                                if (!string.IsNullOrEmpty(produkt.Opis)
                                    && (this.Konfiguracja.CzyAktualizowacOpis || isNew))
                                {
                                    produktSubiekt.Dane.PelnaCharakterystyka = produkt.Opis;
                                }
                                produktSubiekt.Zapisz();
                            }

                            string errorMsg = string.Empty;
                            using (produktSubiekt = iasortyment.Znajdz(produkt.Symbol))
                            {
                                // Supplier data is added for a new item, or when product updates
                                // are on and a supplier name is set. A false return from
                                // DodajDostawce clears result. In every other case the item is
                                // saved.
                                if ((isNew || this.Konfiguracja.CzyAktualizowacProdukty) && produkt.Dostawca != string.Empty && !DodajDostawce((Uchwyt)this.Conn, produktSubiekt, produkt.Dostawca, produkt.SymbolDostawcy, produkt.SymbolDostawcywERP, produkt.Ceny.Zakupu, waluta, ref errorMsg))
                                {
                                    result = false;
                                }
                                else
                                {
                                    produktSubiekt.Zapisz();
                                }
                            }

                            using (produktSubiekt = iasortyment.Znajdz(produkt.Symbol))
                            {
                                // The producer follows the same rule as the supplier, through
                                // DodajProducenta.
                                if ((isNew || this.Konfiguracja.CzyAktualizowacProdukty) && produkt.Producent != string.Empty && !this.DodajProducenta(produktSubiekt, produkt.Producent))
                                {
                                    result = false;
                                }
                                else
                                {
                                    produktSubiekt.Zapisz();
                                }
                            }

                            using (produktSubiekt = iasortyment.Znajdz(produkt.Symbol))
                            {
                                // Categories are applied only while result is still true and
                                // Kategoria is positive. A false return from DodajKategorie clears
                                // result, which also skips the save below.
                                if (result && (this.Konfiguracja.CzyAktualizowacProdukty || isNew) && produkt.Kategoria > 0 && !this.DodajKategorie(produktSubiekt, produkt.Kategoria, this.Konfiguracja.IdProgramu, this.Konfiguracja.IdUstawienia, this.Konfiguracja.CzyNowyAlgorymKategorii))
                                {
                                    result = false;
                                }
                                // The save runs only while result is true. Its failures are
                                // reported twice: validation keys from Bledy, then the lines from
                                // Rozszerzenia.WypiszBledy.
                                if (result && !produktSubiekt.Zapisz())
                                {
                                    foreach (ITypedDataErrorInfo iTypeError2 in produktSubiekt.Bledy)
                                    {
                                        foreach (IGrouping<IDataError, string> dataError2 in iTypeError2.MemberErrors)
                                        {
                                            this.ErrMsg += string.Format("Błąd podczas importu produktu do Subiekt Nexo. Produkt: {0},  opis błędu: {1}", produkt.Symbol, dataError2.Key);
                                        }
                                    }
                                    foreach (string blad in Rozszerzenia.WypiszBledy(produktSubiekt))
                                    {
                                        this.ErrMsg += blad;
                                    }
                                    result = false;
                                }
                            }

                            using (produktSubiekt = iasortyment.Znajdz(produkt.Symbol))
                            {
                                //Aktualizacja cen 
                                bool? sparowany = null;
                                // PriceListField of "0" leaves sparowany null. Any other value is
                                // checked with CheckPole, and the true or false answer is passed
                                // to DodajCeny.
                                if (produkt.PriceListField != "0")
                                {
                                    if (CheckPole(produkt.PriceListField, produktSubiekt, (Uchwyt)this.Conn))
                                    {
                                        sparowany = true;
                                    }
                                    else
                                    {
                                        sparowany = false;
                                    }
                                }

                                // Prices are written for new items or when price updates are on,
                                // and only while result is true. Because of this guard, the fourth
                                // argument is always true here.
                                if (result && (this.Konfiguracja.CzyAktualizowacCeny || isNew) && !this.DodajCeny(produktSubiekt, produkt.Ceny, produkt.Symbol, isNew || this.Konfiguracja.CzyAktualizowacCeny, sparowany))
                                {
                                    result = false;
                                }
                            }
                        }
                    }
                    else if (this.TowarId > 0 && this.Konfiguracja.Typ == TypAktualizacji.TylkoNazwa)
                    {
                        // Name-only update. It uses the item opened during the lookup: by
                        // ProgramId, or by Symbol after the optional EAN match.
                        produktSubiekt.Dane.Nazwa = produkt.Nazwa;
                        if (!produktSubiekt.Zapisz())
                        {
                            foreach (ITypedDataErrorInfo iTypeError2 in produktSubiekt.Bledy)
                            {
                                foreach (IGrouping<IDataError, string> dataError2 in iTypeError2.MemberErrors)
                                {
                                    this.ErrMsg += string.Format("Błąd podczas importu produktu do Subiekt Nexo. Produkt: {0},  opis błędu: {1}", produkt.Symbol, dataError2.Key);
                                }
                            }
                            result = false;
                        }
                    }
                    else if (this.TowarId > 0 | bool_CheckModel && this.Konfiguracja.Typ == TypAktualizacji.TylkoCena)
                    {
                        // For the price-only and similar branches, | binds tighter than &&. The
                        // test therefore reads: the item exists or this is a model, and Typ
                        // matches. On the model path the main item is skipped and only the
                        // variants are priced.
                        if (!bool_CheckModel)
                        {
                            using (produktSubiekt = iasortyment.Znajdz(produkt.Symbol))
                            {
                                //Aktualizacja cen 
                                bool? sparowany = null;
                                if (produkt.PriceListField != "0")
                                {
                                    if (CheckPole(produkt.PriceListField, produktSubiekt, (Uchwyt)this.Conn))
                                    {
                                        sparowany = true;
                                    }
                                    else
                                    {
                                        sparowany = false;
                                    }
                                }

                                // Price-only mode always passes true for the update flag and does
                                // not check result first.
                                if (!this.DodajCeny(produktSubiekt, produkt.Ceny, produkt.Symbol, true, sparowany))
                                {
                                    result = false;
                                }
                            }
                        }

                        // Variants are processed on the model path, or when the product has
                        // attributes and both CzyAtrybut and SeperatorAtrybutu are set. On the
                        // model path Atrybuty was already checked to be non-empty.
                        if (bool_CheckModel || (produkt.Atrybuty != null
                            && this.Konfiguracja.CzyAtrybut
                            && !string.IsNullOrEmpty(this.Konfiguracja.SeperatorAtrybutu)))
                        {
                            foreach (var atr in produkt.Atrybuty)
                            {
                                if (string.IsNullOrEmpty(atr.Symbol))
                                    continue;

                                // Each variant is opened by its own Symbol. Variants without a
                                // Symbol, or with no matching item, are skipped without a message.
                                produktSubiekt = iasortyment.Znajdz(atr.Symbol);
                                if (produktSubiekt != null)
                                {
                                    #region Dodajemy cene atrybutu
                                    bool? sparowany = null;
                                    if (produkt.PriceListField != "0")
                                    {
                                        if (CheckPole(produkt.PriceListField, produktSubiekt, (Uchwyt)this.Conn))
                                        {
                                            sparowany = true;
                                        }
                                        else
                                        {
                                            sparowany = false;
                                        }
                                    }

                                    // Variant prices come only from the variant's Cena, without
                                    // falling back to the parent prices the way the add path does.
                                    if (!this.DodajCeny(produktSubiekt,atr.Cena,atr.Symbol, true, sparowany))
                                    {
                                        result = false;
                                    }

                                    // The variant is saved again after DodajCeny, and its errors
                                    // are reported under the parent product's Symbol.
                                    if (!produktSubiekt.Zapisz())
                                    {
                                        foreach (ITypedDataErrorInfo iTypeError2 in produktSubiekt.Bledy)
                                        {
                                            foreach (IGrouping<IDataError, string> dataError2 in iTypeError2.MemberErrors)
                                            {
                                                this.ErrMsg += string.Format("Błąd podczas importu produktu do Subiekt Nexo. Produkt: {0},  opis błędu: {1}",produkt.Symbol, dataError2.Key);
                                            }
                                        }
                                        result = false;
                                    }
                                    #endregion
                                }
                            }
                        }
                    }
                    else if (this.TowarId > 0 | bool_CheckModel && this.Konfiguracja.Typ == TypAktualizacji.TylkoOpis)
                    {
                        //Aktualizujemy Opis
                        if (!bool_CheckModel)
                        {
                            // When no item object is open yet, it is loaded by TowarId.
                            if(produktSubiekt == null)
                            {
                                //To model więc pobieramy towar na podstawie towarid związanego z modelem
                                var currentSub = iasortyment.Dane.Wszystkie()
                                    .Where(a => a.Id == this.TowarId)
                                        .FirstOrDefault();
                                produktSubiekt = iasortyment.Znajdz(currentSub);
                            }
                            // The full description is overwritten even when Opis is empty. The
                            // variant loop below writes it only when non-empty.
                            produktSubiekt.Dane.PelnaCharakterystyka = produkt.Opis;

                            if (!produktSubiekt.Zapisz())
                            {
                                foreach (ITypedDataErrorInfo iTypeError2 in produktSubiekt.Bledy)
                                {
                                    foreach (IGrouping<IDataError, string> dataError2 in iTypeError2.MemberErrors)
                                    {
                                        this.ErrMsg += string.Format("Błąd podczas importu produktu do Subiekt Nexo. Produkt: {0},  opis błędu: {1}", produkt.Symbol, dataError2.Key);
                                    }
                                }
                                result = false;
                            }
                        }

                        if (bool_CheckModel || (produkt.Atrybuty != null
                             && this.Konfiguracja.CzyAtrybut
                             && !string.IsNullOrEmpty(this.Konfiguracja.SeperatorAtrybutu)))
                        {
                            foreach (var atr in produkt.Atrybuty)
                            {
                                if (string.IsNullOrEmpty(atr.Symbol))
                                    continue;

                                produktSubiekt = iasortyment.Znajdz(atr.Symbol);
                                if (produktSubiekt != null)
                                {
                                    // Each variant gets the parent's description plus its own URL
                                    // and whole-number sizes, each only when given and positive.
                                    if (!string.IsNullOrEmpty(produkt.Opis))
                                    {
                                        produktSubiekt.Dane.PelnaCharakterystyka = produkt.Opis;
                                    }
                                    if (!string.IsNullOrEmpty(atr.ProductUrl))
                                    {
                                        produktSubiekt.Dane.StronaWWW = atr.ProductUrl;
                                    }
                                    if (!string.IsNullOrEmpty(atr.Wysokosc))
                                    {
                                        int rozmiar = 0;
                                        int.TryParse(atr.Wysokosc, out rozmiar);
                                        if (rozmiar > 0)
                                        {
                                            produktSubiekt.Dane.PodstawowaJednostkaMiaryAsortymentu.RozmiarWysokosc = rozmiar;
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(atr.Szerokosc))
                                    {
                                        int rozmiar = 0;
                                        int.TryParse(atr.Szerokosc, out rozmiar);
                                        if (rozmiar > 0)
                                        {
                                            produktSubiekt.Dane.PodstawowaJednostkaMiaryAsortymentu.RozmiarSzerokosc = rozmiar;
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(atr.Dlugosc))
                                    {
                                        int rozmiar = 0;
                                        int.TryParse(atr.Dlugosc, out rozmiar);
                                        if (rozmiar > 0)
                                        {
                                            produktSubiekt.Dane.PodstawowaJednostkaMiaryAsortymentu.RozmiarDlugosc = rozmiar;
                                        }
                                    }

                                    // Only the first extra field is carried over to variants,
                                    // using the variant's own PoleDodatkowe1 value.
                                    List<PoleDodatkowe> fields = new List<PoleDodatkowe>();
                                    if (!string.IsNullOrEmpty(this.Konfiguracja.PoleDodatkowe1)
                                        && !string.IsNullOrEmpty(atr.PoleDodatkowe1))
                                    {
                                        fields.Add(new PoleDodatkowe()
                                        {
                                            FieldName = this.Konfiguracja.PoleDodatkowe1,
                                            FieldValue = atr.PoleDodatkowe1
                                        });
                                    }
                                    IEnumerable<IZaawansowanePoleWlasne> yaServicePWA;
                                    // The custom field definitions are read only when there is
                                    // something to write. The write rules match those for the main
                                    // item.
                                    if (fields.Count > 0 && ((Uchwyt)this.Conn).PodajObiektTypu<InsERT.Moria.PolaWlasne2.IZaawansowanePolaWlasne>().SprobujPobracZaawansowanePolaWlasne<erpNexo.Asortyment>(out yaServicePWA))
                                    {
                                        foreach (PoleDodatkowe contractor in fields)
                                        {
                                            string idField = contractor.FieldName.Replace("pa.", string.Empty);
                                            var PWCheck = yaServicePWA.Where(a => a.Nazwa.StartsWith(idField)).FirstOrDefault();
                                            if (PWCheck != null)
                                            {
                                                IPolaWlasneAdv2Accessor PWA2Accesor = PolaWlasne2Extensions.UtworzPolaWlasneAdv2Accessor((Uchwyt)Conn, produktSubiekt.Dane, true);
                                                switch (PWCheck.Typ)
                                                {
                                                    case TypSkalarnyZaawansowanegoPolaWlasnego.Memo:
                                                        string str_FieldVal = contractor.FieldValue;
                                                        if (str_FieldVal != null && str_FieldVal.Length > 4000)
                                                        {
                                                            str_FieldVal = contractor.FieldValue.Substring(0, 4000);
                                                        }
                                                        PWA2Accesor.UstawWartoscTypuTekst(PWCheck.Nazwa, str_FieldVal);
                                                        break;
                                                    case TypSkalarnyZaawansowanegoPolaWlasnego.Tekst:
                                                        string str_FieldVal1 = contractor.FieldValue;
                                                        if (str_FieldVal1 != null && str_FieldVal1.Length > 255)
                                                        {
                                                            str_FieldVal1 = contractor.FieldValue.Substring(0, 255);
                                                        }
                                                        PWA2Accesor.UstawWartoscTypuTekst(PWCheck.Nazwa, str_FieldVal1);
                                                        break;
                                                    case TypSkalarnyZaawansowanegoPolaWlasnego.Data:
                                                        DateTime dateVal;
                                                        if (!DateTime.TryParse(contractor.FieldValue, out dateVal))
                                                        {
                                                            continue;
                                                        }
                                                        PWA2Accesor.UstawWartoscTypuData(PWCheck.Nazwa, dateVal);
                                                        break;
                                                    case TypSkalarnyZaawansowanegoPolaWlasnego.LiczbaRzeczywista:
                                                        decimal decimalValue = decimal.Zero;
                                                        if (!decimal.TryParse(contractor.FieldValue, out decimalValue))
                                                        {
                                                            continue;
                                                        }
                                                        PWA2Accesor.UstawWartoscTypuLiczbaRzeczywista(PWCheck.Nazwa, decimalValue);
                                                        break;
                                                    case TypSkalarnyZaawansowanegoPolaWlasnego.LiczbaCalkowita:
                                                        int fiedlValInt = 0;
                                                        if (!int.TryParse(contractor.FieldValue, out fiedlValInt))
                                                        {
                                                            continue;
                                                        }
                                                        PWA2Accesor.UstawWartoscTypuLiczbaCalkowita(PWCheck.Nazwa, fiedlValInt);
                                                        break;
                                                }

                                            }
                                        }
                                    }

                                    // The variant is saved whether or not anything was changed on
                                    // it.
                                    if (!produktSubiekt.Zapisz())
                                    {
                                        foreach (ITypedDataErrorInfo iTypeError2 in produktSubiekt.Bledy)
                                        {
                                            foreach (IGrouping<IDataError, string> dataError2 in iTypeError2.MemberErrors)
                                            {
                                                this.ErrMsg += string.Format("Błąd podczas importu produktu do Subiekt Nexo. Produkt: {0},  opis błędu: {1}", produkt.Symbol, dataError2.Key);
                                            }
                                        }
                                        result = false;
                                    }
                                }
                            }
                        }
                    }
                    else if (this.TowarId > 0 && this.Konfiguracja.Typ == TypAktualizacji.TylkoOpisSkrocony)
                    {
                        //Aktualizujemy Opis Skrocony
                        produktSubiekt.Dane.Opis = produkt.KrotkiOpis;
                        // Short-description update: Opis receives KrotkiOpis, even if it is empty,
                        // and the item is saved.
                        if (!produktSubiekt.Zapisz())
                        {
                            foreach (ITypedDataErrorInfo iTypeError2 in produktSubiekt.Bledy)
                            {
                                foreach (IGrouping<IDataError, string> dataError2 in iTypeError2.MemberErrors)
                                {
                                    this.ErrMsg += string.Format("Błąd podczas importu produktu do Subiekt Nexo. Produkt: {0},  opis błędu: {1}", produkt.Symbol, dataError2.Key);
                                }
                            }
                            result = false;
                        }
                    }
                    else if (this.TowarId > 0 && this.Konfiguracja.Typ == TypAktualizacji.TylkoEAN)
                    {
                        //Aktualizujemy kod kreskowy
                        JednostkaMiaryAsortymentu jednostka = null;
                        // Barcode-only update. The base barcode is added if the base unit has
                        // none, or replaced when its code differs from the EAN. An equal code
                        // leaves the item unsaved.
                        InsERT.Moria.ModelDanych.KodKreskowy ean = null;
                        bool isSave = false;
                        if (!string.IsNullOrWhiteSpace(produkt.EAN))
                        {
                            jednostka = produktSubiekt.JednostkiMiary.PobierzPodstawowaJednostkaMiary();
                            if (jednostka.PodstawowyKodKreskowy == null)
                            {
                                ean = new InsERT.Moria.ModelDanych.KodKreskowy()
                                {
                                    Kod = produkt.EAN
                                };
                                jednostka.KodyKreskowe.Add(ean);
                                jednostka.PodstawowyKodKreskowy = ean;
                                isSave = true;
                            } else if (jednostka.PodstawowyKodKreskowy.Kod != produkt.EAN)
                            {
                                // The old base barcode is removed from the unit's list before the
                                // new one is added, so the unit keeps one code per replacement
                                // rather than gathering old ones.
                                jednostka.KodyKreskowe.Remove(jednostka.PodstawowyKodKreskowy);
                                ean = new erpNexo.KodKreskowy()
                                {
                                    Kod = produkt.EAN
                                };
                                jednostka.KodyKreskowe.Add(ean);
                                jednostka.PodstawowyKodKreskowy = ean;
                                isSave = true;
                            }
                            if (isSave)
                            {
                                if (!produktSubiekt.Zapisz())
                                {
                                    foreach (ITypedDataErrorInfo iTypeError2 in produktSubiekt.Bledy)
                                    {
                                        foreach (IGrouping<IDataError, string> dataError2 in iTypeError2.MemberErrors)
                                        {
                                            this.ErrMsg += string.Format("Błąd podczas importu kodu kreskowego do Subiekt Nexo. Produkt: {0},  opis błędu: {1}", produkt.Symbol, dataError2.Key);
                                        }
                                    }
                                    result = false;
                                }
                            }
                        } else
                        {
                            // A blank EAN only appends a message here; result stays true and the
                            // variants below are still processed.
                            this.ErrMsg += string.Format("Błąd podczas importu kodu kreskowego do Subiekt Nexo. Produkt: {0} nie może mieć pustego kodu kreskowego.", produkt.Symbol);
                        }

                        if (produkt.Atrybuty != null)
                        {
                            // Only attributes with a Symbol are considered, and each is opened by
                            // that Symbol.
                            foreach (var att in produkt.Atrybuty.Where(a => !string.IsNullOrEmpty(a.Symbol)))
                            {
                                advSKU = att.Symbol;
                                produktSubiekt = iasortyment.Znajdz(advSKU);
                                if (produktSubiekt != null)
                                {
                                    isSave = false;
                                    jednostka = produktSubiekt.JednostkiMiary.PobierzPodstawowaJednostkaMiary();
                                    // A variant's barcode is added or replaced by the same rules
                                    // as the main item, but only when the variant has its own EAN.
                                    // Variants without one are left alone.
                                    if (jednostka.PodstawowyKodKreskowy == null && !string.IsNullOrEmpty(att.EAN))
                                    {
                                        ean = new InsERT.Moria.ModelDanych.KodKreskowy()
                                        {
                                            Kod = att.EAN
                                        };
                                        jednostka.KodyKreskowe.Add(ean);
                                        jednostka.PodstawowyKodKreskowy = ean;
                                        isSave = true;
                                    }
                                    else if (!string.IsNullOrEmpty(att.EAN) && jednostka.PodstawowyKodKreskowy.Kod != att.EAN)
                                    {
                                        jednostka.KodyKreskowe.Remove(jednostka.PodstawowyKodKreskowy);
                                        ean = new erpNexo.KodKreskowy()
                                        {
                                            Kod = att.EAN
                                        };
                                        jednostka.KodyKreskowe.Add(ean);
                                        jednostka.PodstawowyKodKreskowy = ean;
                                        isSave = true;
                                    }
                                    if (isSave)
                                    {
                                        if (!produktSubiekt.Zapisz())
                                        {
                                            foreach (ITypedDataErrorInfo iTypeError2 in produktSubiekt.Bledy)
                                            {
                                                foreach (IGrouping<IDataError, string> dataError2 in iTypeError2.MemberErrors)
                                                {
                                                    // Variant barcode errors name the variant's EAN
                                                    // rather than a product symbol.
                                                    this.ErrMsg += string.Format("Błąd podczas importu kodu kreskowego do Subiekt Nexo. Produkt: {0},  opis błędu: {1}", att.EAN, dataError2.Key);
                                                }
                                            }
                                            result = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (this.TowarId > 0 | bool_CheckModel && this.Konfiguracja.Typ == TypAktualizacji.TylkoWaga)
                    {
                        // Weight-only update. Outside the model path the main item's mass is set
                        // even when Waga is zero. On the model path only variants with a Symbol
                        // and a positive Waga are updated.
                        if (!bool_CheckModel)
                        {
                            //Aktualizujemy Waga
                            produktSubiekt.Dane.PodstawowaJednostkaMiaryAsortymentu.Masa = produkt.Waga;
                            
                            if (!produktSubiekt.Zapisz())
                            {
                                foreach (ITypedDataErrorInfo iTypeError2 in produktSubiekt.Bledy)
                                {
                                    foreach (IGrouping<IDataError, string> dataError2 in iTypeError2.MemberErrors)
                                    {
                                        this.ErrMsg += string.Format("Błąd podczas importu produktu do Subiekt Nexo. Produkt: {0},  opis błędu: {1}", produkt.Symbol, dataError2.Key);
                                    }
                                }
                                result = false;
                            }
                        } else
                        {
                            foreach (var atr in produkt.Atrybuty)
                            {
                                if(string.IsNullOrEmpty(atr.Symbol) || atr.Waga <= 0)
                                {
                                    continue;
                                }
                                produktSubiekt = iasortyment.Znajdz(atr.Symbol);
                                if(produktSubiekt != null)
                                {
                                    produktSubiekt.Dane.PodstawowaJednostkaMiaryAsortymentu.Masa = atr.Waga;

                                    if (!produktSubiekt.Zapisz())
                                    {
                                        foreach (ITypedDataErrorInfo iTypeError2 in produktSubiekt.Bledy)
                                        {
                                            foreach (IGrouping<IDataError, string> dataError2 in iTypeError2.MemberErrors)
                                            {
                                                this.ErrMsg += string.Format("Błąd podczas importu produktu do Subiekt Nexo. Produkt: {0},  opis błędu: {1}", produkt.Symbol, dataError2.Key);
                                            }
                                        }
                                        result = false;
                                    }
                                }
                            }
                        }
                    }
                    else if (this.TowarId > 0 && this.Konfiguracja.Typ == TypAktualizacji.TylkoKategorie)
                    {

                        // Category-only update. On failure ErrMsg is replaced by one generic
                        // message instead of being appended to.
                        if (!this.DodajKategorie(produktSubiekt, produkt.Kategoria, this.Konfiguracja.IdProgramu, this.Konfiguracja.IdUstawienia, this.Konfiguracja.CzyNowyAlgorymKategorii))
                        {
                            ErrMsg = "Błąd poczas dodawania kategorii do produktu.";
                            result = false;
                        }
                    }
                    else if (this.Konfiguracja.Typ == TypAktualizacji.TylkoModel)
                    {
                        // TylkoModel outside the model path is an error. On the model path the
                        // variants are handled in the model section at the end.
                        if (!bool_CheckModel)
                        {
                            ErrMsg = string.Format("Nie odnaleziono produktu: {0}. Wybrana opcja \"tylko model\" nie pozwala na jego aktualizację.", produkt.Symbol);
                            result = false;
                        }
                    }
                    else if (this.Konfiguracja.Typ == TypAktualizacji.TylkoURL)
                    {
                        //Aktualizacja adresu URL
                        if (!bool_CheckModel)
                        {
                            // URL-only update for the main item, done only when ProductUrl has
                            // text. A missing open item is loaded by TowarId.
                            if (!string.IsNullOrWhiteSpace(produkt.ProductUrl))
                            {
                                if(produktSubiekt == null)
                                {
                                    var asortyment = iasortyment.Dane.Wszystkie()
                                   .Where(w => w.Id == TowarId).FirstOrDefault();
                                    if(asortyment == null)
                                    {
                                        // The message picks one of two labels depending on whether
                                        // the product has attributes. The method then returns
                                        // false at once and the variants below are not processed.
                                        ErrMsg += string.Format("Błąd podczas wyszukiwania produktu ze sklepu do Subiekt Nexo. Produkt: {0}, Opis błędu: Produkt {1} nie istnieje", produkt.Symbol, produkt.Atrybuty != null && produkt.Atrybuty.Count > 0 ? "główny" : "prosty");
                                        return false;
                                    }
                                    produktSubiekt = iasortyment.Znajdz(asortyment);
                                }

                                produktSubiekt.Dane.StronaWWW = produkt.ProductUrl;

                                if (!produktSubiekt.Zapisz())
                                {
                                    foreach (ITypedDataErrorInfo iTypeError2 in produktSubiekt.Bledy)
                                    {
                                        foreach (IGrouping<IDataError, string> dataError2 in iTypeError2.MemberErrors)
                                        {
                                            this.ErrMsg += string.Format("Błąd podczas zapisywania adresu URL produktu ze sklepu do Subiekt Nexo. Produkt: {0},  opis błędu: {1}", produkt.Symbol, dataError2.Key);
                                        }
                                    }
                                    result = false;
                                }

                            }
                        }
                        // Variant URLs use the same variant condition as the other single-field
                        // modes. A variant with no URL is still saved.
                        if (bool_CheckModel || (produkt.Atrybuty != null
                                  && this.Konfiguracja.CzyAtrybut
                                  && !string.IsNullOrEmpty(this.Konfiguracja.SeperatorAtrybutu)))
                        {
                            foreach (var atr in produkt.Atrybuty)
                            {
                                if (string.IsNullOrEmpty(atr.Symbol))
                                    continue;

                                produktSubiekt = iasortyment.Znajdz(atr.Symbol);
                                if (produktSubiekt != null)
                                {
                                    if (!string.IsNullOrEmpty(atr.ProductUrl))
                                    {
                                        produktSubiekt.Dane.StronaWWW = atr.ProductUrl;
                                    }

                                    if (!produktSubiekt.Zapisz())
                                    {
                                        foreach (ITypedDataErrorInfo iTypeError2 in produktSubiekt.Bledy)
                                        {
                                            foreach (IGrouping<IDataError, string> dataError2 in iTypeError2.MemberErrors)
                                            {
                                                this.ErrMsg += string.Format("Błąd podczas zapisywania adresu URL produktu wariantu ze sklepu do Subiekt Nexo. Produkt: {0},  opis błędu: {1}", produkt.Symbol, dataError2.Key);
                                            }
                                        }
                                        result = false;
                                    }
                                }
                            }
                        }
                    }
                    else if (!bool_CheckModel)
                    {
                        // Any remaining Typ outside the model path means the chosen mode needed an
                        // existing item that was not found. ErrMsg is replaced with that message.
                        this.ErrMsg = string.Format("Wybrano opcję która wymaga aby produkt istniał w bazie Subiekta NEXO, natomiast produkt: {0} nie został znaleziony.", produkt.Symbol);
                        result = false;
                    }

                    #region Dodawanie produktów wariantów
                    // The variant section runs only for DodajAktualizuj: always on the model path,
                    // otherwise only with attributes and both attribute settings.
                    if (this.Konfiguracja.Typ == TypAktualizacji.DodajAktualizuj
                        && (bool_CheckModel || (produkt.Atrybuty != null
                            && this.Konfiguracja.CzyAtrybut
                            && !string.IsNullOrEmpty(this.Konfiguracja.SeperatorAtrybutu))))
                    {
                        // A variant without its own Symbol starts from the main symbol, which
                        // GetTowarId can change through ref.
                        string mainSymbol = produkt.Symbol;
                        foreach (var variant in produkt.Atrybuty)
                        {
                            // Each variant runs in its own try block. An exception in one
                            // variant adds a message to ErrMsg and sets result to false.
                            try
                            {
                                // asortymenty is cleared per variant so a value left from the
                                // previous variant is never used.
                                asortymenty = null;
                                string atr_Symbol = mainSymbol;
                                string nameSuffix = string.Empty;
                                int atrybutId = 0;
                                // With a Symbol, the variant is looked up directly, and its name
                                // suffix comes from the two values. Wartosc Red and Wartosc2 XL
                                // give -Red-XL, Wartosc2 alone gives -XL, otherwise -Red.
                                if (!string.IsNullOrEmpty(variant.Symbol))
                                {
                                    atr_Symbol = variant.Symbol;
                                    asortymenty = iasortyment.Znajdz(atr_Symbol);
                                    if (asortymenty != null)
                                    {
                                        atrybutId = asortymenty.Dane.Id;
                                    }

                                    if (!string.IsNullOrEmpty(variant.Wartosc)
                                        && !string.IsNullOrEmpty(variant.Wartosc2))
                                    {
                                        nameSuffix = string.Format("-{0}-{1}", variant.Wartosc, variant.Wartosc2);
                                    } else if (!string.IsNullOrEmpty(variant.Wartosc2))
                                    {
                                        nameSuffix = string.Format("-{0}", variant.Wartosc2);
                                    } else
                                    {
                                        nameSuffix = string.Format("-{0}", variant.Wartosc);
                                    }
                                }
                                else
                                {
                                    //Sprawdzamy czy istnieje wariant - jeżeli tak to go aktualizujemy a jeżeli nie to dodajemy
                                    var nSubTowarData = GetTowarId(variant, ref atr_Symbol, this.Konfiguracja, ref nameSuffix);
                                    // Without a Symbol, GetTowarId fills atr_Symbol and nameSuffix
                                    // through ref and returns the matching item data, or null,
                                    // giving id 0.
                                    atrybutId = nSubTowarData == null ? 0 : nSubTowarData.Id;
                                }
                                // The variant is built as a copy of the parent. Each price level
                                // above zero on the variant wins over the parent's, for example
                                // variant Detal 0 and parent 49.99 give 49.99. Promotion and
                                // purchase prices always come from the parent, while the quantity
                                // total and price difference are zeroed.
                                Produkt variantProduct = new Produkt()
                                {
                                    Atrybuty = null,
                                    Ceny = new Cena()
                                    {
                                        Detal = variant.Cena.Detal > decimal.Zero ? variant.Cena.Detal : produkt.Ceny.Detal,
                                        Hurt = variant.Cena.Hurt > decimal.Zero ? variant.Cena.Hurt : produkt.Ceny.Hurt,
                                        Poziom3 = variant.Cena.Poziom3 > decimal.Zero ? variant.Cena.Poziom3 : produkt.Ceny.Poziom3,
                                        Poziom4 = variant.Cena.Poziom4 > decimal.Zero ? variant.Cena.Poziom4 : produkt.Ceny.Poziom4,
                                        Poziom5 = variant.Cena.Poziom5 > decimal.Zero ? variant.Cena.Poziom5 : produkt.Ceny.Poziom5,
                                        Poziom3Brutto = variant.Cena.Poziom3Brutto > decimal.Zero ? variant.Cena.Poziom3Brutto : produkt.Ceny.Poziom3Brutto,
                                        Poziom4Brutto = variant.Cena.Poziom4Brutto > decimal.Zero ? variant.Cena.Poziom4Brutto : produkt.Ceny.Poziom4Brutto,
                                        Poziom5Brutto = variant.Cena.Poziom5Brutto > decimal.Zero ? variant.Cena.Poziom5Brutto : produkt.Ceny.Poziom5Brutto,
                                        Promocja = produkt.Ceny.Promocja,
                                        Zakupu = produkt.Ceny.Zakupu
                                    },
                                    Dostawca = produkt.Dostawca,
                                    EAN = !string.IsNullOrEmpty(variant.EAN) ? variant.EAN : string.Empty,
                                    Eksport = produkt.Eksport,
                                    Id = produkt.Id,
                                    Ilosc = produkt.Ilosc,
                                    SumaIlosc = decimal.Zero,
                                    CenaRoznica = decimal.Zero,
                                    JM = produkt.JM,
                                    Kategoria = produkt.Kategoria,
                                    Nazwa = produkt.Nazwa + nameSuffix,
                                    Opis = produkt.Opis,
                                    PKWiU = produkt.PKWiU,
                                    Producent = produkt.Producent,
                                    ProgramId = produkt.ProgramId,
                                    Sparowany = produkt.Sparowany,
                                    StawkaVAT = produkt.StawkaVAT,
                                    Symbol = atr_Symbol,
                                    SymbolDostawcy = produkt.SymbolDostawcy,
                                    SymbolSubiektGT = produkt.SymbolSubiektGT,
                                    Waga = produkt.Waga,
                                    Szerokosc = variant.Szerokosc,
                                    Wysokosc = variant.Wysokosc,
                                    Dlugosc = variant.Dlugosc,
                                    DimensionUnit = variant.DimensionUnit
                                };
                                // An id of 0 or 1 counts as new: 0 and 1 give true, 57 gives
                                // false.
                                isNew = atrybutId <= 1;
                                // A variant is created or updated only while result is true and
                                // its Symbol has at most 64 characters. Longer symbols are skipped
                                // without a message. DodajProdukt gets atrybutId and isNew by ref,
                                // so the steps below use whatever values it leaves.
                                if (result && variantProduct.Symbol.Length <= 64 && this.DodajProdukt(iasortyment, jednostkaMiary, ref atrybutId, variantProduct, ref isNew))
                                {
                                    //uaktualniamy pole własne
                                    if (Konfiguracja.UpdateA2S)
                                    {
                                        // Variant custom fields take the id and quantity from the
                                        // variant but the supplier from the parent. The supplier
                                        // field is written even when that name is empty.
                                        using (asortymenty = iasortyment.Znajdz(atr_Symbol))
                                        {
                                            IEnumerable<IZaawansowanePoleWlasne> zaawansowaneXML;
                                            if (((Uchwyt)this.Conn).PodajObiektTypu<InsERT.Moria.PolaWlasne2.IZaawansowanePolaWlasne>().SprobujPobracZaawansowanePolaWlasne<erpNexo.Asortyment>(out zaawansowaneXML))
                                            {
                                                var a2s_id = zaawansowaneXML.Where(pwa => pwa.Nazwa.StartsWith(Konfiguracja.ProductIdField)).FirstOrDefault();
                                                if (a2s_id != null)
                                                {
                                                    PolaWlasne2Extensions.UtworzPolaWlasneAdv2Accessor((Uchwyt)Conn, asortymenty.Dane, true).UstawWartoscTypuLiczbaCalkowita(a2s_id.Nazwa, variant.A2S_ID);
                                                }

                                                var iloscField = zaawansowaneXML.Where(pwa => pwa.Nazwa.StartsWith(Konfiguracja.IloscField)).FirstOrDefault();
                                                if (iloscField != null)
                                                {
                                                    PolaWlasne2Extensions.UtworzPolaWlasneAdv2Accessor((Uchwyt)Conn, asortymenty.Dane, true).UstawWartoscTypuLiczbaCalkowita(iloscField.Nazwa, (int)variant.Ilosc);
                                                }

                                                var dostawcaField = zaawansowaneXML.Where(pwa => pwa.Nazwa.StartsWith(Konfiguracja.DostawcaField)).FirstOrDefault();
                                                if (dostawcaField != null)
                                                {
                                                    PolaWlasne2Extensions.UtworzPolaWlasneAdv2Accessor((Uchwyt)Conn, asortymenty.Dane, true).UstawWartoscTypuTekst(dostawcaField.Nazwa, produkt.Dostawca);
                                                }
                                            }
                                            asortymenty.Zapisz();
                                        }
                                    }
                                    //Dodajemy pole własne - dodatkowe pole
                                    List<PoleDodatkowe> fields = new List<PoleDodatkowe>();
                                    // As for the main item, only the first extra field is carried
                                    // to variants.
                                    if (!string.IsNullOrEmpty(this.Konfiguracja.PoleDodatkowe1)
                                        && !string.IsNullOrEmpty(variant.PoleDodatkowe1))
                                    {
                                        fields.Add(new PoleDodatkowe()
                                        {
                                            FieldName = this.Konfiguracja.PoleDodatkowe1,
                                            FieldValue = variant.PoleDodatkowe1
                                        });
                                    }
                                    if (fields.Count > 0)
                                    {
                                        InsERT.Moria.PolaWlasne2.IZaawansowanePolaWlasne iz = ((Uchwyt)this.Conn).PodajObiektTypu<InsERT.Moria.PolaWlasne2.IZaawansowanePolaWlasne>();
                                        using (asortymenty = iasortyment.Znajdz(atr_Symbol))
                                        {
                                            IEnumerable<IZaawansowanePoleWlasne> yaServicePWA;
                                            if (iz.SprobujPobracZaawansowanePolaWlasne<erpNexo.Asortyment>(out yaServicePWA))
                                            {
                                                foreach (PoleDodatkowe contractor in fields)
                                                {
                                                    string idField = contractor.FieldName.Replace("pa.", string.Empty);
                                                    var PWCheck = yaServicePWA.Where(a => a.Nazwa.StartsWith(idField)).FirstOrDefault();
                                                    if (PWCheck != null)
                                                    {
                                                        IPolaWlasneAdv2Accessor PWA2Accesor = PolaWlasne2Extensions.UtworzPolaWlasneAdv2Accessor((Uchwyt)Conn, asortymenty.Dane, true);
                                                        switch (PWCheck.Typ)
                                                        {
                                                            case TypSkalarnyZaawansowanegoPolaWlasnego.Memo:
                                                                string str_FieldVal = contractor.FieldValue;
                                                                if (str_FieldVal != null && str_FieldVal.Length > 4000)
                                                                {
                                                                    str_FieldVal = contractor.FieldValue.Substring(0, 4000);
                                                                }
                                                                PWA2Accesor.UstawWartoscTypuTekst(PWCheck.Nazwa, str_FieldVal);
                                                                break;
                                                            case TypSkalarnyZaawansowanegoPolaWlasnego.Tekst:
                                                                string str_FieldVal1 = contractor.FieldValue;
                                                                if (str_FieldVal1 != null && str_FieldVal1.Length > 255)
                                                                {
                                                                    str_FieldVal1 = contractor.FieldValue.Substring(0, 255);
                                                                }
                                                                PWA2Accesor.UstawWartoscTypuTekst(PWCheck.Nazwa, str_FieldVal1);
                                                                break;
                                                            case TypSkalarnyZaawansowanegoPolaWlasnego.Data:
                                                                DateTime dateVal;
                                                                // Here an unparsable value only skips its setter,
                                                                // and the save after the switch still runs.
                                                                if (DateTime.TryParse(contractor.FieldValue, out dateVal))
                                                                {
                                                                    PWA2Accesor.UstawWartoscTypuData(PWCheck.Nazwa, dateVal);
                                                                }
                                                                break;
                                                            case TypSkalarnyZaawansowanegoPolaWlasnego.LiczbaRzeczywista:
                                                                decimal decimalValue = decimal.Zero;
                                                                if (decimal.TryParse(contractor.FieldValue, out decimalValue))
                                                                {
                                                                    PWA2Accesor.UstawWartoscTypuLiczbaRzeczywista(PWCheck.Nazwa, decimalValue);
                                                                }
                                                                break;
                                                            case TypSkalarnyZaawansowanegoPolaWlasnego.LiczbaCalkowita:
                                                                int fiedlValInt = 0;
                                                                if (int.TryParse(contractor.FieldValue, out fiedlValInt))
                                                                {
                                                                    PWA2Accesor.UstawWartoscTypuLiczbaCalkowita(PWCheck.Nazwa, fiedlValInt);
                                                                }
                                                                break;
                                                        }

                                                    }
                                                    // The save sits inside the loop over fields, so it
                                                    // runs once per extra field; with only one field
                                                    // gathered, that is one save.
                                                    asortymenty.Zapisz();
                                                }
                                            }
                                        }
                                    }

                                    using (asortymenty = iasortyment.Znajdz(atr_Symbol))
                                    {
                                        // Every variant that reaches this step is recorded in
                                        // lAtrybuty with its stored id and symbol.
                                        lAtrybuty.Add(new AtrybutSKU()
                                        {
                                            ID = asortymenty.Dane.Id,
                                            SKU = asortymenty.Dane.Symbol
                                        });
                                        // Variants take the parent's plain name here, without the
                                        // suffix. On the model path the name is rebuilt further
                                        // down.
                                        if (this.Konfiguracja.CzyAktualizowacNazwa)
                                        {
                                            asortymenty.Dane.Nazwa = produkt.Nazwa;
                                            if (!string.IsNullOrEmpty(variant.ProductUrl))
                                            {
                                                asortymenty.Dane.StronaWWW = variant.ProductUrl;
                                            }
                                        }
                                        if (this.Konfiguracja.CzyAktualizowacKrotkiOpis)
                                        {
                                            asortymenty.Dane.Opis = produkt.KrotkiOpis;
                                        }
                                        if (grup != null)
                                        {
                                            asortymenty.Dane.Grupa = grup;
                                        }

                                        if (produkt.CechaId > 0)
                                        {                                               
                                            lormeVan.Set.Atrybut.Nexo nexo = new lormeVan.Set.Atrybut.Nexo();
                                            nexo.Conn = this.Conn;
                                            nexo.Trans = null;
                                            nexo.DodajAtrybut(asortymenty, produkt.CechaId);
                                        }

                                        // A variant's EAN is added, as base barcode, only for new
                                        // variants or with product updates on, and only if no item
                                        // has that code yet.
                                        if (isNew || this.Konfiguracja.CzyAktualizowacProdukty)
                                        {

                                            if (!string.IsNullOrEmpty(variant.EAN))
                                            {
                                                var kod = new erpNexo.KodKreskowy();
                                                kod.Kod = variant.EAN;
                                                var kodOnDb = iasortyment.Dane.Wszystkie().Where(produktNexo =>
                                                produktNexo.PodstawowaJednostkaMiaryAsortymentu.KodyKreskowe.Any(x => x.Kod == kod.Kod)
                                                ).FirstOrDefault();
                                                if (kodOnDb == null)
                                                {
                                                    asortymenty.Dane.PodstawowaJednostkaMiaryAsortymentu.KodyKreskowe.Add(kod);
                                                    asortymenty.Dane.PodstawowaJednostkaMiaryAsortymentu.PodstawowyKodKreskowy = kod;
                                                }
                                            }
                                        }

                                        if (!string.IsNullOrWhiteSpace(variant.DimensionUnit))
                                        {
                                            JednostkaMiary jednostkaMiaryRozmiaru = lormeVan.Set.Zamowienia.Nexo.getJednostkaRozmiaru(variant.DimensionUnit, (Uchwyt)this.Conn);
                                            asortymenty.Dane.PodstawowaJednostkaMiaryAsortymentu.JednostkaMiaryRozmiaru = jednostkaMiaryRozmiaru;
                                        }

                                        // Variant sizes skip empty text and "0", then apply the
                                        // same whole-number rule as the main item.
                                        if(!string.IsNullOrEmpty(variant.Wysokosc)
                                            && variant.Wysokosc != "0")
                                        {
                                            int rozmiar = 0;
                                            int.TryParse(variant.Wysokosc, out rozmiar);
                                            if (rozmiar > 0)
                                            {
                                                asortymenty.Dane.PodstawowaJednostkaMiaryAsortymentu.RozmiarWysokosc = rozmiar;
                                            }
                                        }

                                        if (!string.IsNullOrEmpty(variant.Szerokosc)
                                            && variant.Szerokosc != "0")
                                        {
                                            int rozmiar = 0;
                                            int.TryParse(variant.Szerokosc, out rozmiar);
                                            if (rozmiar > 0)
                                            {
                                                asortymenty.Dane.PodstawowaJednostkaMiaryAsortymentu.RozmiarSzerokosc = rozmiar;
                                            }
                                        }
                                        if (!string.IsNullOrEmpty(variant.Dlugosc)
                                            && variant.Dlugosc != "0")
                                        {
                                            int rozmiar = 0;
                                            int.TryParse(variant.Dlugosc, out rozmiar);
                                            if (rozmiar > 0)
                                            {
                                                asortymenty.Dane.PodstawowaJednostkaMiaryAsortymentu.RozmiarDlugosc = rozmiar;
                                            }
                                        }

                                        string errorMsg = string.Empty;
                                        if (isNew || this.Konfiguracja.CzyAktualizowacProdukty)
                                        {
                                            // Variant suppliers get an empty supplier symbol and
                                            // the parent's purchase price.
                                            if (produkt.Dostawca != string.Empty && !DodajDostawce((Uchwyt)this.Conn, asortymenty, produkt.Dostawca, string.Empty, produkt.SymbolDostawcywERP, produkt.Ceny.Zakupu, waluta, ref errorMsg))
                                            {
                                                result = false;
                                            }
                                        }

                                        if ((isNew || this.Konfiguracja.CzyAktualizowacProdukty) && variantProduct.Producent != string.Empty && !this.DodajProducenta(asortymenty, variantProduct.Producent))
                                        {
                                            result = false;
                                        }

                                        // Categories use the parent's category and are applied
                                        // only while result is true.
                                        if (result && (this.Konfiguracja.CzyAktualizowacProdukty || isNew) && variantProduct.Kategoria > 0 && !this.DodajKategorie(asortymenty, variantProduct.Kategoria, this.Konfiguracja.IdProgramu, this.Konfiguracja.IdUstawienia, this.Konfiguracja.CzyNowyAlgorymKategorii))
                                        {
                                            result = false;
                                        }
                                        errorMsg = string.Empty;
                                        // DodajRozmiar runs only outside the model path. On
                                        // failure it replaces ErrMsg with its own text.
                                        if (result && asortymenty != null && !bool_CheckModel && !DodajRozmiar(asortymenty, variant, this.Konfiguracja.IdUstawienia, (Uchwyt)this.Conn, this.Konfiguracja.ConnString, ref errorMsg))
                                        {
                                            result = false;
                                            this.ErrMsg = errorMsg;
                                        }

                                        // On the model path the variant is tied to the model, and
                                        // its property values are set from the data collected at
                                        // the start.
                                        if (result && asortymenty != null && bool_CheckModel && model != null)
                                        {
                                            asortymenty.Dane.Model = model;
                                            string mainName = string.Empty;
                                            // A variant that already has properties keeps them,
                                            // but each one's cechy are cleared and rebuilt. Only
                                            // the cecha recorded for this variant Symbol and that
                                            // property's SKU is added back.
                                            if (asortymenty.Dane.WlasciwosciAsortymentu.Count > 0)
                                            {
                                                foreach (var wlasc in asortymenty.Dane.WlasciwosciAsortymentu)
                                                {
                                                    wlasc.CechyAsortymentu.Clear();
                                                    var addCheck = addWlasciwoscs.Where(a => string.IsNullOrEmpty(a.SKU) == false && a.SKU == wlasc.Wlasciwosc.Symbol);
                                                    foreach(var add in addCheck)
                                                    {
                                                        var currentSKU = modelWlaciwosciAdd.Where(a => a.SKU_Wlasciwosci == add.SKU && a.Symbol == variant.Symbol)
                                                                            .FirstOrDefault();
                                                        if (currentSKU != null)
                                                        {
                                                            // Cechy are compared by name, so a property never
                                                            // gets the same named cecha twice.
                                                            if (wlasc.CechyAsortymentu.Where(a => a.Nazwa.Equals(currentSKU.Cecha.Nazwa)).Count() == 0)
                                                            {
                                                                wlasc.CechyAsortymentu.Add(currentSKU.Cecha);
                                                            }
                                                            // mainName gathers the label:value text of every
                                                            // matched slot in property order, for example
                                                            // "Kolor:Red Size:XL ".
                                                            mainName += currentSKU.DodajDoNazwy;
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // A variant with no properties gets one per entry in
                                                // addWlasciwoscs, numbered from 1 in that order and
                                                // marked unique and required.
                                                int i = 1;

                                                foreach (var add in addWlasciwoscs)
                                                {
                                                    var currentProp = iWlasciwosc.Dane.Wszystkie().Where(a => a.Symbol == add.SKU).FirstOrDefault();

                                                    WlasciwoscAsortymentu hash = asortymenty.Dane.WlasciwosciAsortymentu.Where(wh => wh.Wlasciwosc.Symbol == currentProp.Symbol).FirstOrDefault();
                                                    if (hash == null)
                                                    {
                                                        hash = new WlasciwoscAsortymentu();
                                                        asortymenty.Dane.WlasciwosciAsortymentu.Add(hash);
                                                        hash.LP = i;
                                                        hash.Wlasciwosc = currentProp;
                                                        hash.Wymagana = true;
                                                        hash.Unikalna = true;
                                                    }

                                                    var currentSKU = modelWlaciwosciAdd.Where(a => a.SKU_Wlasciwosci == add.SKU && a.Symbol == variant.Symbol)
                                                    .FirstOrDefault();
                                                    if (currentSKU != null)
                                                    {
                                                        if (hash.CechyAsortymentu.Where(a => a.Nazwa.Equals(currentSKU.Cecha.Nazwa)).Count() == 0)
                                                        {
                                                            hash.CechyAsortymentu.Add(currentSKU.Cecha);
                                                        }
                                                        mainName += currentSKU.DodajDoNazwy;
                                                    }
                                                    i++;
                                                }
                                            }

                                            // The variant's name becomes the parent name, a dash
                                            // and the collected text: "Shirt - Kolor:Red Size:XL
                                            // ".
                                            asortymenty.Dane.Nazwa = string.Format("{0} - {1}", produkt.Nazwa, mainName);
                                            if (!asortymenty.Zapisz())
                                            {
                                                foreach (ITypedDataErrorInfo iTypeError2 in asortymenty.Bledy)
                                                {
                                                    foreach (IGrouping<IDataError, string> dataError2 in iTypeError2.MemberErrors)
                                                    {
                                                        this.ErrMsg += string.Format("Błąd podczas importu produktu do Subiekt Nexo. Produkt: {0}. Wariant: {2},  opis błędu: {1}", produkt.Symbol, dataError2.Key, variant.Symbol);
                                                    }
                                                }
                                                result = false;
                                            }
                                        }
                                    }

                                    // Prices are written in their own using block after the
                                    // variant was saved. They go through the same CheckPole and
                                    // DodajCeny rules as the main item.
                                    using (asortymenty = iasortyment.Znajdz(atr_Symbol))
                                    {
                                        //Aktualizacja cen 
                                        bool? sparowany = null;
                                        if (produkt.PriceListField != "0")
                                        {
                                            if (CheckPole(produkt.PriceListField, asortymenty, (Uchwyt)this.Conn))
                                            {
                                                sparowany = true;
                                            }
                                            else
                                            {
                                                sparowany = false;
                                            }
                                        }

                                        // Prices use the merged variant prices and are written
                                        // only for new variants or with price updates on, while
                                        // result is still true.
                                        if (result && (this.Konfiguracja.CzyAktualizowacCeny || isNew) && !this.DodajCeny(asortymenty, variantProduct.Ceny, variantProduct.Symbol, isNew || this.Konfiguracja.CzyAktualizowacCeny, sparowany))
                                        {
                                            result = false;
                                        }
                                    }
                                }
                                variantProduct = null;
                            }
                            catch (Exception ex)
                            {
                                this.ErrMsg += string.Format("Błąd podczas importu wariantu do Subiekt Nexo. Produkt: {0}. Wariant: {2},  opis błędu: {1}", produkt.Symbol, ex.Message, variant.Symbol);
                                result = false;
                            }
                        }
                    }
                    #endregion

                    #region Dodawanie wariantów modelu
                    // The model-only section runs when no earlier step failed, Typ is TylkoModel
                    // and the model path was taken.
                    if (result && this.Konfiguracja.Typ == TypAktualizacji.TylkoModel
                        && produkt.Atrybuty != null && bool_CheckModel)
                    {
                        var atrSymbol = produkt.Symbol;
                        foreach (var atr in produkt.Atrybuty)
                        {
                            // Variants are resolved the same way as in the add section, by own
                            // Symbol or through GetTowarId.
                            produktSubiekt = null;
                            string atr_Symbol = atrSymbol;

                            string nameSuffix = string.Empty;
                            int atrybutId = 0;
                            if (!string.IsNullOrEmpty(atr.Symbol))
                            {
                                atr_Symbol = atr.Symbol;
                                produktSubiekt = iasortyment.Znajdz(atr_Symbol);
                                if (produktSubiekt != null)
                                {
                                    atrybutId = produktSubiekt.Dane.Id;
                                }

                                if (!string.IsNullOrEmpty(atr.Wartosc)
                                    && !string.IsNullOrEmpty(atr.Wartosc2))
                                {
                                    nameSuffix = string.Format("-{0}-{1}", atr.Wartosc, atr.Wartosc2);
                                }
                                else if (!string.IsNullOrEmpty(atr.Wartosc2))
                                {
                                    nameSuffix = string.Format("-{0}", atr.Wartosc2);
                                }
                                else
                                {
                                    nameSuffix = string.Format("-{0}", atr.Wartosc);
                                }
                            } else
                            {
                                //Sprawdzamy czy istnieje wariant - jeżeli tak to go aktualizujemy a jeżeli nie to dodajemy
                                var nSubTowarData = GetTowarId(atr, ref atr_Symbol, this.Konfiguracja, ref nameSuffix);

                                atrybutId = nSubTowarData == null ? 0 : nSubTowarData.Id;
                            }
                            
                            Produkt variantProduct = new Produkt()
                            {
                                Atrybuty = null,
                                Ceny = new Cena()
                                {
                                    Detal = atr.Cena.Detal > decimal.Zero ? atr.Cena.Detal : produkt.Ceny.Detal,
                                    Hurt = atr.Cena.Hurt > decimal.Zero ? atr.Cena.Hurt : produkt.Ceny.Hurt,
                                    Poziom3 = atr.Cena.Poziom3 > decimal.Zero ? atr.Cena.Poziom3 : produkt.Ceny.Poziom3,
                                    Poziom4 = atr.Cena.Poziom4 > decimal.Zero ? atr.Cena.Poziom4 : produkt.Ceny.Poziom4,
                                    Poziom5 = atr.Cena.Poziom5 > decimal.Zero ? atr.Cena.Poziom5 : produkt.Ceny.Poziom5,
                                    Poziom3Brutto = atr.Cena.Poziom3Brutto > decimal.Zero ? atr.Cena.Poziom3Brutto : produkt.Ceny.Poziom3Brutto,
                                    Poziom4Brutto = atr.Cena.Poziom4Brutto > decimal.Zero ? atr.Cena.Poziom4Brutto : produkt.Ceny.Poziom4Brutto,
                                    Poziom5Brutto = atr.Cena.Poziom5Brutto > decimal.Zero ? atr.Cena.Poziom5Brutto : produkt.Ceny.Poziom5Brutto,
                                    Promocja = produkt.Ceny.Promocja,
                                    Zakupu = produkt.Ceny.Zakupu
                                },
                                Dostawca = produkt.Dostawca,
                                EAN = !string.IsNullOrEmpty(atr.EAN) ? atr.EAN : string.Empty,
                                Eksport = produkt.Eksport,
                                Id = produkt.Id,
                                Ilosc = produkt.Ilosc,
                                SumaIlosc = decimal.Zero,
                                CenaRoznica = decimal.Zero,
                                JM = produkt.JM,
                                Kategoria = produkt.Kategoria,
                                Nazwa = produkt.Nazwa + nameSuffix,
                                Opis = produkt.Opis,
                                PKWiU = produkt.PKWiU,
                                Producent = produkt.Producent,
                                ProgramId = produkt.ProgramId,
                                Sparowany = produkt.Sparowany,
                                StawkaVAT = produkt.StawkaVAT,
                                Symbol = atr_Symbol,
                                SymbolDostawcy = produkt.SymbolDostawcy,
                                SymbolSubiektGT = produkt.SymbolSubiektGT,
                                Waga = produkt.Waga,
                                Szerokosc = atr.Szerokosc,
                                Wysokosc = atr.Wysokosc,
                                Dlugosc = atr.Dlugosc,
                                DimensionUnit = atr.DimensionUnit
                            };
                            // isNew is set here by the same rule, but this section creates no
                            // items and only updates existing variants.
                            isNew = atrybutId <= 1;
                            // When result is already false or the Symbol is over 64 characters,
                            // the else branch replaces ErrMsg with a message saying the variant
                            // was not found.
                            if (result && variantProduct.Symbol.Length <= 64)
                            {
                                //Dodajemy pole własne - dodatkowe pole
                                List<PoleDodatkowe> fields = new List<PoleDodatkowe>();
                                if (!string.IsNullOrEmpty(this.Konfiguracja.PoleDodatkowe1)
                                    && !string.IsNullOrEmpty(atr.PoleDodatkowe1))
                                {
                                    fields.Add(new PoleDodatkowe()
                                    {
                                        FieldName = this.Konfiguracja.PoleDodatkowe1,
                                        FieldValue = atr.PoleDodatkowe1
                                    });
                                }
                                if (fields.Count > 0)
                                {
                                    InsERT.Moria.PolaWlasne2.IZaawansowanePolaWlasne iz = ((Uchwyt)this.Conn).PodajObiektTypu<InsERT.Moria.PolaWlasne2.IZaawansowanePolaWlasne>();
                                    using (asortymenty = iasortyment.Znajdz(atr_Symbol))
                                    {
                                        IEnumerable<IZaawansowanePoleWlasne> yaServicePWA;
                                        if (iz.SprobujPobracZaawansowanePolaWlasne<erpNexo.Asortyment>(out yaServicePWA))
                                        {
                                            foreach (PoleDodatkowe contractor in fields)
                                            {
                                                string idField = contractor.FieldName.Replace("pa.", string.Empty);
                                                var PWCheck = yaServicePWA.Where(a => a.Nazwa.StartsWith(idField)).FirstOrDefault();
                                                if (PWCheck != null)
                                                {
                                                    IPolaWlasneAdv2Accessor PWA2Accesor = PolaWlasne2Extensions.UtworzPolaWlasneAdv2Accessor((Uchwyt)Conn, asortymenty.Dane, true);
                                                    switch (PWCheck.Typ)
                                                    {
                                                        case TypSkalarnyZaawansowanegoPolaWlasnego.Memo:
                                                            string str_FieldVal = contractor.FieldValue;
                                                            if (str_FieldVal != null && str_FieldVal.Length > 4000)
                                                            {
                                                                str_FieldVal = contractor.FieldValue.Substring(0, 4000);
                                                            }
                                                            PWA2Accesor.UstawWartoscTypuTekst(PWCheck.Nazwa, str_FieldVal);
                                                            break;
                                                        case TypSkalarnyZaawansowanegoPolaWlasnego.Tekst:
                                                            string str_FieldVal1 = contractor.FieldValue;
                                                            if (str_FieldVal1 != null && str_FieldVal1.Length > 255)
                                                            {
                                                                str_FieldVal1 = contractor.FieldValue.Substring(0, 255);
                                                            }
                                                            PWA2Accesor.UstawWartoscTypuTekst(PWCheck.Nazwa, str_FieldVal1);
                                                            break;
                                                        case TypSkalarnyZaawansowanegoPolaWlasnego.Data:
                                                            DateTime dateVal;
                                                            if (DateTime.TryParse(contractor.FieldValue, out dateVal))
                                                            {
                                                                PWA2Accesor.UstawWartoscTypuData(PWCheck.Nazwa, dateVal);
                                                            }
                                                            break;
                                                        case TypSkalarnyZaawansowanegoPolaWlasnego.LiczbaRzeczywista:
                                                            decimal decimalValue = decimal.Zero;
                                                            if (decimal.TryParse(contractor.FieldValue, out decimalValue))
                                                            {
                                                                PWA2Accesor.UstawWartoscTypuLiczbaRzeczywista(PWCheck.Nazwa, decimalValue);
                                                            }
                                                            break;
                                                        case TypSkalarnyZaawansowanegoPolaWlasnego.LiczbaCalkowita:
                                                            int fiedlValInt = 0;
                                                            if (int.TryParse(contractor.FieldValue, out fiedlValInt))
                                                            {
                                                                PWA2Accesor.UstawWartoscTypuLiczbaCalkowita(PWCheck.Nazwa, fiedlValInt);
                                                            }
                                                            break;
                                                    }

                                                }
                                                asortymenty.Zapisz();
                                            }
                                        }
                                    }
                                }

                                // The variant is opened by symbol, recorded in lAtrybuty and given
                                // the cecha, before being linked to the model as in the add
                                // section.
                                using (asortymenty = iasortyment.Znajdz(atr_Symbol))
                                {
                                    lAtrybuty.Add(new AtrybutSKU()
                                    {
                                        ID = asortymenty.Dane.Id,
                                        SKU = asortymenty.Dane.Symbol
                                    });

                                    if (produkt.CechaId > 0)
                                    {
                                        lormeVan.Set.Atrybut.Nexo nexo = new lormeVan.Set.Atrybut.Nexo();
                                        nexo.Conn = this.Conn;
                                        nexo.Trans = null;
                                        nexo.DodajAtrybut(asortymenty, produkt.CechaId);
                                    }

                                    // Property values and the name are rebuilt for each variant
                                    // exactly as in the add section.
                                    if (result && asortymenty != null && bool_CheckModel && model != null)
                                    {
                                        asortymenty.Dane.Model = model;
                                        string mainName = string.Empty;
                                        
                                        if (asortymenty.Dane.WlasciwosciAsortymentu.Count > 0)
                                        {
                                            foreach (var wlasc in asortymenty.Dane.WlasciwosciAsortymentu)
                                            {
                                                wlasc.CechyAsortymentu.Clear();
                                                var addCheck = addWlasciwoscs.Where(a => string.IsNullOrEmpty(a.SKU) == false && a.SKU == wlasc.Wlasciwosc.Symbol);
                                                foreach (var add in addCheck)
                                                {
                                                    var currentSKU = modelWlaciwosciAdd.Where(a => a.SKU_Wlasciwosci == add.SKU && a.Symbol == atr.Symbol)
                                                                        .FirstOrDefault();
                                                    if (currentSKU != null)
                                                    {
                                                        if (wlasc.CechyAsortymentu.Where(a => a.Nazwa.Equals(currentSKU.Cecha.Nazwa)).Count() == 0)
                                                        {
                                                            wlasc.CechyAsortymentu.Add(currentSKU.Cecha);
                                                        }
                                                        mainName += currentSKU.DodajDoNazwy;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            int i = 1;

                                            foreach (var add in addWlasciwoscs)
                                            {
                                                var currentProp = iWlasciwosc.Dane.Wszystkie().Where(a => a.Symbol == add.SKU).FirstOrDefault();

                                                WlasciwoscAsortymentu hash = asortymenty.Dane.WlasciwosciAsortymentu.Where(wh => wh.Wlasciwosc.Symbol == currentProp.Symbol).FirstOrDefault();
                                                if (hash == null)
                                                {
                                                    hash = new WlasciwoscAsortymentu();
                                                    asortymenty.Dane.WlasciwosciAsortymentu.Add(hash);
                                                    hash.LP = i;
                                                    hash.Wlasciwosc = currentProp;
                                                    hash.Wymagana = true;
                                                    hash.Unikalna = true;
                                                }

                                                var currentSKU = modelWlaciwosciAdd.Where(a => a.SKU_Wlasciwosci == add.SKU && a.Symbol == atr.Symbol)
                                                .FirstOrDefault();
                                                if (currentSKU != null)
                                                {
                                                    if (hash.CechyAsortymentu.Where(a => a.Nazwa.Equals(currentSKU.Cecha.Nazwa)).Count() == 0)
                                                    {
                                                        hash.CechyAsortymentu.Add(currentSKU.Cecha);
                                                    }
                                                    mainName += currentSKU.DodajDoNazwy;
                                                }
                                                i++;
                                            }
                                        }

                                        asortymenty.Dane.Nazwa = string.Format("{0} - {1}", produkt.Nazwa, mainName);
                                        // A failed save replaces ErrMsg with one short message,
                                        // without the validation details.
                                        if (!asortymenty.Zapisz())
                                        {
                                            ErrMsg = string.Format("Błąd podczas aktualizacji produktu *{0}* dla modelu *{1}*.", atr.Symbol, produkt.Symbol);
                                            result = false;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                ErrMsg = string.Format("Nie znaleziono wariantu {0} dla produktu {1}. Opcja dodawania wyłącznie modeli nie pozwala na dodawanie wariantów modeli do Subiekta GT. Aby dodać warianty, należy wybrać opcję aktualizacji produktów i cen.", atr.Symbol, produkt.Symbol);
                                result = false;
                            }
                            variantProduct = null;
                        }
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    // This catch replaces ErrMsg, so messages gathered before the exception are
                    // lost.
                    ErrMsg = string.Format("Błąd podczas aktualizacji produktu *{0}*. Opis : {1}", produkt.Symbol, ex.Message);
                    result = false;
                }
            }
            else
            {
                // A missing Konfiguracja gives a single message and false.
                ErrMsg = "Brak konfiguracji";
                result = false;
            }

            // result is true only if no step along the chosen path cleared it.
            return result;
        }
        #endregion
    }
}
