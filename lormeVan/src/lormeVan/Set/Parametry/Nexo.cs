/*
 * Attaches a parameter value to a product in InsERT Nexo, storing it as a product feature. Dodaj
 * builds the feature name, finds or creates that feature, then hands its Id to
 * PrzypiszCecheProdukt, which loads the product and the feature and saves the link. Conn must hold
 * a Uchwyt before either method is called. ErrMsg is shared between the two methods, and neither
 * method reads UrlAPI or Trans.
 */
using System;
using System.Linq;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.ModelDanych;
using lormeVan.Set.Parametry;
using InsERT.Mox.ObiektyBiznesowe;
using InsERT.Moria.Sfera;
using InsERT.Moria.Klienci;
using System.Data;
using bralaVik.web;
using bralaVik.model;
using bralaVik;
using System.Net.Http;
using Newtonsoft.Json;
using System.Data.Entity;
using System.Transactions;
using erp_api;

namespace lormeVan.Set.Parametry
{
    class Nexo : iParametry
    {
        public object UrlAPI
        {
            get;
            set;
        }

        public string ErrMsg
        {
            get;
            set;
        }
        /// <summary>
        /// Both methods cast this to Uchwyt; any other value throws inside their try blocks and
        /// they return false with the exception message.
        /// </summary>
        public object Conn
        {
            get;
            set;
        }
        public object Trans
        {
            get;
            set;
        }
        /// <summary>
        /// Returns true only when the feature exists or was saved and is attached to the product.
        /// Symbol is used only in error messages.
        /// </summary>
        public bool Dodaj(int Towar, string Symbol, string Parametr, string Wartosc)
        {
            ErrMsg = string.Empty;
            bool res = false;
            string nazwaCechy = string.Empty;

            // The feature name encodes both parameter and value, for example
            // "ppwe:Kolor:Czerwony". Each value therefore becomes a separate feature, found or
            // created by exact name.
            nazwaCechy = string.Format("ppwe:{0}:{1}", Parametr, Wartosc);

            ICechaAsortymentu cecha = null;
            ICechyAsortymentu cechaA = null;
            // Any exception here, including a failed cast of Conn, ends as false with ErrMsg set
            // to the exception message.
            try
            {
                
                cechaA =((Uchwyt)Conn).PodajObiektTypu<ICechyAsortymentu>();
                cecha = cechaA.Znajdz(nazwaCechy);
                // A missing feature is created and saved before it is assigned, because assignment
                // looks it up by its new Id.
                if (cecha == null)
                {
                    cecha = cechaA.Utworz();
                    cecha.Dane.Nazwa = nazwaCechy;
                    if (!cecha.Zapisz())
                    {
                        string b = string.Empty;
                        // Only the member names of the validation errors are collected, not their
                        // messages.
                        foreach (var er in cecha.Bledy)
                        {
                            foreach (var c in er.MemberErrors)
                            {
                                b = b + c.Key?.ToString() + Environment.NewLine;
                            }
                        }
                        res = false;
                        ErrMsg = b;
                    }
                    else
                    {
                        // ErrMsg is empty at this point unless PrzypiszCecheProdukt hit an
                        // exception, because Dodaj cleared it and a plain false result sets no
                        // message.
                        if (!PrzypiszCecheProdukt(cecha.Dane.Id, Towar))
                        {
                            res = false;
                            // The inner ErrMsg from PrzypiszCecheProdukt is embedded before being
                            // overwritten.
                            ErrMsg = string.Format("Dodanie parametry {1} o symbolu *{0}* w bazie Subiekt NexoPro. Opis: {2} ", Symbol, Parametr, ErrMsg);
                        }
                        else
                        {
                            res = true;
                        }
                    }
                }
                else if (cecha.Dane.Id > 0)
                {
                    if (!PrzypiszCecheProdukt(cecha.Dane.Id, Towar))
                    {
                        res = false;
                        ErrMsg = string.Format("Dodanie parametry {1} o symbolu *{0}* w bazie Subiekt NexoPro. Opis: {2} ", Symbol, Parametr, ErrMsg);
                    }
                    else
                    {
                        res = true;
                    }
                }
            }
            catch (Exception e)
            {
                res = false;
                ErrMsg = e.Message;
            }
            finally
            {
                cecha = null;
                cechaA = null;
            }
            return res;
        }

        /// <summary>
        /// ErrMsg is not cleared on entry, so a failure without an exception leaves whatever
        /// message was already there.
        /// </summary>
        public bool PrzypiszCecheProdukt(int idCechy, int idTowaru)
        {
            bool res = false;
            IAsortymenty s = null;
            Asortyment asortyment = null;
            IAsortyment ia = null;
            try
            {
                s = ((Uchwyt)Conn).PodajObiektTypu<IAsortymenty>();
                // An unknown product id leaves asortyment null. Znajdz or ia.Dane then throws, and
                // the catch returns false.
                asortyment = s.Dane.Wszystkie().Where(a => a.Id == (int)idTowaru).FirstOrDefault();
                ia = s.Znajdz(asortyment);

                var cecha_a = ((Uchwyt)Conn).PodajObiektTypu<ICechyAsortymentu>();
                CechaAsortymentu cecha = null;
                // The feature is looked up by Id rather than by name. If no feature has idCechy,
                // cecha stays null and the method returns false without touching the product.
                if (cecha_a.Dane.Wszystkie().Where(a => a.Id == idCechy).Count() > 0)
                    cecha = cecha_a.Dane.Wszystkie().Where(a => a.Id == idCechy).First();

                if (cecha != null)
                {
                    // A feature already attached returns true. Repeating Dodaj for the
                    // same parameter value is therefore reported as a success.
                    if (ia.Dane.Cechy.Where(b => b.Id == cecha.Id).Count() == 0)
                    {
                        ia.Dane.Cechy.Add(cecha);
                        // When saving fails, res stays false but the product's validation errors
                        // are not copied into ErrMsg.
                        if (ia.Zapisz())
                        {
                            res = true;
                        }
                    }
                    else
                    {
                        res = true;
                    }
                }
            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
                res = false;
            }
            finally
            {
                ia = null;
            }
            return res;
        }
    }
}
