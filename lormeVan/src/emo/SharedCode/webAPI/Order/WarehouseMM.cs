/*
 * Accumulates quantities per item symbol, warehouse name and order number, and net and gross sums
 * per warehouse id, merging repeated keys instead of adding duplicates. OneToOne decides whether
 * the document number is part of each key or every entry shares the number "0". It must be set
 * before the first Dodaj or DodajMagazyn call, because changing it later mixes both kinds of key.
 * Pobierz, PobierzMagazyny and PobierzMagazynyGlowne then read the results.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace emo.SharedCode.webAPI.Order
{
    public class WarehouseMM
    {
        private List<WarehousemmItem> przedmioty = new List<WarehousemmItem>();
        private List<WarehousemmMagazyn> magazyny = new List<WarehousemmMagazyn>();

        public bool OneToOne { get; set; }

        /// <summary>
        /// Keys on symbol, magazyn and number, compared as case-sensitive strings. For example,
        /// with OneToOne false, adding X at MAG with 2 and then 3 leaves one item with ilosc 5 and
        /// pozostalo 5; with OneToOne true and numbers D1 and D2, it leaves two items. On a merge,
        /// the orderID, Guid, alwaysMM and id of the later call are dropped.
        /// </summary>
        public void Dodaj(
            string orderID,
            string numerDok,
            string Guid,
            string symbol,
            decimal ilosc,
            string magazyn,
            bool alwaysMM,
            long? id = null)
        {
            String numer = "0";
            if (OneToOne)
            {
                numer = numerDok;
            }
            // A new item is appended only when no item has this key, so each key appears at most
            // once while the list changes only through Dodaj; Pobierz hands out this same list.
            if (przedmioty.Where((a) => a.symbol == symbol && a.Magazyn == magazyn && a.NumerZam == numer).Count() == 1)
            {
                foreach (var przedmiot in przedmioty.Where((a) => a.symbol == symbol && a.Magazyn == magazyn && a.NumerZam == numer))
                {
                    przedmiot.ilosc += ilosc;
                    przedmiot.pozostalo += ilosc;
                }
            }
            else
            {
                WarehousemmItem przedmiot = new WarehousemmItem();
                if (id.HasValue)
                {
                    przedmiot.Id = id.Value;
                }
                przedmiot.Magazyn = magazyn;
                przedmiot.AlwaysMM = alwaysMM;
                przedmiot.NumerZam = numer;
                przedmiot.OrderId = orderID;
                przedmiot.Guid = Guid;
                przedmiot.symbol = symbol;
                przedmiot.ilosc = ilosc;
                przedmiot.pozostalo = ilosc;
                przedmioty.Add(przedmiot);
            }
        }

        /// <summary>
        /// Applies the same merge rule keyed on mag_Id and number, summing netto and brutto. Values
        /// are copied, so later changes to mag do not reach the stored entry, and mag must not be
        /// null.
        /// </summary>
        public void DodajMagazyn(WarehousemmMagazyn mag, String numerDok, string orderId, string guid)
        {
            String numer = "0";
            if (OneToOne)
            {
                numer = numerDok;
            }
            if (magazyny.Where((a) => a.mag_Id == mag.mag_Id && a.NumerZam == numer).Count() == 1)
            {
                foreach (WarehousemmMagazyn magazyn in magazyny.Where((a) => a.mag_Id == mag.mag_Id && a.NumerZam == numer))
                {
                    magazyn.netto += mag.netto;
                    magazyn.brutto += mag.brutto;
                }
            }
            else
            {
                WarehousemmMagazyn magazyn = new WarehousemmMagazyn();
                magazyn.NumerZam = numer;
                magazyn.OrderId = orderId;
                magazyn.Guid = guid;
                magazyn.mag_Id = mag.mag_Id;
                magazyn.mag_Nazwa = mag.mag_Nazwa;
                magazyn.netto = mag.netto;
                magazyn.brutto = mag.brutto;
                magazyny.Add(magazyn);
            }
        }

        public List<WarehousemmItem> Pobierz()
        {
            return przedmioty;
        }

        /// <summary>
        /// Passing -1 returns the internal list itself; any other id returns a new list without
        /// that warehouse. For example, ids 1, 2 and 3 with 2 give 1 and 3.
        /// </summary>
        public List<WarehousemmMagazyn> PobierzMagazyny(int magazyn)
        {
            if (magazyn == -1)
            {
                return magazyny;
            }
            else
            {
                return magazyny.Where((a) => a.mag_Id != magazyn).ToList();
            }
        }

        /// <summary>
        /// Returns the distinct Magazyn values of the items, in order of first appearance.
        /// </summary>
        public List<string> PobierzMagazynyGlowne()
        {
            return przedmioty.GroupBy((a) => a.Magazyn).Select((a) => a.Key).ToList();
        }
    }

    public class WarehousemmItem
    {
        public bool AlwaysMM { get; set; }

        public long Id { get; set; }

        public string symbol { get; set; }

        public decimal ilosc { get; set; }

        public decimal pozostalo { get; set; }

        public string Magazyn { get; set; } = string.Empty;

        public string NumerZam { get; set; } = string.Empty;

        public string Guid { get; set; } = string.Empty;

        public string OrderId { get; set; } = string.Empty;

        public WarehousemmItem()
        {
            Id = 0;
            pozostalo = 0;
            ilosc = 0;
            symbol = string.Empty;
            NumerZam = string.Empty;
        }
    }

    public class WarehousemmMagazyn
    {
        public String NumerZam { get; set; } = "0";
        public int mag_Id { get; set; }
        public string mag_Nazwa { get; set; } = string.Empty;

        public decimal netto { get; set; }
        public decimal brutto { get; set; }
        /// <summary>
        /// Guid and OrderId are fields, not properties, so tools that bind only properties skip
        /// them.
        /// </summary>
        public String Guid = string.Empty;

        public String OrderId = string.Empty;
    }
}
