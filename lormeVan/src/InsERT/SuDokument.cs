/*
 * Declares the COM interface through which the program drives one document of the ERP library.
 * Header fields, dates, ids and payment amounts are read and set on the live object, and lines go
 * through Pozycje. The methods then save, recalculate, close, delete or print the document. No
 * InterfaceType is given, so the interface is dual and its calls use slots in the declared order;
 * moving or inserting a member would send every later call to the wrong method.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
namespace InsERT
{
    /// <summary>Trade or warehouse document; nothing is stored until Zapisz.</summary>
    [ComImport()]
    [Guid("5B74190A-AB45-419C-98C7-D105CA6209B3")]
    [TypeIdentifier]
    public interface SuDokument : _Obiekt
    {
        /// <summary>
        /// Pozycje has only a getter; lines are added by calling Dodaj with a product id on the
        /// returned collection.
        /// </summary>
        [DispId(101)]
        SuPozycje Pozycje { get; }
        [DispId(102)]
        SubiektDokumentStatusEnum StatusDokumentu { get; set; }
        [DispId(103)]
        string Uwagi { get; set; }
        [DispId(104)]
        string WalutaSymbol { get; set; }
        [DispId(105)]
        decimal WalutaKurs { get; set; }
        [DispId(106)]
        DateTime DataWystawienia { get; set; }
        [DispId(107)]
        DateTime DataOtrzymania { get; set; }
        [DispId(108)]
        DateTime DataMagazynowa { get; set; }
        [DispId(109)]
        DateTime TerminRealizacji { get; set; }
        [DispId(110)]
        string NumerPelny { get; }
        [DispId(111)]
        string NumerOryginalny { get; set; }
        [DispId(112)]
        bool LiczonyOdCenNetto { get; set; }
        [DispId(113)]
        bool LiczonyOdCenBrutto { get; set; }
        [DispId(114)]
        string Tytul { get; set; }
        [DispId(115)]
        string Podtytul { get; set; }
        [DispId(116)]
        object PoziomCenyId { get; set; }
        /// <summary>
        /// Ids are typed object and marshal as a VARIANT, so this declaration does not fix whether
        /// a number or a string is passed.
        /// </summary>
        [DispId(117)]
        object KontrahentId { get; set; }
        [DispId(118)]
        object OdbiorcaId { get; set; }
        [DispId(119)]
        KontrolaRezerwacjiTowaruEnum KontrolaRezerwacjiTowaru { get; set; }
        [DispId(120)]
        object KategoriaId { get; set; }
        [DispId(121)]
        object MagazynNadawczyId { get; set; }
        [DispId(122)]
        object MagazynOdbiorczyId { get; set; }
        [DispId(123)]
        string MiejsceWystawienia { get; set; }
        [DispId(124)]
        string Wystawil { get; set; }
        [DispId(125)]
        string Odebral { get; set; }
        [DispId(126)]
        decimal PlatnoscGotowkaKwota { get; set; }
        [DispId(127)]
        decimal PlatnoscPrzelewKwota { get; set; }
        [DispId(128)]
        object PlatnoscKartaId { get; set; }
        [DispId(129)]
        decimal PlatnoscKartaKwota { get; set; }
        [DispId(130)]
        object PlatnoscKredytId { get; set; }
        [DispId(131)]
        decimal PlatnoscKredytKwota { get; set; }
        [DispId(132)]
        object PlatnoscRatyId { get; set; }
        [DispId(133)]
        decimal PlatnoscRatyKwota { get; set; }
        [DispId(61438)]
        void Zapisz();
        [DispId(140)]
        void Zamknij();
        [DispId(141)]
        void Przelicz();
        [DispId(142)]
        void PobierzKursWalutyWgParametrow();
        [DispId(143)]
        void Usun([In] bool PotwierdzUsuniecie);
        /// <summary>
        /// NazwaPliku is sent as a BSTR, and bool parameters such as the one of Usun cross as COM
        /// booleans by default.
        /// </summary>
        [DispId(144)]
        void DrukujDoPliku([In][MarshalAs(UnmanagedType.BStr)] string NazwaPliku, [In] TypPlikuEnum TypPliku);
    }
}
