/*
 * Plain data types for a customer fetched from the shop. The customer record holds identity, tax
 * and contact fields, a contact person and a list of addresses, and each address is tagged with
 * its kind. Every string starts empty and the nested person and address list start non-null, so a
 * freshly created customer can be read without null checks unless a caller assigns null.
 */
using System.Collections.Generic;

namespace emoToolKit.Eksport.Interface.Klient
{
    /// <summary>
    /// Values start at 1, so default(TypAdresu), which is 0, matches neither member; Adres avoids
    /// that by initialising Typ to General.
    /// </summary>
    public enum TypAdresu
    {
        General = 1,
        Delivery = 2
    }

    /// <summary>Klient pobrany ze sklepu.</summary>
    public class Klient
    {
        public int Id { get; set; }
        public string Symbol { get; set; } = string.Empty;
        public bool CzyFirma { get; set; }
        public string Firma { get; set; } = string.Empty;
        public string Imie { get; set; } = string.Empty;
        public string Nazwisko { get; set; } = string.Empty;
        public string NIP { get; set; } = string.Empty;
        public string PESEL { get; set; } = string.Empty;
        public string REGON { get; set; } = string.Empty;
        public string Mail { get; set; } = string.Empty;
        public string Telefon { get; set; } = string.Empty;
        public bool CzyAdresDostawy { get; set; }
        public Pracownik Pracownik { get; set; } = new Pracownik();
        /// <summary>
        /// Starts empty; addresses of both kinds share this one list and are told apart only by
        /// Adres.Typ.
        /// </summary>
        public List<Adres> Adresy { get; set; } = new List<Adres>();
        /// <summary>Zaznaczony do przeniesienia do ERP.</summary>
        public bool Eksport { get; set; }
    }

    /// <summary>Osoba kontaktowa klienta.</summary>
    public class Pracownik
    {
        public string Imie { get; set; } = string.Empty;
        public string Nazwisko { get; set; } = string.Empty;
        public string Mail { get; set; } = string.Empty;
        public string Telefon { get; set; } = string.Empty;
    }

    public class Adres
    {
        public TypAdresu Typ { get; set; } = TypAdresu.General;
        public string Nazwa { get; set; } = string.Empty;
        public string Ulica { get; set; } = string.Empty;
        public string NrDomu { get; set; } = string.Empty;
        public string NrLokalu { get; set; } = string.Empty;
        public string KodPocztowy { get; set; } = string.Empty;
        public string Miasto { get; set; } = string.Empty;
        public string Kraj { get; set; } = string.Empty;
        public string NIP { get; set; } = string.Empty;
        public string Telefon { get; set; } = string.Empty;
    }
}
