using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace InsERT
{

	/// <summary>Identyfikator rodzaju produktu Sfera GT</summary>
	[TypeIdentifier("F1E91071-83CC-4766-90BA-E038B005ACE5", "InsERT.ProduktEnum")]
	public enum ProduktEnum
	{
		/// <summary>- Subiekt GT</summary>
		gtaProduktSubiekt = 1,
		/// <summary>- Rachmistrz GT</summary>
		gtaProduktRachmistrz = 2,
		/// <summary>- Rewizor GT</summary>
		gtaProduktRewizor = 3,
		/// <summary>- Gratyfikant GT</summary>
		gtaProduktGratyfikant = 4,
		/// <summary>- Mikro Gratyfikant</summary>
		gtaProduktMikroGratyfikant = 5,
		/// <summary>- Gestor GT</summary>
		gtaProduktGestor = 6
	}

	/// <summary>Procedury marży dla kontrahentów</summary>
	[TypeIdentifier("F1E91071-83CC-4766-90BA-E038B005ACE5", "InsERT.RodzajProceduryMarzyEnum")]
	public enum RodzajProceduryMarzyEnum
	{
		/// <summary>- Procedura marży nieokreślona</summary>
		gtaProceduraNieokreslona = 0,
		/// <summary>- Procedura marży dla biur podróży</summary>
		gtaProceduraDlaBiurPodrozy = 1,
		/// <summary>- Procedura marży towarów używanych</summary>
		gtaProceduraTowaryUzywane = 2,
		/// <summary>- Procedura marży dzieł sztuki</summary>
		gtaProceduraDzielaSztuki = 3,
		/// <summary>- Procedura marży przedmiotów kolekcjonerskich i antyków</summary>
		gtaProceduraPrzedmiotyKolekcjonerskieIAntyki = 4
	}

	/// <summary>Identyfikator słownika</summary>
	[TypeIdentifier("F1E91071-83CC-4766-90BA-E038B005ACE5", "InsERT.SlownikEnum")]
	public enum SlownikEnum
	{
		/// <summary>- brak słownika</summary>
		gtaBrak = int.MinValue
	}

	/// <summary>Rodzaje statusu wysyłki dokumentu do KSeF w Subiekt GT</summary>
	[TypeIdentifier("F1E91071-83CC-4766-90BA-E038B005ACE5", "InsERT.StatusKSeFEnum")]
	public enum StatusKSeFEnum
	{
		/// <summary>- status nieustawiony. Domyślny.</summary>
		gtaStatusKSeFBrak = 0,
		/// <summary>- status "Wyślij do KSeF". </summary>
		gtaStatusKSeFDoWyslania = 1,
		/// <summary>- status "Do wysłania, wygenerowana eFaktura"</summary>
		gtaStatusKSeFDoWyslaniaWygenerowanaEFaktura = 2,
		/// <summary>- status "W trakcie wysyłania"</summary>
		gtaStatusKSeFWTrakcieWysylania = 3,
		/// <summary>- status "Dokument przetwarzany w KSeF"</summary>
		gtaStatusKSeFPrzetwarzanaWKSeF = 4,
		/// <summary>- status "Dokument zarejestrowany w KSeF"</summary>
		gtaStatusKSeFZarejestrowanoWKSeF = 5,
		/// <summary>- status "Dokument odrzucony przez KSeF"</summary>
		gtaStatusKSeFOdrzuconoWKSeF = 6,
		/// <summary>- status "Dokument nie spełnia wymagań KSeF"</summary>
		gtaStatusKSeFNieSpelniaWymaganKSeF = 7,
		/// <summary>- status "Błąd komunikacji z KSeF"</summary>
		gtaStatusKSeFBladKomunikacjiZKSeF = 8
	}

	/// <summary>Parametr wyszukiwania kontrahenta</summary>
	[TypeIdentifier("F1E91071-83CC-4766-90BA-E038B005ACE5", "InsERT.KontrahentParamWyszukEnum")]
	public enum KontrahentParamWyszukEnum
	{
		/// <summary>
		/// Values start at 1, so a default-initialized field of this type (0) matches no named
		/// search option.
		/// </summary>
		gtaKontrahentWszystko = 1,
		/// <summary>
		/// The member names give no format for the search value; it is passed to the suite as is.
		/// </summary>
		gtaKontrahentWgNip = 2,
		gtaKontrahentWgSymbolu = 3,
		gtaKontrahentWgIdentyfikatora = 4
	}

	/// <summary>Kontrola rezerwacji towaru w Subiekt GT</summary>
	[TypeIdentifier("F1E91071-83CC-4766-90BA-E038B005ACE5", "InsERT.KontrolaRezerwacjiTowaruEnum")]
	public enum KontrolaRezerwacjiTowaruEnum
	{
		/// <summary>- informacja o przekroczeniu dostępnego stanu, rezerwacja z ostrzeżeniem (domyślna)</summary>
		gtaKontrolaRezerwacjiPomin = 0,
		/// <summary>- rezerwacja towaru z ostrzeżeniem, gdy ilość przekroczy stan magazynowy</summary>
		gtaKontrolaRezerwacjiOstrzegaj = 1,
		/// <summary>- blokada rezerwacji towaru, gdy ilość przekroczy stan magazynowy</summary>
		gtaKontrolaRezerwacjiBlokuj = 2,
		/// <summary>- działanie w zależności od ustawień parametrów magazynowych Subiekta GT</summary>
		gtaKontrolaRezerwacjiWgUstawienParametrow = 3
	}

	/// <summary>Interfejs okna Subiekta GT</summary>
	[ComImport]
	[Guid("280260B3-08A8-4634-9729-0071888FABFD")]
	[TypeIdentifier]
	public interface Okno : _GTA
	{
		/// <summary>Określa czy okno jest widoczne - pokazane</summary>
		[DispId(2)]
		bool Widoczne {
			// InternalCall with DispId 2 means the getter has no managed body; each read crosses
			// into the suite's COM object through the dispatch slot shared with the setter.
			[MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get;
			// Setting true shows the suite window and false hides it; the value is only passed in,
			// so the COM side keeps no reference to caller memory.
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] set;
		}
	}
}
