/*
 * Adds and removes feature links on Subiekt GT products, and finds or creates features by name,
 * through subiekt_api objects. Conn and Trans must hold a SqlConnection and a SqlTransaction
 * before any call, because every method casts them and hands them to those objects. ErrMsg is
 * cleared at each call and carries the failure text when a method returns false.
 */
using System.Data.SqlClient;
using System.Windows.Forms;

namespace lormeVan.Set.Atrybut
{
    public class SubiektGT : iAtrybut
    {
        public object UrlAPI { get; set; }
        public string ErrMsg { get; set; }
        public object Conn { get; set; }
        public object Trans { get; set; }

        public bool DodajAtrybut(object Towar, int IdCechy)
        {
            ErrMsg = string.Empty;
            bool Wynik = true;
            subiekt_api.pro.Cecha sCecha = new subiekt_api.pro.Cecha();
            sCecha.Transaction = (SqlTransaction)Trans;
            sCecha.Conn = (SqlConnection)Conn;
            sCecha.IdCecha = IdCechy;
            // Towar must be a boxed int; any other type throws on this cast.
            sCecha.IdTowar = (int)Towar;
            // A link that already exists is left as it is and the call still returns true. Only a
            // missing link gets a new Id and is inserted.
            if (!sCecha.Sprawdz())
            {
                sCecha.Id = subiekt_api.sys.Identity("tw_CechaTw", (SqlConnection)Conn, (SqlTransaction)Trans);
                if (!sCecha.Dodaj())
                {
                    ErrMsg = sCecha.ErrMsg;
                    Wynik = false;
                }
            }
            sCecha = null;
            return Wynik;
        }
        public bool UsunAtrybut(object Towar, int IdCechy)
        {
            ErrMsg = string.Empty;
            bool Wynik = true;
            subiekt_api.pro.Cecha sCecha = new subiekt_api.pro.Cecha();
            sCecha.Transaction = (SqlTransaction)Trans;
            sCecha.Conn = (SqlConnection)Conn;
            sCecha.IdCecha = IdCechy;
            sCecha.IdTowar = (int)Towar;
            if (!sCecha.Usun())
            {
                ErrMsg = sCecha.ErrMsg;
                Wynik = false;
            }
            sCecha = null;
            return Wynik;
        }
        public bool Dodaj(string Nazwa, out int IdCecha)
        {
            ErrMsg = string.Empty;
            bool Wynik = true;
            subiekt_api.kat.Kategoria sKategoria = new subiekt_api.kat.Kategoria();
            sKategoria.Conn = (SqlConnection)Conn;
            sKategoria.Trans = (SqlTransaction)Trans;
            sKategoria.Nazwa = Nazwa;
            IdCecha = sKategoria.SprawdzNazwa(sKategoria.Nazwa);
            if (IdCecha < 1)
            {
                if (!sKategoria.DodajNazwa())
                {
                    Wynik = false;
                    ErrMsg = string.Format("Błąd przy dodawaniu atrybutów do Subiekt GT. Opis: {0}", sKategoria.ErrMsg);
                }
                // Looking the name up again fills IdCecha with the newly created id. This runs
                // even when adding failed, so callers should check the return value before
                // trusting IdCecha.
                IdCecha = sKategoria.SprawdzNazwa(sKategoria.Nazwa);
            }
            sKategoria = null;
            return Wynik;
        }
    }
}
