/*
 * Carries one product row as flat properties, and DaneAllegro keeps a list of these objects in its
 * Auctions member. Every member is an auto-property except TomiLokalizacja, which has no storage
 * of its own and reads and writes CalvatoLokalizacja. Most numbers, dates and flags are Nullable,
 * so an absent value stays null instead of turning into 0 or false.
 */
using System;

namespace lormeVan.Get.Produkty
{
    public class AllegroViewModel
    {
		/// <summary>
		/// ap_Id, ap_Subiekt and ap_Wirtualny are plain ints, so an object built without them
		/// reports 0, and that cannot be told apart from a real 0.
		/// </summary>
		public int ap_Id { get; set; }
		public int ap_Subiekt { get; set; }
		public int ap_Wirtualny { get; set; }
		public string Symbol { get; set; }
		public string KodDostawcyOrig { get; set; }
		public string EAN { get; set; }
		public string Nazwa { get; set; }
		/// <summary>
		/// au_Aukcja, ap_Szablon, ap_Cennik, ap_BestOfferID and KategoriaSklepuAllegro are long
		/// rather than int, so identifiers above Int32.MaxValue (2,147,483,647) still fit.
		/// </summary>
		public Nullable<long> au_Aukcja { get; set; }
		public Nullable<decimal> ap_CenaBrutto { get; set; }
		public Nullable<int> Zaokraglenie { get; set; }
		public Nullable<decimal> ap_KupTeraz { get; set; }
		public string Krotkiopis { get; set; }
		public string Opis { get; set; }
		public Nullable<decimal> Waga { get; set; }
		public Nullable<decimal> VAT { get; set; }
		public Nullable<int> Grupa { get; set; }
		public string NazwaGrupy { get; set; }
		public string PKWIU { get; set; }
		public string Producent { get; set; }
		public Nullable<long> ap_Szablon { get; set; }
		public Nullable<long> ap_Cennik { get; set; }
		public string Kategoria { get; set; }
		public string KategoriaAllegroSciezka { get; set; }
		public string KategoriaA2CSciezka { get; set; }
		public string ap_CzasTrwania { get; set; }
		public Nullable<bool> ap_Wystaw { get; set; }
		public Nullable<bool> ap_SklepAllegro { get; set; }
		public Nullable<bool> ap_WystawKupTeraz { get; set; }
		public Nullable<int> ap_Ilosc { get; set; }
		public Nullable<int> ap_IloscProcent { get; set; }
		public Nullable<decimal> StanProgram { get; set; }
		public Nullable<decimal> Sprzedano { get; set; }
		public string JM { get; set; }
		public Nullable<System.DateTime> DataWystawienia { get; set; }
		public string PartNo { get; set; }
		public Nullable<int> DystrybutorId { get; set; }
		public Nullable<long> KategoriaSklepuAllegro { get; set; }
		public Nullable<System.DateTime> au_AktData { get; set; }
		public Nullable<int> au_AktIlosc { get; set; }
		public Nullable<bool> au_Szkic { get; set; }
		public Nullable<System.DateTime> au_CheckDate { get; set; }
		public string au_State { get; set; }
		public Nullable<decimal> au_AktCena { get; set; }
		public string OpisAllegro { get; set; }
		public string Skrocony { get; set; }
		public string Uwagi { get; set; }
		public string ap_WarunkiReklamacji { get; set; }
		public string ap_WarunkiZwrotow { get; set; }
		public string ap_Gwarancja { get; set; }
		public Nullable<int> ap_WysylkaWCiagu { get; set; }
		/// <summary>
		/// ap_WysylkaWCiagu2 is a separate non-nullable int, so setting ap_WysylkaWCiagu above
		/// leaves it at its own value, which is 0 if it was never set.
		/// </summary>
		public int ap_WysylkaWCiagu2 { get; set; }
		public Nullable<bool> ap_OnlyVirtualStock { get; set; }
		public int ap_Time { get; set; }
		public string Wyroznik { get; set; }
		/// <summary>
		/// CalvatoLokalizacja is the single backing value for both location names, so assigning
		/// TomiLokalizacja = "A1" makes CalvatoLokalizacja read "A1" as well.
		/// </summary>
		public string CalvatoLokalizacja { get; set; }
		/// <summary>The readers' SQL names the column TomiLokalizacja; it fills CalvatoLokalizacja.</summary>
		public string TomiLokalizacja { get { return CalvatoLokalizacja; } set { CalvatoLokalizacja = value; } }
		public string AdditionalField { get; set; }
		public string CalculatePrice { get; set; }
		public Nullable<bool> ap_Resume { get; set; }
		public Nullable<bool> ap_VirtualStock { get; set; }
		public string ap_LvlKupTeraz { get; set; }
		public string ap_LvlPoziomCenowy { get; set; }
		public Nullable<decimal> ap_CenaMin { get; set; }
		public Nullable<decimal> ap_CenaMax { get; set; }
		public Nullable<bool> ap_MyPriceisBest { get; set; }
		public Nullable<bool> ap_Compare { get; set; }
		public Nullable<decimal> ap_BestOffer { get; set; }
		public Nullable<decimal> ap_MaxOffer { get; set; }
		public Nullable<bool> ap_IsAllegroPrices { get; set; }
		public Nullable<decimal> ap_BestOfferDelivery { get; set; }
		public Nullable<decimal> ap_CommissionFee { get; set; }
		/// <summary>
		/// CommissionPercent and PurchasePrice are plain decimals, unlike the nullable
		/// ap_CommissionFee and ap_MinMargin around them, so an unset purchase price reads as 0m.
		/// </summary>
		public decimal CommissionPercent { get; set; }
		public decimal PurchasePrice { get; set; }
		public Nullable<decimal> ap_MinMargin { get; set; }
		public Nullable<long> ap_BestOfferID { get; set; }
		/// <summary>
		/// au_WysylkaWCiagu is independent of ap_WysylkaWCiagu and ap_WysylkaWCiagu2, and no member
		/// here copies one into another.
		/// </summary>
		public Nullable<int> au_WysylkaWCiagu { get; set; }
		public Nullable<bool> IsResume { get; set; }
		public Nullable<decimal> StanWirtualny { get; set; }
		public string Supplier { get; set; }
		public string OpisDostepnosciDystrybutor { get; set; }
		public Nullable<decimal> ap_CompareDelivery { get; set; }
		public Nullable<bool> ap_ComparedPromotedItems { get; set; }
	}
}
