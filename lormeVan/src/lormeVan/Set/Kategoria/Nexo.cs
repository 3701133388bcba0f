/*
 * Keeps shop categories as InsERT nexo assortment features (cechy), reached through the Uchwyt
 * handle the caller stores in Conn. SprawdzDodajZmien finds or creates a feature for a category
 * name and returns its id. Check looks a category up either with a configured SQL query or by
 * scanning feature names. The product methods add or remove one feature on one assortment item and
 * save it, while UsunMasowo and UsunCecha detach features from items in bulk. Failures come back
 * as -1 or false, and a message is left in ErrMsg when one is produced.
 */
using lormeVan.Get.Query;
using InsERT.Mox.ObiektyBiznesowe;
using InsERT.Mox.Validation;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.Dokumenty;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace lormeVan.Set.Kategoria
{
    public class Nexo : iKategoria
    {
        public object UrlAPI { get; set; }
        public string ErrMsg { get; set; }
        public object Conn { get; set; }
        public object Trans { get; set; }

        public int SprawdzDodajZmien(Dane dane)
        {
            ErrMsg = string.Empty;
            int ReturnId = 0;
            string cechaNazwa = string.Empty;
            ICechaAsortymentu cecha;
            ICechyAsortymentu cechyAsortymentu;

            //  Sprawdz czy istnieje cecha                    
            if (dane.NowyAlgorytm)
            {
                // On the new algorithm the name is "kat::" plus the category name, with no id and
                // no length limit applied.
                cechaNazwa = string.Format("kat::{0}", dane.Nazwa);
            }
            else
            {
                int maxCharacterLength = 50;
                // The extra 5 covers the "kat:" prefix and the ":" separator. For example, a
                // 48-character name with Id 123 gives 48 + 3 + 5 = 56, which is over the 50 limit,
                // so 6 characters must go.
                int lengthLimit = dane.Nazwa.Length + dane.Id.ToString().Length + 5;
                if (lengthLimit > maxCharacterLength)
                {
                    int charactersToRemove = lengthLimit - maxCharacterLength;
                    // The first charactersToRemove characters are taken as text, and Replace then
                    // deletes every occurrence of that text in the name, not only the leading one.
                    string longString = dane.Nazwa.Substring(0, charactersToRemove);
                    cechaNazwa = string.Format("kat:{0}:{1}", dane.Id, dane.Nazwa.Replace(longString, string.Empty));
                }
                else
                {
                    cechaNazwa = string.Format("kat:{0}:{1}", dane.Id, dane.Nazwa);
                }
            }

            cecha = null;
            try
            {
                // Conn must hold a Uchwyt. If the cast fails, the catch below turns the failure
                // into -1 with the exception message.
                cechyAsortymentu = ((Uchwyt)Conn).PodajObiektTypu<ICechyAsortymentu>();

                //  Znajdz cechy
                cecha = cechyAsortymentu.Znajdz(cechaNazwa);
                // A feature that already has this exact name is reused as is, and its id is
                // returned without saving anything.
                if (cecha == null)
                {
                    //  Dodaj cechy
                    cecha = cechyAsortymentu.Utworz();
                    cecha.Dane.Nazwa = cechaNazwa;

                    // When the save fails, the key of every member error is gathered into ErrMsg,
                    // one per line, and -1 is returned.
                    if (!cecha.Zapisz())
                    {
                        string tmpErrMsg = string.Empty;
                        foreach (ITypedDataErrorInfo item in cecha.Bledy)
                            foreach (IGrouping<IDataError, string> error in item.MemberErrors)
                                tmpErrMsg += error.Key?.ToString() + Environment.NewLine;

                        ReturnId = -1;
                        ErrMsg = tmpErrMsg;
                    }
                    else
                        ReturnId = cecha.Dane.Id;
                }
                else
                    ReturnId = cecha.Dane.Id; 
            }
            catch(Exception ex)
            {
                ReturnId = -1;
                ErrMsg = ex.Message;
            }
            finally
            {
                cecha = null;
                cechyAsortymentu = null;
            }

            return ReturnId;
        }
        public bool UsunMasowo()
        {
            ErrMsg = string.Empty;
            bool ret = true;

            ICechyAsortymentu CA;
            IAsortymenty asort;
            ICechaAsortymentu tmpCecha;
            try
            {
                CA = ((Uchwyt)Conn).PodajObiektTypu<ICechyAsortymentu>();
                asort = ((Uchwyt)Conn).PodajObiektTypu<IAsortymenty>();

                //pobieranie wszystkich cech która w nazwie zaiwera kat:
                foreach (var cecha in CA.Dane.Wszystkie().Where(a => a.Nazwa.Contains("kat:")))
                {
                    try
                    {
                        //szukanie cech
                        tmpCecha = CA.Znajdz(cecha);

                        //pobieranie wszystki kt zawierąją tą cechę
                        foreach (var art in asort.Dane.Wszystkie().Where(a => a.Cechy.Count > 0).ToList())
                        {
                            //jeżeli jest cecha w artykule to 
                            if (art.Cechy.Where(d => d.Id == cecha.Id).Count() > 0)
                            {
                                var asortyment = asort.Znajdz(art);
                                // The feature is removed from the loaded business object, which is
                                // then saved. A failed save adds its errors to ErrMsg but the loop
                                // carries on.
                                asortyment.Dane.Cechy.Remove(cecha);
                                if (!asortyment.Zapisz())
                                {
                                    foreach (ITypedDataErrorInfo item in asortyment.Bledy)
                                    {
                                        foreach (IGrouping<IDataError, string> error in item.MemberErrors)
                                            this.ErrMsg += error.Key?.ToString() + Environment.NewLine;

                                        ret = false;
                                    }
                                }

                                // The feature is also removed from the listed data entity,
                                // alongside the object that was saved.
                                art.Cechy.Remove(cecha);
                            }
                        }

                        //usuwanie cech
                        if (tmpCecha.MoznaUsunac && !tmpCecha.Usun())
                        {
                            foreach (ITypedDataErrorInfo item in tmpCecha.Bledy)
                            {
                                foreach (IGrouping<IDataError, string> error in item.MemberErrors)
                                    this.ErrMsg += error.Key?.ToString() + Environment.NewLine;

                                ret = false;
                            }
                        }
                    }
                    catch (Exception Ex)
                    {
                        // An exception for one feature is appended to ErrMsg, and the remaining
                        // features are still processed.
                        ErrMsg += Ex.Message + Environment.NewLine;
                        ret = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                // An exception outside the per-feature loop replaces whatever ErrMsg had collected
                // so far.
                ErrMsg = Ex.Message;
                ret = false;
            }
            finally
            {
                CA = null;
                asort = null;
                tmpCecha = null;
            }

            return ret;
        }
        public bool PrzypiszKategorieProdukt(Dane dane)
        {
            bool ret = false;

            // Przypisanie cechy do produktu
            IAsortymenty asort;
            IAsortyment asortyment;
            Asortyment daneAsortymentu = null;
            try
            {
                asort = ((Uchwyt)Conn).PodajObiektTypu<IAsortymenty>();
                // The item is chosen by dane.Towar, and the feature below by dane.Id.
                daneAsortymentu = asort.Dane.Wszystkie().Where(a => a.Id == dane.Towar).FirstOrDefault();
                asortyment = asort.Znajdz(daneAsortymentu);
                
                ICechyAsortymentu cecha = ((Uchwyt)Conn).PodajObiektTypu<ICechyAsortymentu>();
                CechaAsortymentu cechy = null;
                // If no feature has this id, ret stays false and ErrMsg is not set.
                if (cecha.Dane.Wszystkie().Where(a => a.Id == dane.Id).Count() > 0)
                    cechy = cecha.Dane.Wszystkie().Where(a => a.Id == dane.Id).First();

                if (cechy != null)
                {
                    // A feature already on the item returns false, so assigning the same feature
                    // twice reports failure.
                    if (asortyment.Dane.Cechy.Where(b => b.Id == cechy.Id).Count() == 0)
                    {
                        asortyment.Dane.Cechy.Add(cechy);

                        // A failed save returns false without copying the save errors into ErrMsg.
                        if (asortyment.Zapisz())
                            ret = true;
                        else
                            ret = false;
                    }
                    else
                        ret = false;
                }
            }
            catch (Exception Ex)
            {
                ErrMsg = Ex.Message;
                ret = false;
            }
            finally
            {
                asortyment = null;
            }
            return ret;
        }
        public bool UsunKategorieProdukt(Dane dane)
        {
            bool ret = false;

            // Usunięcie cechy z produktu
            IAsortymenty asort;
            IAsortyment asortyment;
            Asortyment daneAsortymentu = null;
            try
            {
                asort = ((Uchwyt)Conn).PodajObiektTypu<IAsortymenty>();
                daneAsortymentu = asort.Dane.Wszystkie().Where(a => a.Id == dane.Towar).FirstOrDefault();
                asortyment = asort.Znajdz(daneAsortymentu);

                ICechyAsortymentu cecha = ((Uchwyt)Conn).PodajObiektTypu<ICechyAsortymentu>();
                CechaAsortymentu cechy = null;
                if (cecha.Dane.Wszystkie().Where(a => a.Id == dane.Id).Count() > 0)
                    cechy = cecha.Dane.Wszystkie().Where(a => a.Id == dane.Id).First();

                if (cechy != null)
                {
                    // A feature that is not on the item returns false without any change or
                    // message.
                    if (asortyment.Dane.Cechy.Where(b => b.Id == cechy.Id).Count() > 0)
                    {
                        asortyment.Dane.Cechy.Remove(cechy);

                        // As in the assign path, save errors are not copied into ErrMsg.
                        if (asortyment.Zapisz())
                            ret = true;
                        else
                            ret = false;
                    }
                    else
                        ret = false;
                }
            }
            catch (Exception Ex)
            {
                ErrMsg = Ex.Message;
                ret = false;
            }
            finally
            {
                asortyment = null;
            }
            return ret;
        }

        public int Check(Dane dane)
        {
            int ret = 0;

            if (dane.NowyAlgorytm)
            {
                // The new algorithm opens its own SqlConnection from dane.ConnString rather than
                // using the Uchwyt in Conn.
                using (SqlConnection SC = new SqlConnection(dane.ConnString))
                {
                    SC.Open();

                    if (SC.State == ConnectionState.Open)
                    {                        
                        // The "szukajCechy" setting is a format string, filled with the shop
                        // category as {0} and the settings id as {1}.
                        using (SqlCommand cmd = new SqlCommand(string.Format(ConfigurationManager.GetWartosc(dane.IdProgramu, "szukajCechy"), dane.KategoriaSklepowa, dane.IdUstawienia), SC))
                        {
                            int iRet = 0;
                            object Scalar = cmd.ExecuteScalar();
                            if(Scalar != null)
                                int.TryParse(Scalar.ToString(), out iRet);

                            // A null result, a non-numeric result or a value of 0 or less all give
                            // -1.
                            if (iRet > 0)
                                ret = iRet;
                            else
                                ret = -1;
                        }

                        SC.Close();
                    }
                    else
                        ErrMsg = "Brak połączenia z bazą ralrotro.";
                }
            }
            else
            {
                // For category 12 the pattern is "kat:12:", which does not match "kat:112:"
                // because the colon after "kat" has to be followed directly by 12. Names in the
                // "kat::" form are not matched here.
                string kategoriaString = string.Format("kat:{0}:", dane.KategoriaSklepowa);
                ICechyAsortymentu dictCechy = ((Uchwyt)Conn).PodajObiektTypu<ICechyAsortymentu>();

                // When several names contain the pattern, the id of the first match is returned.
                if (dictCechy.Dane.Wszystkie().Where(a => a.Nazwa.Contains(kategoriaString)).Count() > 0)
                    ret = dictCechy.Dane.Wszystkie().Where(a => a.Nazwa.Contains(kategoriaString)).First().Id;
                else
                    ret = -1;

                dictCechy = null;
            }

            return ret;
        }

        public bool UsunCecha(int Cecha)
        {
            bool ret = false;

            try
            {
                //Usunięcie cechy z każdego produktu gdzie cecha jest zawarta.
                ICechyAsortymentu itemsCA = ((Uchwyt)Conn).PodajObiektTypu<ICechyAsortymentu>();
                CechaAsortymentu cecha = null;
                // The feature is looked up by id. If it is missing, nothing is done and false is
                // returned without a message.
                if(itemsCA.Dane.Wszystkie().Where(a=>a.Id == Cecha).Count() > 0)
                    cecha = itemsCA.Dane.Wszystkie().Where(a => a.Id == Cecha).First();

                if(cecha != null)
                {
                    IAsortymenty asort = ((Uchwyt)Conn).PodajObiektTypu<IAsortymenty>();
                    // Only items already linked to the feature are visited. The feature itself is
                    // left in place.
                    foreach (Asortyment itemAsort in cecha.Asortymenty)
                    {
                        IAsortyment asortyment = asort.Znajdz(itemAsort);
                        asortyment.Dane.Cechy.Remove(cecha);
                        if (asortyment.Zapisz())
                        {
                            // True is returned only if at least one item was saved, so a feature
                            // linked to no items gives false.
                            ret = true;
                        }
                        else
                        {
                            // The first failed save returns false at once, and removals already
                            // saved on earlier items stay in effect.
                            return false;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                ErrMsg = Ex.Message;
                ret = false;
            }
            finally
            {
            }
            return ret;
        }
    }
}
