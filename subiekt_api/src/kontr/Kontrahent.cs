/*
 * Keeps one kh__Kontrahent row in private fields behind get/set properties and moves it to and
 * from SQL Server over the connection and transaction the caller sets through Conn and Trans.
 * Dodaj inserts the fields as a new row, and Zmien rewrites the row with the same kh_Id. Przypisz
 * fills an instance from a stored row by matching column names to property names through
 * reflection. Prepare builds three reusable lookups that znajdzKontrahenta, KodKontrahentaPrepare
 * and NazwaKontrahentaPrepare then run with new values. The static helpers take their connection
 * as arguments and mostly turn failures into fallback values such as -1, 0 or an empty string.
 */
using subiekt_api.dok;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace subiekt_api.kontr
{
    /// <summary>
    /// An instance is filled through its properties or by Przypisz, then written with Dodaj or
    /// Zmien. Each command it builds captures the connection and transaction held at that moment.
    /// Changing Conn or Trans later therefore reaches Dodaj, Zmien and GetFormaPlatnosci, but not
    /// the commands Prepare has already built.
    /// </summary>
    public class Kontrahent
    {
        /// <summary>
        /// Result type of GetTransaction: a country id and a company flag. They stay 0 and false
        /// when no address row qualifies or the query throws.
        /// </summary>
        public class DaneTransakcji
        {
            public int Country { get; set; }		
		    public bool IsCompany { get; set;}
            public DaneTransakcji()
            {
            }
        }

        /// <summary>
        /// Starts as a new connection with no connection string. Conn replaces it, and only
        /// commands built after that replacement use the caller's connection.
        /// </summary>
        private SqlConnection conn = new SqlConnection();	// polaczenie do zapisu danych		
	    /// <summary>
	    /// Null until Trans is set. By ADO.NET rules, if the connection has a pending local
	    /// transaction, a command whose Transaction is not that transaction throws when executed.
	    /// So Trans must be set before Prepare and before any write.
	    /// </summary>
	    private SqlTransaction trans;
	    /// <summary>
	    /// Holds the last error from the instance methods and from Przypisz. Only GetFormaPlatnosci
	    /// clears it, so a message can outlive the call that set it.
	    /// </summary>
	    protected string errMsg = string.Empty;
	    private int kh_Id;
	    private string kh_Symbol = string.Empty;
	    private int kh_Rodzaj=2;
	    private string kh_REGON = string.Empty;
	    private int kh_IdOdbiorca=1;
	    private string kh_Kontakt = string.Empty;
	    private string kh_PESEL = string.Empty;
	    private string kh_NrDowodu = string.Empty;
	    /// <summary>
	    /// 1753-01-01 is the earliest value SQL Server's datetime type accepts, so an unset date
	    /// still fits the DateTime parameters Zmien sends. Day and month are both 1, so the text
	    /// reads the same under day-first and month-first cultures.
	    /// </summary>
	    private DateTime kh_DataWyd = Convert.ToDateTime("1/1/1753 12:00:00 AM");
	    private string kh_OrganWyd = string.Empty;
	    private bool kh_CentrumAut;
	    private bool kh_InstKredytowa;
	    private string kh_PrefKontakt = string.Empty;
	    private string kh_WWW = string.Empty;
	    private string kh_EMail = string.Empty;
	    private int kh_IdGrupa;
	    private int kh_IdFormaP=1;
	    private int kh_Cena;
	    private bool kh_PlatOdroczone=true;
	    private bool kh_OdbDet;
	    private int kh_IdRabat;
	    private int kh_MaxDokKred;
	    private decimal kh_MaxWartDokKred;
	    private decimal kh_MaxWartKred;
	    private int kh_MaxDniSp;
	    private string kh_NrAnalitykaD = "";
	    private string kh_NrAnalitykaO = "";
	    private string kh_Uwagi = string.Empty;
	    private bool kh_ZgodaDO;
	    private int kh_IdOsobaDO=1;
	    private bool kh_ZgodaMark;
	    private bool kh_ZgodaEMail;
	    private bool kh_CzyKomunikat;
	    private string kh_Komunikat = string.Empty;
	    private bool kh_KomunikatZawsze=true;
	    private DateTime kh_KomunikatOd = Convert.ToDateTime("1/1/1753 12:00:00 AM");
	    /// <summary>
	    /// Stays null unless Przypisz finds binary data in a column named kh_Grafika. Neither Dodaj
	    /// nor Zmien sends a parameter for it.
	    /// </summary>
	    private byte[] kh_Grafika;
	    private string kh_Pole1 = string.Empty;
	    private string kh_Pole2 = string.Empty;
	    private string kh_Pole3 = string.Empty;
	    private string kh_Pole4 = string.Empty;
	    private string kh_Pole5 = string.Empty;
	    private string kh_Pole6 = string.Empty;
	    private string kh_Pole7 = string.Empty;
	    private string kh_Pole8 = string.Empty;
	    private string kh_Pole9 = string.Empty;
	    private string kh_Pole10 = string.Empty;
	    private bool kh_Jednorazowy;
	    private string kh_Pracownik = string.Empty;
	    private bool kh_Zablokowany;
	    private bool kh_AdresKoresp;
	    private bool kh_AdresDostawy;
	    private bool kh_UpowaznienieVAT;
	    private DateTime kh_DataVAT = Convert.ToDateTime("1/1/1753 12:00:00 AM");
	    private int kh_OsobaVAT=1;
	    private decimal kh_ProcKarta;
	    private decimal kh_ProcPrzelew;
	    private decimal kh_ProcKredyt;
    /// <summary>
    /// With the other four percentage fields at zero, the default split is 100 + 0 + 0 + 0 + 0 =
    /// 100. GetFormaPlatnosci moves the whole 100 to a single field for payment types 0, 1 and 3.
    /// </summary>
    private decimal kh_ProcGotowka=100;
	    private decimal kh_ProcPozostalo;
	    private int kh_IdKategoriaKH=1;
	    private int kh_IdEwVATSp=1;
	    private int kh_EwVATSpMcOdliczenia;
	    private int kh_IdEwVATSpKateg=1;
	    private int kh_IdEwVATZak=1;
	    private int kh_EwVATZakRodzaj=2;
	    private int kh_EwVATZakSposobOdliczenia;
	    private int kh_EwVATZakMcOdliczenia;
	    private int kh_IdEwVATZakKateg=1;
	    private int kh_IdRachKategPrzychod=1;
	    private int kh_IdRachKategRozchod=1;
	    private int kh_TransakcjaVATSp;
	    private int kh_TransakcjaVATZak;
	    private bool kh_PodVATZarejestrowanyWUE;
	    private DateTime kh_DataWaznosciVAT = Convert.ToDateTime("1/1/1753 12:00:00 AM");
	    private string kh_OpisOperacji = string.Empty;
	    private bool kh_PlatPrzelew;
	    private SqlCommand addCmd = new SqlCommand();
	    /// <summary>
	    /// Replaced by a fresh command on every Zmien call, so parameter values from an earlier
	    /// call never carry over.
	    /// </summary>
	    private SqlCommand updCmd = new SqlCommand();
	    /// <summary>
	    /// sprCmd, kodCmd and nazwaCmd start empty, with no parameters. Until Prepare replaces
	    /// them, the lookups that index their parameters by name throw inside their own try blocks
	    /// and return -1.
	    /// </summary>
	    private SqlCommand sprCmd = new SqlCommand();
	    private SqlCommand kodCmd = new SqlCommand();
	    private SqlCommand nazwaCmd = new SqlCommand();
	    /// <summary>
	    /// When this is null, Dodaj and Zmien send DBNull, so the column receives SQL NULL instead
	    /// of a number.
	    /// </summary>
	    private int? kh_DomyslnaFormaDokumentowaniaSprzedaz;
	    private string kh_Skype = "";
	    private string kh_GaduGadu = "";
	    private bool kh_Osoba;
	    private string kh_Imie = "";
	    private string kh_Nazwisko = "";
	    private string kh_Telefon = "";
        public string Waluta { get; set; }
        public string LoginAllegro { get; set; }
	    /// <summary>
	    /// Ustawianie połączenia do bazy danych
	    /// </summary>
	    public SqlConnection Conn
	    {
		    // Write-only. Set it, together with Trans, before Prepare, Dodaj, Zmien or
		    // GetFormaPlatnosci, since each of these binds its command to the field's value at
		    // that moment.
		    set
		    {
			    conn = value;
		    }
	    }

	    /// <summary>
	    /// Ustawianie transakcji bazy danych
	    /// </summary>
	    public SqlTransaction Trans
	    {
		    // Every instance command copies this into its Transaction when it is built. Set it
		    // before Prepare so the prepared lookups run inside the same transaction as the
		    // writes.
		    set
		    {
			    trans = value;
		    }
	    }
	    /// <summary>
	    /// Komunikat błędu
	    /// </summary>
	    public string ErrMsg
	    {
		    // Read this after a method returns false or -1. Most methods do not clear it first, so
		    // the message may belong to an earlier failure.
		    get
		    {
			    return errMsg;
		    }

	    }

	    /// <summary>
	    /// Dodaj writes this value as the row's kh_Id instead of letting the database choose one.
	    /// Zmien uses it as the only condition in its WHERE clause.
	    /// </summary>
	    public int Kh_Id
	    {
		    get
		    {
			    return kh_Id;
		    }

		    set
		    {
			    kh_Id = value;
		    }
	    }

	    public string Kh_Symbol
	    {
		    get
		    {
			    return kh_Symbol;
		    }

		    set
		    {
			    kh_Symbol = value;
		    }
	    }

	    public int Kh_Rodzaj
	    {
		    get
		    {
			    return kh_Rodzaj;
		    }

		    set
		    {
			    kh_Rodzaj = value;
		    }
	    }

	    public string Kh_REGON
	    {
		    get
		    {
			    return kh_REGON;
		    }

		    set
		    {
			    kh_REGON = value;
		    }
	    }

	    /// <summary>
	    /// Dodaj always inserts NULL for this column, whatever the value. Zmien writes NULL for 0
	    /// and the value otherwise, so the default 1 is only stored through Zmien.
	    /// </summary>
	    public int Kh_IdOdbiorca
	    {
		    get
		    {
			    return kh_IdOdbiorca;
		    }

		    set
		    {
			    kh_IdOdbiorca = value;
		    }
	    }

	    public string Kh_Kontakt
	    {
		    get
		    {
			    return kh_Kontakt;
		    }

		    set
		    {
			    kh_Kontakt = value;
		    }
	    }

	    public string Kh_PESEL
	    {
		    get
		    {
			    return kh_PESEL;
		    }

		    set
		    {
			    kh_PESEL = value;
		    }
	    }

	    public string Kh_NrDowodu
	    {
		    get
		    {
			    return kh_NrDowodu;
		    }

		    set
		    {
			    kh_NrDowodu = value;
		    }
	    }

	    /// <summary>
	    /// Dodaj inserts NULL for kh_DataWyd, so this date only reaches the database through Zmien.
	    /// </summary>
	    public DateTime Kh_DataWyd
	    {
		    get
		    {
			    return kh_DataWyd;
		    }

		    set
		    {
			    kh_DataWyd = value;
		    }
	    }

	    public string Kh_OrganWyd
	    {
		    get
		    {
			    return kh_OrganWyd;
		    }

		    set
		    {
			    kh_OrganWyd = value;
		    }
	    }

	    public bool Kh_CentrumAut
	    {
		    get
		    {
			    return kh_CentrumAut;
		    }

		    set
		    {
			    kh_CentrumAut = value;
		    }
	    }

	    public bool Kh_InstKredytowa
	    {
		    get
		    {
			    return kh_InstKredytowa;
		    }

		    set
		    {
			    kh_InstKredytowa = value;
		    }
	    }

	    public string Kh_PrefKontakt
	    {
		    get
		    {
			    return kh_PrefKontakt;
		    }

		    set
		    {
			    kh_PrefKontakt = value;
		    }
	    }

	    public string Kh_WWW
	    {
		    get
		    {
			    return kh_WWW;
		    }

		    set
		    {
			    kh_WWW = value;
		    }
	    }

	    public string Kh_EMail
	    {
		    get
		    {
			    return kh_EMail;
		    }

		    set
		    {
			    kh_EMail = value;
		    }
	    }

	    /// <summary>
	    /// A value of 0 means no group. Dodaj stores NULL, while Zmien keeps the group already
	    /// stored. GetIdGrupy returns 0 when it cannot resolve a group, which lands here with that
	    /// same meaning.
	    /// </summary>
	    public int Kh_IdGrupa
	    {
		    get
		    {
			    return kh_IdGrupa;
		    }

		    set
		    {
			    kh_IdGrupa = value;
		    }
	    }

	    /// <summary>
	    /// GetFormaPlatnosci sets this from fp_Id. Dodaj stores any value below 1 as NULL, and
	    /// Zmien stores exactly 0 as NULL. A negative value therefore reaches the column through
	    /// Zmien only.
	    /// </summary>
	    public int Kh_IdFormaP
	    {
		    get
		    {
			    return kh_IdFormaP;
		    }

		    set
		    {
			    kh_IdFormaP = value;
		    }
	    }

	    /// <summary>
	    /// Dodaj turns values below 1 into NULL. Zmien treats 0 as "leave the stored value", so an
	    /// update with 0 does not change the column. GetPoziom reads this column back with NULL
	    /// shown as 0.
	    /// </summary>
	    public int Kh_Cena
	    {
		    get
		    {
			    return kh_Cena;
		    }

		    set
		    {
			    kh_Cena = value;
		    }
	    }

	    public bool Kh_PlatOdroczone
	    {
		    get
		    {
			    return kh_PlatOdroczone;
		    }

		    set
		    {
			    kh_PlatOdroczone = value;
		    }
	    }

	    public bool Kh_OdbDet
	    {
		    get
		    {
			    return kh_OdbDet;
		    }

		    set
		    {
			    kh_OdbDet = value;
		    }
	    }

	    /// <summary>
	    /// A value of 0 becomes NULL in Dodaj and keeps the stored value in Zmien. GetRabat joins
	    /// on the stored column to find the percentage.
	    /// </summary>
	    public int Kh_IdRabat
	    {
		    get
		    {
			    return kh_IdRabat;
		    }

		    set
		    {
			    kh_IdRabat = value;
		    }
	    }

	    public int Kh_MaxDokKred
	    {
		    get
		    {
			    return kh_MaxDokKred;
		    }

		    set
		    {
			    kh_MaxDokKred = value;
		    }
	    }

	    public decimal Kh_MaxWartDokKred
	    {
		    get
		    {
			    return kh_MaxWartDokKred;
		    }

		    set
		    {
			    kh_MaxWartDokKred = value;
		    }
	    }

	    public decimal Kh_MaxWartKred
	    {
		    get
		    {
			    return kh_MaxWartKred;
		    }

		    set
		    {
			    kh_MaxWartKred = value;
		    }
	    }

	    public int Kh_MaxDniSp
	    {
		    get
		    {
			    return kh_MaxDniSp;
		    }

		    set
		    {
			    kh_MaxDniSp = value;
		    }
	    }

	    /// <summary>
	    /// Zmien keeps the stored column when this field holds the text "0". Any other text,
	    /// including an empty string, overwrites it. The same rule applies to Kh_NrAnalitykaO.
	    /// </summary>
	    public string Kh_NrAnalitykaD
	    {
		    get
		    {
			    return kh_NrAnalitykaD;
		    }

		    set
		    {
			    kh_NrAnalitykaD = value;
		    }
	    }

	    public string Kh_NrAnalitykaO
	    {
		    get
		    {
			    return kh_NrAnalitykaO;
		    }

		    set
		    {
			    kh_NrAnalitykaO = value;
		    }
	    }

	    public string Kh_Uwagi
	    {
		    get
		    {
			    return kh_Uwagi;
		    }

		    set
		    {
			    kh_Uwagi = value;
		    }
	    }

	    public bool Kh_ZgodaDO
	    {
		    get
		    {
			    return kh_ZgodaDO;
		    }

		    set
		    {
			    kh_ZgodaDO = value;
		    }
	    }

	    /// <summary>
	    /// Dodaj inserts NULL for kh_IdOsobaDO, so the default 1 only reaches the database through
	    /// Zmien.
	    /// </summary>
	    public int Kh_IdOsobaDO
	    {
		    get
		    {
			    return kh_IdOsobaDO;
		    }

		    set
		    {
			    kh_IdOsobaDO = value;
		    }
	    }

	    public bool Kh_ZgodaMark
	    {
		    get
		    {
			    return kh_ZgodaMark;
		    }

		    set
		    {
			    kh_ZgodaMark = value;
		    }
	    }

	    public bool Kh_ZgodaEMail
	    {
		    get
		    {
			    return kh_ZgodaEMail;
		    }

		    set
		    {
			    kh_ZgodaEMail = value;
		    }
	    }

	    public bool Kh_CzyKomunikat
	    {
		    get
		    {
			    return kh_CzyKomunikat;
		    }

		    set
		    {
			    kh_CzyKomunikat = value;
		    }
	    }

	    public string Kh_Komunikat
	    {
		    get
		    {
			    return kh_Komunikat;
		    }

		    set
		    {
			    kh_Komunikat = value;
		    }
	    }

	    public bool Kh_KomunikatZawsze
	    {
		    get
		    {
			    return kh_KomunikatZawsze;
		    }

		    set
		    {
			    kh_KomunikatZawsze = value;
		    }
	    }

	    public DateTime Kh_KomunikatOd
	    {
		    get
		    {
			    return kh_KomunikatOd;
		    }

		    set
		    {
			    kh_KomunikatOd = value;
		    }
	    }

	    public byte[] Kh_Grafika
	    {
		    get
		    {
			    return kh_Grafika;
		    }

		    set
		    {
			    kh_Grafika = value;
		    }
	    }

	    public string Kh_Pole1
	    {
		    get
		    {
			    return kh_Pole1;
		    }

		    set
		    {
			    kh_Pole1 = value;
		    }
	    }

	    public string Kh_Pole2
	    {
		    get
		    {
			    return kh_Pole2;
		    }

		    set
		    {
			    kh_Pole2 = value;
		    }
	    }

	    public string Kh_Pole3
	    {
		    get
		    {
			    return kh_Pole3;
		    }

		    set
		    {
			    kh_Pole3 = value;
		    }
	    }

	    public string Kh_Pole4
	    {
		    get
		    {
			    return kh_Pole4;
		    }

		    set
		    {
			    kh_Pole4 = value;
		    }
	    }

	    public string Kh_Pole5
	    {
		    get
		    {
			    return kh_Pole5;
		    }

		    set
		    {
			    kh_Pole5 = value;
		    }
	    }

	    public string Kh_Pole6
	    {
		    get
		    {
			    return kh_Pole6;
		    }

		    set
		    {
			    kh_Pole6 = value;
		    }
	    }

	    public string Kh_Pole7
	    {
		    get
		    {
			    return kh_Pole7;
		    }

		    set
		    {
			    kh_Pole7 = value;
		    }
	    }

	    public string Kh_Pole8
	    {
		    get
		    {
			    return kh_Pole8;
		    }

		    set
		    {
			    kh_Pole8 = value;
		    }
	    }

	    public string Kh_Pole9
	    {
		    get
		    {
			    return kh_Pole9;
		    }

		    set
		    {
			    kh_Pole9 = value;
		    }
	    }

	    public string Kh_Pole10
	    {
		    get
		    {
			    return kh_Pole10;
		    }

		    set
		    {
			    kh_Pole10 = value;
		    }
	    }

	    public bool Kh_Jednorazowy
	    {
		    get
		    {
			    return kh_Jednorazowy;
		    }

		    set
		    {
			    kh_Jednorazowy = value;
		    }
	    }

	    public string Kh_Pracownik
	    {
		    get
		    {
			    return kh_Pracownik;
		    }

		    set
		    {
			    kh_Pracownik = value;
		    }
	    }

	    public bool Kh_Zablokowany
	    {
		    get
		    {
			    return kh_Zablokowany;
		    }

		    set
		    {
			    kh_Zablokowany = value;
		    }
	    }

	    public bool Kh_AdresKoresp
	    {
		    get
		    {
			    return kh_AdresKoresp;
		    }

		    set
		    {
			    kh_AdresKoresp = value;
		    }
	    }

	    public bool Kh_AdresDostawy
	    {
		    get
		    {
			    return kh_AdresDostawy;
		    }

		    set
		    {
			    kh_AdresDostawy = value;
		    }
	    }

	    public bool Kh_UpowaznienieVAT
	    {
		    get
		    {
			    return kh_UpowaznienieVAT;
		    }

		    set
		    {
			    kh_UpowaznienieVAT = value;
		    }
	    }

	    public DateTime Kh_DataVAT
	    {
		    get
		    {
			    return kh_DataVAT;
		    }

		    set
		    {
			    kh_DataVAT = value;
		    }
	    }

	    public int Kh_OsobaVAT
	    {
		    get
		    {
			    return kh_OsobaVAT;
		    }

		    set
		    {
			    kh_OsobaVAT = value;
		    }
	    }

	    public decimal Kh_ProcKarta
	    {
		    get
		    {
			    return kh_ProcKarta;
		    }

		    set
		    {
			    kh_ProcKarta = value;
		    }
	    }

	    public decimal Kh_ProcPrzelew
	    {
		    get
		    {
			    return kh_ProcPrzelew;
		    }

		    set
		    {
			    kh_ProcPrzelew = value;
		    }
	    }

	    public decimal Kh_ProcKredyt
	    {
		    get
		    {
			    return kh_ProcKredyt;
		    }

		    set
		    {
			    kh_ProcKredyt = value;
		    }
	    }

	    public decimal Kh_ProcGotowka
	    {
		    get
		    {
			    return kh_ProcGotowka;
		    }

		    set
		    {
			    kh_ProcGotowka = value;
		    }
	    }

	    public decimal Kh_ProcPozostalo
	    {
		    get
		    {
			    return kh_ProcPozostalo;
		    }

		    set
		    {
			    kh_ProcPozostalo = value;
		    }
	    }

	    /// <summary>
	    /// Defaults to 1, but Dodaj inserts NULL for this column. Zmien writes NULL only for 0, so
	    /// the default 1 is stored on update. The same applies to the kh_IdEwVAT… and
	    /// kh_IdRachKateg… fields.
	    /// </summary>
	    public int Kh_IdKategoriaKH
	    {
		    get
		    {
			    return kh_IdKategoriaKH;
		    }

		    set
		    {
			    kh_IdKategoriaKH = value;
		    }
	    }

	    public int Kh_IdEwVATSp
	    {
		    get
		    {
			    return kh_IdEwVATSp;
		    }

		    set
		    {
			    kh_IdEwVATSp = value;
		    }
	    }

	    public int Kh_EwVATSpMcOdliczenia
	    {
		    get
		    {
			    return kh_EwVATSpMcOdliczenia;
		    }

		    set
		    {
			    kh_EwVATSpMcOdliczenia = value;
		    }
	    }

	    public int Kh_IdEwVATSpKateg
	    {
		    get
		    {
			    return kh_IdEwVATSpKateg;
		    }

		    set
		    {
			    kh_IdEwVATSpKateg = value;
		    }
	    }

	    public int Kh_IdEwVATZak
	    {
		    get
		    {
			    return kh_IdEwVATZak;
		    }

		    set
		    {
			    kh_IdEwVATZak = value;
		    }
	    }

	    public int Kh_EwVATZakRodzaj
	    {
		    get
		    {
			    return kh_EwVATZakRodzaj;
		    }

		    set
		    {
			    kh_EwVATZakRodzaj = value;
		    }
	    }

	    public int Kh_EwVATZakSposobOdliczenia
	    {
		    get
		    {
			    return kh_EwVATZakSposobOdliczenia;
		    }

		    set
		    {
			    kh_EwVATZakSposobOdliczenia = value;
		    }
	    }

	    public int Kh_EwVATZakMcOdliczenia
	    {
		    get
		    {
			    return kh_EwVATZakMcOdliczenia;
		    }

		    set
		    {
			    kh_EwVATZakMcOdliczenia = value;
		    }
	    }

	    public int Kh_IdEwVATZakKateg
	    {
		    get
		    {
			    return kh_IdEwVATZakKateg;
		    }

		    set
		    {
			    kh_IdEwVATZakKateg = value;
		    }
	    }

	    public int Kh_IdRachKategPrzychod
	    {
		    get
		    {
			    return kh_IdRachKategPrzychod;
		    }

		    set
		    {
			    kh_IdRachKategPrzychod = value;
		    }
	    }

	    public int Kh_IdRachKategRozchod
	    {
		    get
		    {
			    return kh_IdRachKategRozchod;
		    }

		    set
		    {
			    kh_IdRachKategRozchod = value;
		    }
	    }

	    public int Kh_TransakcjaVATSp
	    {
		    get
		    {
			    return kh_TransakcjaVATSp;
		    }

		    set
		    {
			    kh_TransakcjaVATSp = value;
		    }
	    }

	    public int Kh_TransakcjaVATZak
	    {
		    get
		    {
			    return kh_TransakcjaVATZak;
		    }

		    set
		    {
			    kh_TransakcjaVATZak = value;
		    }
	    }

	    public bool Kh_PodVATZarejestrowanyWUE
	    {
		    get
		    {
			    return kh_PodVATZarejestrowanyWUE;
		    }

		    set
		    {
			    kh_PodVATZarejestrowanyWUE = value;
		    }
	    }

	    public DateTime Kh_DataWaznosciVAT
	    {
		    get
		    {
			    return kh_DataWaznosciVAT;
		    }

		    set
		    {
			    kh_DataWaznosciVAT = value;
		    }
	    }

	    public string Kh_OpisOperacji
	    {
		    get
		    {
			    return kh_OpisOperacji;
		    }

		    set
		    {
			    kh_OpisOperacji = value;
		    }
	    }

	    public bool Kh_PlatPrzelew
	    {
		    get
		    {
			    return kh_PlatPrzelew;
		    }

		    set
		    {
			    kh_PlatPrzelew = value;
		    }
	    }

	    public int? Kh_DomyslnaFormaDokumentowaniaSprzedaz
	    {
		    get
		    {
			    return kh_DomyslnaFormaDokumentowaniaSprzedaz;
		    }

		    set
		    {
			    kh_DomyslnaFormaDokumentowaniaSprzedaz = value;
		    }
	    }

	    public string Kh_Skype
	    {
		    get
		    {
			    return kh_Skype;
		    }

		    set
		    {
			    kh_Skype = value;
		    }
	    }

	    public string Kh_GaduGadu
	    {
		    get
		    {
			    return kh_GaduGadu;
		    }

		    set
		    {
			    kh_GaduGadu = value;
		    }
	    }

	    public bool Kh_Osoba
	    {
		    get
		    {
			    return kh_Osoba;
		    }

		    set
		    {
			    kh_Osoba = value;
		    }
	    }

	    public string Kh_Imie
	    {
		    get
		    {
			    return kh_Imie;
		    }

		    set
		    {
			    kh_Imie = value;
		    }
	    }

	    public string Kh_Nazwisko
	    {
		    get
		    {
			    return kh_Nazwisko;
		    }

		    set
		    {
			    kh_Nazwisko = value;
		    }
	    }

	    public string Kh_Telefon
	    {
		    get
		    {
			    return kh_Telefon;
		    }

		    set
		    {
			    kh_Telefon = value;
		    }
	    }

	    /// <summary>
	    /// Przygotowuje parametry do wykonywania wielu razy zapytań
	    /// </summary>
	    public void Prepare()
	    {
			// parametry do przygotowania raz i wykonywania wielokrotnego 
		    string sqlKod = @"Select TOP 1 kh_Id from kh__Kontrahent Where kh_Symbol=@kh_Symbol";
		    // Needs an open connection and the final transaction, because SqlCommand.Prepare is
		    // sent to the server. Each of the three blocks catches its own error, so a failure in
		    // one still lets the others be built, and errMsg ends up holding the last failure.
		    try
		    {
				// przygotowanie sprawdzenia czy istnieje kontrahent
			    sprCmd = new SqlCommand(sqlKod, conn);
			    sprCmd.Transaction = trans;
			    // Sizes are given explicitly because SqlCommand.Prepare throws for variable-length
			    // parameters whose size is left at 0.
			    sprCmd.Parameters.Add("@kh_Symbol", SqlDbType.VarChar, 20);
			    sprCmd.Parameters.Add("@kh_Pole8", SqlDbType.VarChar, 50);
			    sprCmd.Prepare();
		    }
		    catch (Exception err)
		    {
				// blad przygotowania sprawdzenia kontrahenta
				errMsg = err.Message;
		    }

		    // przygotowanie kodu kontrahenta
		    try
		    {
			    // IsNULL only applies when a row matches. With no matching row, ExecuteScalar
			    // returns null, which KodKontrahentaPrepare turns into -1.
			    kodCmd = new SqlCommand("Select IsNULL(kh_Id,0) from kh__Kontrahent Where kh_Symbol=@Symbol", conn);
			    kodCmd.Transaction = trans;
			    kodCmd.CommandType = CommandType.Text;
			    kodCmd.Parameters.Add("@Symbol", System.Data.SqlDbType.NVarChar ,   20);
			    kodCmd.Prepare();
		    }
		    catch (Exception err)
		    {
				// blad przygotowania kod kontrahenta
				errMsg = err.Message;
		    }
            // przygotowanie nazwy kontrahenta
            try
            {
                // Matches the full name against address rows and returns the id of the object
                // owning that address. When several addresses share the name, ExecuteScalar
                // returns the first row's value.
                nazwaCmd = new SqlCommand("Select IsNULL(adr_IdObiektu,0) from adr__Ewid Where adr_NazwaPelna=@Nazwa", conn);
                nazwaCmd.Transaction = trans;
                nazwaCmd.CommandType = CommandType.Text;
                nazwaCmd.Parameters.Add("@Nazwa", System.Data.SqlDbType.NVarChar, 255);
                nazwaCmd.Prepare();
            }
            catch (Exception err)
            {
                // blad przygotowania nazwy kontrahenta
                errMsg = err.Message;
            }
        }


	    /// <summary>
	    /// Sprawdzenie czy kontrahent juz istnieje
	    /// </summary>
	    /// <param name="_symbol">symbol kontrahenta</param>
	    /// <returns>-1 oznacza nie odnalezienie wiersza lub błąd</returns>
	    public int znajdzKontrahenta(string _symbol, string _id)
	    {
		    // Returns the kh_Id of the first row with this symbol. With no row, ExecuteScalar
		    // yields null and the (int) cast throws. A missing customer and any database error
		    // therefore both return -1, and errMsg is not touched.
		    try
		    {
			    sprCmd.Parameters["@kh_Symbol"].Value = _symbol;
			    sprCmd.Parameters["@kh_Pole8"].Value = _id;
			    return (int)sprCmd.ExecuteScalar();
		    }
		    catch
		    {
			    return -1;
		    }
	    }
	    /// <summary>
	    /// dodawanie kontrahenta
	    /// </summary>
	    public virtual bool Dodaj()
	    {
		    bool fl;
		    // The columns kh_IdOdbiorca, kh_DataWyd, kh_IdOsobaDO, kh_KomunikatOd, kh_DataVAT,
		    // kh_OsobaVAT, kh_IdKategoriaKH, kh_IdEwVATSp, kh_IdEwVATSpKateg, kh_IdEwVATZak,
		    // kh_IdEwVATZakKateg, kh_IdRachKategPrzychod, kh_IdRachKategRozchod and
		    // kh_DataWaznosciVAT receive a literal NULL, so their fields are ignored here.
		    // kh_StosujSzybkaPlatnosc is always '0'.
		    string sql = "INSERT INTO [kh__Kontrahent] ([kh_Id],[kh_Symbol],[kh_Rodzaj],[kh_REGON], [kh_IdOdbiorca],[kh_Kontakt],[kh_PESEL],[kh_NrDowodu],[kh_DataWyd],[kh_OrganWyd], [kh_CentrumAut],[kh_InstKredytowa],[kh_PrefKontakt],[kh_WWW],[kh_EMail],[kh_IdGrupa], [kh_IdFormaP],[kh_Cena],[kh_PlatOdroczone],[kh_OdbDet],[kh_IdRabat],[kh_MaxDokKred], [kh_MaxWartDokKred],[kh_MaxWartKred],[kh_MaxDniSp],[kh_NrAnalitykaD],[kh_NrAnalitykaO], [kh_Uwagi],[kh_ZgodaDO],[kh_IdOsobaDO],[kh_ZgodaMark],[kh_ZgodaEMail],[kh_CzyKomunikat], [kh_Komunikat],[kh_KomunikatZawsze],[kh_KomunikatOd],[kh_Pole1], [kh_Pole2],[kh_Pole3],[kh_Pole4],[kh_Pole5],[kh_Pole6],[kh_Pole7],[kh_Pole8],[kh_Jednorazowy], [kh_Pracownik],[kh_Zablokowany],[kh_AdresKoresp],[kh_AdresDostawy],[kh_UpowaznienieVAT],[kh_DataVAT],[kh_OsobaVAT], [kh_ProcKarta],[kh_ProcKredyt],[kh_ProcGotowka],[kh_ProcPozostalo],[kh_ProcPrzelew],[kh_IdKategoriaKH],[kh_IdEwVATSp], [kh_EwVATSpMcOdliczenia],[kh_IdEwVATSpKateg],[kh_IdEwVATZak],[kh_EwVATZakRodzaj],[kh_EwVATZakSposobOdliczenia], [kh_EwVATZakMcOdliczenia],[kh_IdEwVATZakKateg],[kh_IdRachKategPrzychod],[kh_IdRachKategRozchod],[kh_TransakcjaVATSp], [kh_TransakcjaVATZak],[kh_PodVATZarejestrowanyWUE],[kh_DataWaznosciVAT],[kh_OpisOperacji],[kh_PlatPrzelew], [kh_GaduGadu], [kh_Skype], [kh_Osoba], [kh_Imie], [kh_Nazwisko], [kh_StosujSzybkaPlatnosc], [kh_DomyslnaFormaDokumentowaniaSprzedaz] ) VALUES (@kh_Id,@kh_Symbol,@kh_Rodzaj,@kh_REGON, NULL,@kh_Kontakt,@kh_PESEL,@kh_NrDowodu,NULL,@kh_OrganWyd, @kh_CentrumAut,@kh_InstKredytowa,@kh_PrefKontakt,@kh_WWW,@kh_EMail,CASE WHEN @kh_IdGrupa=0 THEN NULL else @kh_IdGrupa end, case when @kh_IdFormaP < 1 then NULL else @kh_IdFormaP end, case when @kh_Cena < 1 then NULL else @kh_Cena end,@kh_PlatOdroczone,@kh_OdbDet,case when @kh_IdRabat=0 then NULL else @kh_IdRabat end,@kh_MaxDokKred, @kh_MaxWartDokKred,@kh_MaxWartKred,@kh_MaxDniSp,@kh_NrAnalitykaD,@kh_NrAnalitykaO, @kh_Uwagi,@kh_ZgodaDO,NULL,@kh_ZgodaMark,@kh_ZgodaEMail,@kh_CzyKomunikat, @kh_Komunikat,@kh_KomunikatZawsze,NULL,@kh_Pole1, @kh_Pole2,@kh_Pole3,@kh_Pole4,@kh_Pole5,@kh_Pole6,@kh_Pole7,@kh_Pole8,@kh_Jednorazowy, @kh_Pracownik,@kh_Zablokowany,@kh_AdresKoresp,@kh_AdresDostawy,@kh_UpowaznienieVAT,NULL,NULL, @kh_ProcKarta,@kh_ProcKredyt,@kh_ProcGotowka,@kh_ProcPozostalo,@kh_ProcPrzelew,NULL,NULL, @kh_EwVATSpMcOdliczenia,NULL,NULL,@kh_EwVATZakRodzaj,@kh_EwVATZakSposobOdliczenia, @kh_EwVATZakMcOdliczenia,NULL,NULL,NULL,@kh_TransakcjaVATSp, @kh_TransakcjaVATZak,@kh_PodVATZarejestrowanyWUE,NULL,@kh_OpisOperacji,@kh_PlatPrzelew,@kh_GaduGadu, @kh_Skype, @kh_Osoba, @kh_Imie, @kh_Nazwisko, '0', @kh_DomyslnaFormaDokumentowaniaSprzedaz)";
		    try
		    {
			    // A new command on each call, bound to the current conn and trans. Strings longer
			    // than a parameter's declared size are truncated to that size by SqlParameter
			    // before they are sent.
			    SqlCommand cmd = new SqlCommand(sql, this.conn);
			    cmd.Transaction = this.trans;
			    cmd.Parameters.Add("@kh_Id", System.Data.SqlDbType.Int).Value = kh_Id;
			    cmd.Parameters.Add("@kh_Symbol", System.Data.SqlDbType.VarChar, 20).Value = kh_Symbol;
			    cmd.Parameters.Add("@kh_Rodzaj", System.Data.SqlDbType.Int).Value = kh_Rodzaj;
			    cmd.Parameters.Add("@kh_REGON", System.Data.SqlDbType.VarChar, 20).Value = kh_REGON;
			    cmd.Parameters.Add("@kh_Kontakt", System.Data.SqlDbType.VarChar, 60).Value = kh_Kontakt;
			    cmd.Parameters.Add("@kh_PESEL", System.Data.SqlDbType.VarChar, 11).Value = kh_PESEL;
			    cmd.Parameters.Add("@kh_NrDowodu", System.Data.SqlDbType.VarChar, 20).Value = kh_NrDowodu;
			    cmd.Parameters.Add("@kh_OrganWyd", System.Data.SqlDbType.VarChar, 255).Value = kh_OrganWyd;
			    cmd.Parameters.Add("@kh_CentrumAut", SqlDbType.Bit).Value = kh_CentrumAut;
			    cmd.Parameters.Add("@kh_InstKredytowa", SqlDbType.Bit).Value = kh_InstKredytowa;
			    cmd.Parameters.Add("@kh_PrefKontakt", System.Data.SqlDbType.VarChar, 50).Value = kh_PrefKontakt;
			    cmd.Parameters.Add("@kh_WWW", System.Data.SqlDbType.VarChar, 255).Value = kh_WWW;
			    cmd.Parameters.Add("@kh_EMail", System.Data.SqlDbType.VarChar, 255).Value = kh_EMail;
			    // The CASE expressions map group 0 and discount id 0 to NULL, and payment form or
			    // price below 1 to NULL. Example: the defaults kh_IdFormaP=1 and kh_Cena=0 insert
			    // 1 and NULL.
			    cmd.Parameters.Add("@kh_IdGrupa", System.Data.SqlDbType.Int).Value = kh_IdGrupa;
			    cmd.Parameters.Add("@kh_IdFormaP", System.Data.SqlDbType.Int).Value = kh_IdFormaP;
			    cmd.Parameters.Add("@kh_Cena", System.Data.SqlDbType.Int).Value = kh_Cena;
			    cmd.Parameters.Add("@kh_PlatOdroczone", System.Data.SqlDbType.Bit).Value = kh_PlatOdroczone;
			    cmd.Parameters.Add("@kh_OdbDet", System.Data.SqlDbType.Bit).Value = kh_OdbDet;
			    cmd.Parameters.Add("@kh_IdRabat", System.Data.SqlDbType.Int).Value = kh_IdRabat;
			    cmd.Parameters.Add("@kh_MaxDokKred", System.Data.SqlDbType.Int).Value = kh_MaxDokKred;
			    cmd.Parameters.Add("@kh_MaxWartDokKred", System.Data.SqlDbType.Money).Value = kh_MaxWartDokKred;
			    cmd.Parameters.Add("@kh_MaxWartKred", System.Data.SqlDbType.Money).Value = kh_MaxWartKred;
			    cmd.Parameters.Add("@kh_MaxDniSp", System.Data.SqlDbType.Int).Value = kh_MaxDniSp;
			    cmd.Parameters.Add("@kh_NrAnalitykaD", System.Data.SqlDbType.VarChar, 5).Value = kh_NrAnalitykaD;
			    cmd.Parameters.Add("@kh_NrAnalitykaO", System.Data.SqlDbType.VarChar, 5).Value = kh_NrAnalitykaO;
			    cmd.Parameters.Add("@kh_Uwagi", System.Data.SqlDbType.VarChar, 255).Value = kh_Uwagi;
			    cmd.Parameters.Add("@kh_ZgodaDO", SqlDbType.Bit).Value = kh_ZgodaDO;
			    cmd.Parameters.Add("@kh_ZgodaMark", SqlDbType.Bit).Value = kh_ZgodaMark;
			    cmd.Parameters.Add("@kh_ZgodaEMail", SqlDbType.Bit).Value = kh_ZgodaEMail;
			    cmd.Parameters.Add("@kh_CzyKomunikat", SqlDbType.Bit).Value = kh_CzyKomunikat;
			    cmd.Parameters.Add("@kh_Komunikat", System.Data.SqlDbType.VarChar, 255).Value = kh_Komunikat;
			    cmd.Parameters.Add("@kh_KomunikatZawsze", SqlDbType.Bit).Value = kh_KomunikatZawsze;
			    cmd.Parameters.Add("@kh_Pole1", System.Data.SqlDbType.VarChar, 50).Value = kh_Pole1;
			    cmd.Parameters.Add("@kh_Pole2", System.Data.SqlDbType.VarChar, 50).Value = kh_Pole2;
			    cmd.Parameters.Add("@kh_Pole3", System.Data.SqlDbType.VarChar, 50).Value = kh_Pole3;
			    cmd.Parameters.Add("@kh_Pole4", System.Data.SqlDbType.VarChar, 50).Value = kh_Pole4;
			    cmd.Parameters.Add("@kh_Pole5", System.Data.SqlDbType.VarChar, 50).Value = kh_Pole5;
			    cmd.Parameters.Add("@kh_Pole6", System.Data.SqlDbType.VarChar, 50).Value = kh_Pole6;
			    cmd.Parameters.Add("@kh_Pole7", System.Data.SqlDbType.VarChar, 50).Value = kh_Pole7;
			    cmd.Parameters.Add("@kh_Pole8", System.Data.SqlDbType.VarChar, 50).Value = kh_Pole8;
			    cmd.Parameters.Add("@kh_Jednorazowy", SqlDbType.Bit).Value = kh_Jednorazowy;
			    cmd.Parameters.Add("@kh_Pracownik", System.Data.SqlDbType.VarChar, 60).Value = kh_Pracownik;
			    cmd.Parameters.Add("@kh_Zablokowany", SqlDbType.Bit).Value = kh_Zablokowany;
			    cmd.Parameters.Add("@kh_AdresKoresp", SqlDbType.Bit).Value = kh_AdresKoresp;
			    cmd.Parameters.Add("@kh_AdresDostawy", SqlDbType.Bit).Value = this.kh_AdresDostawy;
			    cmd.Parameters.Add("@kh_UpowaznienieVAT", SqlDbType.Bit).Value = kh_UpowaznienieVAT;
			    cmd.Parameters.Add("@kh_ProcKarta", System.Data.SqlDbType.Money).Value = kh_ProcKarta;
			    cmd.Parameters.Add("@kh_ProcKredyt", System.Data.SqlDbType.Money).Value = kh_ProcKredyt;
			    cmd.Parameters.Add("@kh_ProcGotowka", System.Data.SqlDbType.Money).Value = kh_ProcGotowka;
			    cmd.Parameters.Add("@kh_ProcPozostalo", System.Data.SqlDbType.Money).Value = kh_ProcPozostalo;
			    cmd.Parameters.Add("@kh_ProcPrzelew", System.Data.SqlDbType.Money).Value = kh_ProcPrzelew;
			    cmd.Parameters.Add("@kh_EwVATSpMcOdliczenia", System.Data.SqlDbType.Int).Value = kh_EwVATSpMcOdliczenia;
			    cmd.Parameters.Add("@kh_EwVATZakRodzaj", System.Data.SqlDbType.Int).Value = kh_EwVATZakRodzaj;
			    cmd.Parameters.Add("@kh_EwVATZakSposobOdliczenia", System.Data.SqlDbType.Int).Value = kh_EwVATZakSposobOdliczenia;
			    cmd.Parameters.Add("@kh_EwVATZakMcOdliczenia", System.Data.SqlDbType.Int).Value = kh_EwVATZakMcOdliczenia;
			    cmd.Parameters.Add("@kh_TransakcjaVATSp", System.Data.SqlDbType.Int).Value = kh_TransakcjaVATSp;
			    cmd.Parameters.Add("@kh_TransakcjaVATZak", System.Data.SqlDbType.Int).Value = kh_TransakcjaVATZak;
			    cmd.Parameters.Add("@kh_PodVATZarejestrowanyWUE", SqlDbType.Bit).Value = kh_PodVATZarejestrowanyWUE;
			    cmd.Parameters.Add("@kh_OpisOperacji", System.Data.SqlDbType.VarChar, 255).Value = kh_OpisOperacji;
			    cmd.Parameters.Add("@kh_PlatPrzelew", SqlDbType.Bit).Value = kh_PlatPrzelew;
			    cmd.Parameters.Add("@kh_GaduGadu", System.Data.SqlDbType.VarChar, 20).Value = kh_GaduGadu;
			    cmd.Parameters.Add("@kh_Skype", System.Data.SqlDbType.VarChar, 255).Value = kh_Skype;
			    cmd.Parameters.Add("@kh_Osoba", System.Data.SqlDbType.Bit).Value = kh_Osoba;
			    cmd.Parameters.Add("@kh_Imie", System.Data.SqlDbType.VarChar, 20).Value = kh_Imie;
			    cmd.Parameters.Add("@kh_Nazwisko", System.Data.SqlDbType.VarChar, 51).Value = kh_Nazwisko;
                // The nullable value is boxed, and DBNull replaces it when it has no value. A
                // plain null Value would make SQL Server report the parameter as not supplied.
                cmd.Parameters.Add("@kh_DomyslnaFormaDokumentowaniaSprzedaz", System.Data.SqlDbType.Int).Value = (object)kh_DomyslnaFormaDokumentowaniaSprzedaz ?? DBNull.Value;
                cmd.ExecuteNonQuery();
			    fl = true;
		    }
		    catch (SqlException err)
		    {
			    // Only SqlException is caught here. Other exceptions, such as the
			    // InvalidOperationException from a closed connection, reach the caller.
			    errMsg = err.Message;
			    fl = false;
		    }
		    return fl;
	    }
	    /// <summary>
	    /// Zmiana danych kontrahenta
	    /// </summary>
	    /// <returns>true - jezeli wszystko ok</returns>
	    public virtual bool Zmien()
	    {
		    bool fl = true;
		    // Zero has two meanings here. For kh_idgrupa, kh_cena and kh_idrabat, and for the text
		    // '0' in both kh_nranalitykad and kh_nranalitykao, it keeps the stored value. For
		    // kh_idodbiorca, kh_idformap, kh_idkategoriakh, kh_idewvatsp, kh_idewvatspkateg,
		    // kh_idewvatzak, kh_idewvatzakkateg and both kh_idrachkateg columns, it writes NULL.
		    // Example: kh_IdGrupa=0 with kh_IdKategoriaKH=0 keeps the group and clears the
		    // category.
		    string updCmdText = "Update kh__Kontrahent set kh_Imie=@kh_Imie, kh_Nazwisko=@kh_Nazwisko, kh_Osoba=@kh_Osoba, kh_GaduGadu=@kh_GaduGadu, kh_Skype=@kh_Skype, kh_symbol=@kh_symbol, kh_rodzaj=@kh_rodzaj, kh_regon=@kh_regon, kh_idodbiorca = case when @kh_idodbiorca=0 then NULL else @kh_idodbiorca end, kh_kontakt=@kh_kontakt, kh_pesel=@kh_pesel, kh_nrdowodu=@kh_nrdowodu, kh_datawyd=@kh_datawyd, kh_organwyd=@kh_organwyd, kh_centrumaut=@kh_centrumaut, kh_instkredytowa=@kh_instkredytowa, kh_prefkontakt=@kh_prefkontakt, kh_www=@kh_www, kh_email=@kh_email, kh_idgrupa= case when @kh_idgrupa=0 then kh_idgrupa else @kh_idgrupa end, kh_idformap = case when @kh_idformap=0 then NULL else @kh_idformap end, kh_cena= case when @kh_cena=0 then kh_cena else @kh_cena end, kh_platodroczone=@kh_platodroczone, kh_odbdet=@kh_odbdet, kh_idrabat= case when @kh_idrabat=0 then kh_idrabat else @kh_idrabat end, kh_maxdokkred=@kh_maxdokkred, kh_maxwartdokkred=@kh_maxwartdokkred, kh_maxwartkred=@kh_maxwartkred, kh_maxdnisp=@kh_maxdnisp, kh_nranalitykad = case when @kh_nranalitykad='0' then kh_nranalitykad else @kh_nranalitykad end, kh_nranalitykao=case when @kh_nranalitykao='0' then kh_nranalitykao else @kh_nranalitykao end,kh_uwagi=@kh_uwagi, kh_zgodado=@kh_zgodado, kh_idosobado=@kh_idosobado, kh_zgodamark=@kh_zgodamark, kh_zgodaemail=@kh_zgodaemail, kh_czykomunikat=@kh_czykomunikat, kh_komunikat=@kh_komunikat, kh_komunikatzawsze=@kh_komunikatzawsze, kh_komunikatod=@kh_komunikatod, kh_pole1=@kh_pole1, kh_pole2=@kh_pole2, kh_pole3=@kh_pole3, kh_pole4=@kh_pole4, kh_pole5=@kh_pole5, kh_pole6=@kh_pole6, kh_pole7=@kh_pole7, kh_pole8=@kh_pole8, kh_jednorazowy=@kh_jednorazowy, kh_pracownik=@kh_pracownik, kh_zablokowany=@kh_zablokowany, kh_adreskoresp=@kh_adreskoresp,kh_adresdostawy=@kh_adresdostawy, kh_upowaznienievat=@kh_upowaznienievat, kh_datavat=@kh_datavat, kh_osobavat=@kh_osobavat,kh_prockarta=@kh_prockarta, kh_prockredyt=@kh_prockredyt, kh_procgotowka=@kh_procgotowka, kh_procpozostalo=@kh_procpozostalo, kh_procprzelew=@kh_procprzelew,kh_idkategoriakh=case when @kh_idkategoriakh=0 then NULL else @kh_idkategoriakh end, kh_idewvatsp = case when @kh_idewvatsp=0 then NULL else @kh_idewvatsp end,kh_ewvatspmcodliczenia=@kh_ewvatspmcodliczenia,kh_idewvatspkateg=case when @kh_idewvatspkateg=0 then NULL else @kh_idewvatspkateg end, kh_idewvatzak=case when @kh_idewvatzak=0 then null else @kh_idewvatzak end, kh_ewvatzakrodzaj=@kh_ewvatzakrodzaj, kh_ewvatzaksposobodliczenia=@kh_ewvatzaksposobodliczenia,kh_ewvatzakmcodliczenia=@kh_ewvatzakmcodliczenia,kh_idewvatzakkateg= case when @kh_idewvatzakkateg=0 then NULL else @kh_idewvatzakkateg end,kh_idrachkategprzychod=case when @kh_idrachkategprzychod=0 then NULL else @kh_idrachkategprzychod end, kh_idrachkategrozchod= case when @kh_idrachkategrozchod=0 then NULL else @kh_idrachkategrozchod end, kh_transakcjavatsp=@kh_transakcjavatsp, kh_transakcjavatzak=@kh_transakcjavatzak, kh_podvatzarejestrowanywue=@kh_podvatzarejestrowanywue,kh_datawaznoscivat=@kh_datawaznoscivat, kh_opisoperacji=@kh_opisoperacji, kh_platprzelew=@kh_platprzelew, kh_DomyslnaFormaDokumentowaniaSprzedaz=@kh_DomyslnaFormaDokumentowaniaSprzedaz Where kh_id=@kh_id";
		    try
		    {
				// Every parameter is declared first and filled by name further down. The command
				// is rebuilt each time, so it uses the connection and transaction current at this
				// call.
				updCmd = new SqlCommand(updCmdText, conn);
			    updCmd.Transaction = this.trans;
			    updCmd.Parameters.Add("@kh_id", System.Data.SqlDbType.Int);
			    updCmd.Parameters.Add("@kh_symbol", System.Data.SqlDbType.NVarChar ,   20);
			    updCmd.Parameters.Add("@kh_rodzaj", System.Data.SqlDbType.Int);
			    updCmd.Parameters.Add("@kh_regon", System.Data.SqlDbType.NVarChar ,   20);
			    updCmd.Parameters.Add("@kh_idodbiorca", System.Data.SqlDbType.Int);
			    updCmd.Parameters.Add("@kh_kontakt", System.Data.SqlDbType.VarChar ,   60);
			    updCmd.Parameters.Add("@kh_pesel", System.Data.SqlDbType.NVarChar ,   11);
			    updCmd.Parameters.Add("@kh_nrdowodu", System.Data.SqlDbType.NVarChar ,   20);
			    updCmd.Parameters.Add("@kh_datawyd", System.Data.SqlDbType.DateTime);
			    updCmd.Parameters.Add("@kh_organwyd", System.Data.SqlDbType.NVarChar ,   255);
			    updCmd.Parameters.Add("@kh_centrumaut", SqlDbType.Bit);
			    updCmd.Parameters.Add("@kh_instkredytowa", SqlDbType.Bit);
			    updCmd.Parameters.Add("@kh_prefkontakt", System.Data.SqlDbType.NVarChar ,   50);
			    updCmd.Parameters.Add("@kh_www", System.Data.SqlDbType.NVarChar ,   255);
			    updCmd.Parameters.Add("@kh_email", System.Data.SqlDbType.NVarChar ,   255);
			    updCmd.Parameters.Add("@kh_idgrupa", System.Data.SqlDbType.Int);
			    updCmd.Parameters.Add("@kh_idformap", System.Data.SqlDbType.Int);
			    updCmd.Parameters.Add("@kh_cena", System.Data.SqlDbType.Int);
				updCmd.Parameters.Add("@kh_platodroczone", SqlDbType.Bit);
			    updCmd.Parameters.Add("@kh_odbdet", SqlDbType.Bit);
			    updCmd.Parameters.Add("@kh_idrabat", System.Data.SqlDbType.Int);
			    updCmd.Parameters.Add("@kh_maxdokkred", System.Data.SqlDbType.Int).Value = this.Kh_MaxDokKred;
			    updCmd.Parameters.Add("@kh_maxwartdokkred", System.Data.SqlDbType.Money);
			    updCmd.Parameters.Add("@kh_maxwartkred", System.Data.SqlDbType.Money);
			    updCmd.Parameters.Add("@kh_maxdnisp", System.Data.SqlDbType.Int);
			    updCmd.Parameters.Add("@kh_nranalitykad", System.Data.SqlDbType.NVarChar ,   5);
			    updCmd.Parameters.Add("@kh_nranalitykao", System.Data.SqlDbType.NVarChar ,   5);
			    updCmd.Parameters.Add("@kh_uwagi", System.Data.SqlDbType.NVarChar ,   255);
			    updCmd.Parameters.Add("@kh_zgodado", SqlDbType.Bit);
			    updCmd.Parameters.Add("@kh_idosobado", System.Data.SqlDbType.Int);
			    updCmd.Parameters.Add("@kh_zgodamark", SqlDbType.Bit);
			    updCmd.Parameters.Add("@kh_zgodaemail", SqlDbType.Bit);
			    updCmd.Parameters.Add("@kh_czykomunikat", SqlDbType.Bit);
			    updCmd.Parameters.Add("@kh_komunikat", System.Data.SqlDbType.NVarChar ,   255);
			    updCmd.Parameters.Add("@kh_komunikatzawsze", SqlDbType.Bit);
			    updCmd.Parameters.Add("@kh_komunikatod", System.Data.SqlDbType.DateTime);
			    updCmd.Parameters.Add("@kh_pole1", System.Data.SqlDbType.NVarChar ,   50);
			    updCmd.Parameters.Add("@kh_pole2", System.Data.SqlDbType.NVarChar ,   50);
			    updCmd.Parameters.Add("@kh_pole3", System.Data.SqlDbType.NVarChar ,   50);
			    updCmd.Parameters.Add("@kh_pole4", System.Data.SqlDbType.NVarChar ,   50);
			    updCmd.Parameters.Add("@kh_pole5", System.Data.SqlDbType.NVarChar ,   50);
			    updCmd.Parameters.Add("@kh_pole6", System.Data.SqlDbType.NVarChar ,   50);
			    updCmd.Parameters.Add("@kh_pole7", System.Data.SqlDbType.NVarChar ,   50);
			    updCmd.Parameters.Add("@kh_pole8", System.Data.SqlDbType.NVarChar ,   50);
			    updCmd.Parameters.Add("@kh_jednorazowy", SqlDbType.Bit);
			    updCmd.Parameters.Add("@kh_pracownik", System.Data.SqlDbType.VarChar ,   60);
			    updCmd.Parameters.Add("@kh_zablokowany", SqlDbType.Bit);
			    updCmd.Parameters.Add("@kh_adreskoresp", SqlDbType.Bit);
			    updCmd.Parameters.Add("@kh_adresdostawy", SqlDbType.Bit).Value = this.Kh_AdresDostawy;
			    updCmd.Parameters.Add("@kh_upowaznienievat", SqlDbType.Bit);
			    updCmd.Parameters.Add("@kh_datavat", System.Data.SqlDbType.DateTime);
			    updCmd.Parameters.Add("@kh_osobavat", System.Data.SqlDbType.Int);
			    updCmd.Parameters.Add("@kh_prockarta", System.Data.SqlDbType.Money);
			    updCmd.Parameters.Add("@kh_prockredyt", System.Data.SqlDbType.Money);
			    updCmd.Parameters.Add("@kh_procgotowka", System.Data.SqlDbType.Money);
			    updCmd.Parameters.Add("@kh_procpozostalo", System.Data.SqlDbType.Money);
			    updCmd.Parameters.Add("@kh_procprzelew", System.Data.SqlDbType.Money);
			    updCmd.Parameters.Add("@kh_idkategoriakh", System.Data.SqlDbType.Int);
			    updCmd.Parameters.Add("@kh_idewvatsp", System.Data.SqlDbType.Int);
			    updCmd.Parameters.Add("@kh_ewvatspmcodliczenia", System.Data.SqlDbType.Int);
			    updCmd.Parameters.Add("@kh_idewvatspkateg", System.Data.SqlDbType.Int);
			    updCmd.Parameters.Add("@kh_idewvatzak", System.Data.SqlDbType.Int);
			    updCmd.Parameters.Add("@kh_ewvatzakrodzaj", System.Data.SqlDbType.Int);
			    updCmd.Parameters.Add("@kh_ewvatzaksposobodliczenia", System.Data.SqlDbType.Int);
			    updCmd.Parameters.Add("@kh_ewvatzakmcodliczenia", System.Data.SqlDbType.Int);
			    updCmd.Parameters.Add("@kh_idewvatzakkateg", System.Data.SqlDbType.Int);
			    updCmd.Parameters.Add("@kh_idrachkategprzychod", System.Data.SqlDbType.Int).Value = this.Kh_IdRachKategPrzychod;
			    updCmd.Parameters.Add("@kh_idrachkategrozchod", System.Data.SqlDbType.Int);
			    updCmd.Parameters.Add("@kh_transakcjavatsp", System.Data.SqlDbType.Int);
			    updCmd.Parameters.Add("@kh_transakcjavatzak", System.Data.SqlDbType.Int);
			    updCmd.Parameters.Add("@kh_podvatzarejestrowanywue", SqlDbType.Bit);
			    updCmd.Parameters.Add("@kh_datawaznoscivat", System.Data.SqlDbType.DateTime);
			    updCmd.Parameters.Add("@kh_opisoperacji", System.Data.SqlDbType.NVarChar ,   255);
			    updCmd.Parameters.Add("@kh_platprzelew", SqlDbType.Bit);
			    updCmd.Parameters.Add("@kh_GaduGadu", System.Data.SqlDbType.VarChar ,   20);
			    updCmd.Parameters.Add("@kh_Skype", System.Data.SqlDbType.VarChar ,   255);
			    updCmd.Parameters.Add("@kh_Osoba", System.Data.SqlDbType.Bit );
			    updCmd.Parameters.Add("@kh_Imie", System.Data.SqlDbType.VarChar , 20);
			    updCmd.Parameters.Add("@kh_Nazwisko", System.Data.SqlDbType.VarChar , 51);
                updCmd.Parameters.Add("@kh_DomyslnaFormaDokumentowaniaSprzedaz", System.Data.SqlDbType.Int).Value = (object)kh_DomyslnaFormaDokumentowaniaSprzedaz ?? DBNull.Value;
			    updCmd.Parameters["@kh_id"].Value = kh_Id;
			    updCmd.Parameters["@kh_symbol"].Value = kh_Symbol;
			    updCmd.Parameters["@kh_rodzaj"].Value = kh_Rodzaj;
			    updCmd.Parameters["@kh_regon"].Value = kh_REGON;
			    updCmd.Parameters["@kh_idodbiorca"].Value = kh_IdOdbiorca;
			    updCmd.Parameters["@kh_kontakt"].Value = kh_Kontakt;
			    updCmd.Parameters["@kh_pesel"].Value = kh_PESEL;
			    updCmd.Parameters["@kh_nrdowodu"].Value = kh_NrDowodu;
			    updCmd.Parameters["@kh_datawyd"].Value = kh_DataWyd;
			    updCmd.Parameters["@kh_organwyd"].Value = kh_OrganWyd;
			    updCmd.Parameters["@kh_centrumaut"].Value = kh_CentrumAut;
			    updCmd.Parameters["@kh_instkredytowa"].Value = kh_InstKredytowa;
			    updCmd.Parameters["@kh_prefkontakt"].Value = kh_PrefKontakt;
			    updCmd.Parameters["@kh_www"].Value = kh_WWW;
			    updCmd.Parameters["@kh_email"].Value = kh_EMail;
			    updCmd.Parameters["@kh_idgrupa"].Value = kh_IdGrupa;
			    updCmd.Parameters["@kh_idformap"].Value = kh_IdFormaP;
			    updCmd.Parameters["@kh_cena"].Value = kh_Cena;
			    updCmd.Parameters["@kh_platodroczone"].Value = kh_PlatOdroczone;
			    updCmd.Parameters["@kh_odbdet"].Value = kh_OdbDet;
			    updCmd.Parameters["@kh_idrabat"].Value = kh_IdRabat;
			    updCmd.Parameters["@kh_maxdokkred"].Value = kh_MaxDokKred;
			    updCmd.Parameters["@kh_maxwartdokkred"].Value = kh_MaxWartDokKred;
			    updCmd.Parameters["@kh_maxwartkred"].Value = kh_MaxWartKred;
			    updCmd.Parameters["@kh_maxdnisp"].Value = kh_MaxDniSp;
			    updCmd.Parameters["@kh_nranalitykad"].Value = kh_NrAnalitykaD;
			    updCmd.Parameters["@kh_nranalitykao"].Value = kh_NrAnalitykaO;
			    updCmd.Parameters["@kh_uwagi"].Value = kh_Uwagi;
			    updCmd.Parameters["@kh_zgodado"].Value = kh_ZgodaDO;
			    updCmd.Parameters["@kh_idosobado"].Value = kh_IdOsobaDO;
			    updCmd.Parameters["@kh_zgodamark"].Value = kh_ZgodaMark;
			    updCmd.Parameters["@kh_zgodaemail"].Value = kh_ZgodaEMail;
			    updCmd.Parameters["@kh_czykomunikat"].Value = kh_CzyKomunikat;
			    updCmd.Parameters["@kh_komunikat"].Value = kh_Komunikat;
			    updCmd.Parameters["@kh_komunikatzawsze"].Value = kh_KomunikatZawsze;
			    updCmd.Parameters["@kh_komunikatod"].Value = kh_KomunikatOd;
			    updCmd.Parameters["@kh_pole1"].Value = kh_Pole1;
			    updCmd.Parameters["@kh_pole2"].Value = kh_Pole2;
			    updCmd.Parameters["@kh_pole3"].Value = kh_Pole3;
			    updCmd.Parameters["@kh_pole4"].Value = kh_Pole4;
			    updCmd.Parameters["@kh_pole5"].Value = kh_Pole5;
			    updCmd.Parameters["@kh_pole6"].Value = kh_Pole6;
			    updCmd.Parameters["@kh_pole7"].Value = kh_Pole7;
			    updCmd.Parameters["@kh_pole8"].Value = kh_Pole8;
			    updCmd.Parameters["@kh_jednorazowy"].Value = kh_Jednorazowy;
			    updCmd.Parameters["@kh_pracownik"].Value = kh_Pracownik;
			    updCmd.Parameters["@kh_zablokowany"].Value = kh_Zablokowany;
			    updCmd.Parameters["@kh_adreskoresp"].Value = kh_AdresKoresp;
			    updCmd.Parameters["@kh_adresdostawy"].Value = kh_AdresDostawy;

			    updCmd.Parameters["@kh_upowaznienievat"].Value = kh_UpowaznienieVAT;
			    updCmd.Parameters["@kh_datavat"].Value = kh_DataVAT;
			    updCmd.Parameters["@kh_osobavat"].Value = kh_OsobaVAT;
			    updCmd.Parameters["@kh_prockarta"].Value = kh_ProcKarta;
			    updCmd.Parameters["@kh_prockredyt"].Value = kh_ProcKredyt;
			    updCmd.Parameters["@kh_procgotowka"].Value = kh_ProcGotowka;
			    updCmd.Parameters["@kh_procpozostalo"].Value = kh_ProcPozostalo;
			    updCmd.Parameters["@kh_procprzelew"].Value = kh_ProcPrzelew;
			    updCmd.Parameters["@kh_idkategoriakh"].Value = kh_IdKategoriaKH;
			    updCmd.Parameters["@kh_idewvatsp"].Value = kh_IdEwVATSp;
			    updCmd.Parameters["@kh_ewvatspmcodliczenia"].Value = kh_EwVATSpMcOdliczenia;
			    updCmd.Parameters["@kh_idewvatspkateg"].Value = kh_IdEwVATSpKateg;
			    updCmd.Parameters["@kh_idewvatzak"].Value = kh_IdEwVATZak;
			    updCmd.Parameters["@kh_ewvatzakrodzaj"].Value = kh_EwVATZakRodzaj;
			    updCmd.Parameters["@kh_ewvatzaksposobodliczenia"].Value = kh_EwVATZakSposobOdliczenia;
			    updCmd.Parameters["@kh_ewvatzakmcodliczenia"].Value = kh_EwVATZakMcOdliczenia;
			    updCmd.Parameters["@kh_idewvatzakkateg"].Value = kh_IdEwVATZakKateg;
			    updCmd.Parameters["@kh_idrachkategprzychod"].Value = kh_IdRachKategPrzychod;
			    updCmd.Parameters["@kh_idrachkategrozchod"].Value = kh_IdRachKategRozchod;
			    updCmd.Parameters["@kh_transakcjavatsp"].Value = kh_TransakcjaVATSp;
			    updCmd.Parameters["@kh_transakcjavatzak"].Value = kh_TransakcjaVATZak;
			    updCmd.Parameters["@kh_podvatzarejestrowanywue"].Value = kh_PodVATZarejestrowanyWUE;
			    updCmd.Parameters["@kh_datawaznoscivat"].Value = kh_DataWaznosciVAT;
			    updCmd.Parameters["@kh_opisoperacji"].Value = kh_OpisOperacji;
			    updCmd.Parameters["@kh_platprzelew"].Value = kh_PlatPrzelew;
			    updCmd.Parameters["@kh_GaduGadu"].Value = kh_GaduGadu;
			    updCmd.Parameters["@kh_Skype"].Value = kh_Skype;
			    updCmd.Parameters["@kh_Osoba"].Value = kh_Osoba;
			    updCmd.Parameters["@kh_Imie"].Value = kh_Imie;
			    updCmd.Parameters["@kh_Nazwisko"].Value = kh_Nazwisko;
			    // The affected-row count is not checked, so a kh_Id that matches no row still
			    // leads to a true result.
			    updCmd.ExecuteNonQuery();
			    fl = true;
		    }
		    catch (Exception err)
		    {
			    // Unlike Dodaj, this catches every exception type, so connection problems also
			    // come back as false with errMsg set.
			    errMsg = err.Message;
			    fl = false;
		    }
		    return fl;
	    }

	    public void GetFormaPlatnosci(string Forma)
	    {
		    // Clears errMsg first, so after this call ErrMsg reflects only this lookup.
		    errMsg = string.Empty;
		    try
		    {
			    // Looks up the payment form by exact fp_Nazwa. When no row matches, the loop never
			    // runs and every field keeps its value.
			    using (SqlCommand cmd = new SqlCommand("Select * from sl_FormaPlatnosci Where fp_Nazwa=@nazwa", this.conn))
			    {
				    cmd.Transaction = this.trans;
				    cmd.Parameters.Add("@nazwa", SqlDbType.NVarChar, 50).Value = Forma;
				    using (DataTable dt = new DataTable())
				    {
					    using (SqlDataAdapter adap = new SqlDataAdapter(cmd))
					    {
						    adap.Fill(dt);
						    // When several rows share the name, each one overwrites the previous,
						    // so the last row read wins.
						    foreach (DataRow r in dt.Rows)
						    {
							    int fp_Id = 0;
							    int fp_Typ = 0;
							    // A NULL column prints as an empty string, so TryParse fails and
							    // leaves 0 in fp_Id or fp_Typ.
							    int.TryParse(r["fp_Id"].ToString(), out fp_Id);
							    int.TryParse(r["fp_Typ"].ToString(), out fp_Typ);
							    this.Kh_IdFormaP = fp_Id;
							    // The type moves the whole 100 percent into one field and zeroes
							    // the other four: 0 gives kh_ProcPozostalo, 1 gives Kh_ProcKarta,
							    // and 3 gives kh_ProcKredyt. Any other type changes only
							    // Kh_IdFormaP and keeps the previous split, for example the
							    // default 100 in Kh_ProcGotowka.
							    switch (fp_Typ)
							    {
							    case 0:
								    this.Kh_ProcGotowka = decimal.Zero;
								    this.kh_ProcPozostalo = decimal.Zero;
								    this.Kh_ProcKarta = decimal.Zero;
								    this.kh_ProcKredyt = decimal.Zero;
								    this.kh_ProcPozostalo = 100m;
								    this.kh_ProcPrzelew = decimal.Zero;
								    break;
							    case 1:
								    this.Kh_ProcGotowka = decimal.Zero;
								    this.kh_ProcPozostalo = decimal.Zero;
								    this.kh_ProcKredyt = decimal.Zero;
								    this.kh_ProcPrzelew = decimal.Zero;
								    this.kh_ProcPozostalo = decimal.Zero;
								    this.Kh_ProcKarta = 100m;
								    break;
							    case 3:
								    this.Kh_ProcGotowka = decimal.Zero;
								    this.kh_ProcPozostalo = decimal.Zero;
								    this.Kh_ProcKarta = decimal.Zero;
								    this.kh_ProcPrzelew = decimal.Zero;
								    this.kh_ProcPozostalo = decimal.Zero;
								    this.kh_ProcKredyt = 100m;
								    break;
							    }
						    }
					    }
				    }
			    }
		    }
		    catch (Exception err)
		    {
				// błąd kontrahenta
				errMsg = err.Message;
				return;
		    }
	    }

	    public static DaneTransakcji GetTransaction(int kontrahent, SqlConnection _conn, SqlTransaction _trans)
        {
	        DaneTransakcji data = new DaneTransakcji();
	        // These starting values are what the caller gets when no row qualifies or anything
	        // throws, because the catch below is empty.
	        data.Country = 0;
	        data.IsCompany = false;
	        DataTable dt = new DataTable();
	        try
	        {	
                // Rows come back only for address type 11 of this customer, and only while that
                // customer's kh_AdresDostawy is '1'. A NULL adr_IdPanstwo comes back as 1, and
                // kh_Osoba = 1 maps to isCompany 0. The alias Coutry is the key read below, so
                // both spellings must stay the same.
                SqlCommand cmd = new SqlCommand(("Select ISNULL(adr_IdPanstwo, 1)  as Coutry, " +
                    "case when kh_Osoba = 1 then 0 else 1 end as isCompany from adr__Ewid Inner JOIN kh__Kontrahent on (kh_Id = adr_IdObiektu) " +
                    "Where adr_TypAdresu=@adr_TypAdresu and adr_IdObiektu=@adr_IdObiektu and " +
                    "(Select TOP 1 Kh_AdresDostawy from [dbo].[kh__Kontrahent] where kh_id= @adr_IdObiektu)='1'"), _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@adr_TypAdresu", System.Data.SqlDbType.Int).Value = 11;
		        cmd.Parameters.Add("@adr_IdObiektu", System.Data.SqlDbType.Int).Value = kontrahent;
                SqlDataAdapter adap = new SqlDataAdapter(cmd);
                adap.Fill(dt);
                // If several addresses qualify, the last row read sets Country and IsCompany.
                foreach (DataRow rw in dt.Rows)
                {
                    int isCompany = 0;
                    int Coutry = 0;
                    // A value that fails to parse leaves 0. That gives IsCompany false, or Country
                    // 0 for the caller.
                    int.TryParse(rw["isCompany"].ToString(),out isCompany);
                    int.TryParse(rw["Coutry"].ToString(), out Coutry);
                    data.Country = Coutry;
                    data.IsCompany = isCompany == 1;
                }
	       }
           catch (Exception)
	       {
	       }
	       finally
	       {
		        dt = null;
	       }

	        return data;
        }

	    public static long KodKontrahenta(string _kod, SqlConnection _conn, SqlTransaction _trans)
	    {
		    long kod = 0;
		    // Returns the kh_Id stored for the symbol. With no matching row, ExecuteScalar returns
		    // null and ToString throws, so a missing symbol and any database error both give -1.
		    try
		    {
			    SqlCommand cmd = new SqlCommand("Select IsNULL(kh_Id,0) from kh__Kontrahent Where kh_Symbol=@Symbol", _conn);
			    cmd.Transaction = _trans;
			    cmd.CommandType = CommandType.Text;
			    cmd.Parameters.Add("@Symbol", System.Data.SqlDbType.NVarChar).Value = _kod;
			    cmd.ExecuteNonQuery();
			    string idKontrahenta = cmd.ExecuteScalar().ToString();
			    kod = System.Convert.ToInt64(idKontrahenta);
		    }
		    catch
		    {
			    kod = -1;
		    }
		    return kod;
	    }

	    public long KodKontrahentaPrepare(string _kod)
	    {
		    long kod = 0;
		    try
		    {
			    // Depends on Prepare having built kodCmd on an open connection. Otherwise the
			    // parameter lookup or the execution throws, and -1 comes back with errMsg set.
			    kodCmd.Parameters["@Symbol"].Value = _kod;
			    object idKontrahenta = kodCmd.ExecuteScalar();
			    // Null means no row has this symbol. This path returns -1 without touching errMsg,
			    // which is how a caller can tell "not found" apart from a database error.
			    if (idKontrahenta != null)
			    {
				    kod = System.Convert.ToInt64(idKontrahenta.ToString());
			    }
			    else
			    {
				    kod = -1;
			    }
		    }
		    catch (Exception err)
		    {
			    kod = -1;
			    this.errMsg = err.Message;
		    }
		    return kod;
	    }
        public long NazwaKontrahentaPrepare(string _nazwa)
        {
            long kod = 0;
            try
            {
                // A name with no address row makes ExecuteScalar return null, and ToString then
                // throws. The result is -1 with errMsg holding that exception's message, so here
                // -1 does not separate "not found" from a failure the way KodKontrahentaPrepare
                // does.
                nazwaCmd.Parameters["@Nazwa"].Value = _nazwa;
                string idKontrahenta = nazwaCmd.ExecuteScalar().ToString();
                kod = System.Convert.ToInt64(idKontrahenta);
            }
            catch (Exception err)
            {
                kod = -1;
                this.errMsg = err.Message;
            }
            return kod;
        }
        public static decimal GetRabat(long _kontrahent, SqlConnection _conn, SqlTransaction _trans)
	    {
		    decimal rabat = 0;
		    try
		    {
			    // This is an inner join. A missing customer, a NULL kh_IdRabat, or an id with no
			    // sl_Rabat row gives no row. ExecuteScalar then returns null, ToString throws, and
			    // the catch returns 0, the same result as a stored 0 percent.
			    SqlCommand cmd = new SqlCommand("select ISNULL(rt_Procent, 0) " +
				    "from sl_Rabat R join kh__Kontrahent K on R.rt_id=K.kh_IdRabat " +
				    "where K.kh_Id=@kontrahent", _conn);
			    cmd.Transaction = _trans;
			    cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@kontrahent", SqlDbType.BigInt).Value = _kontrahent;
                // The text is produced and parsed under the same current culture, so the decimal
                // separator matches, and a value such as 12.5 survives the round trip.
                decimal.TryParse(cmd.ExecuteScalar().ToString(), out rabat);
		    }			
		    catch
		    {
			    rabat = 0;
		    }
		    finally
		    {
		    }
		    return rabat;
	    }

	    public static int GetPoziom(long _kontrahent, SqlConnection _conn, SqlTransaction _trans)
	    {
		    int poziom = 0;
		    try
		    {
			    // Returns the stored kh_Cena, with NULL shown as 0 through ISNULL. Since Dodaj
			    // stores values below 1 as NULL, such a customer reads back as 0, as does a
			    // missing customer whose null scalar throws on ToString.
			    SqlCommand cmd = new SqlCommand("select ISNULL(kh_Cena, 0) " +
				    "from kh__Kontrahent where kh_Id=@kontrahent", _conn);
			    cmd.Transaction = _trans;
			    cmd.CommandType = CommandType.Text;
			    cmd.Parameters.Add("@kontrahent", SqlDbType.BigInt).Value = _kontrahent;
			    int.TryParse(cmd.ExecuteScalar().ToString(), out poziom);
		    }
		    catch
		    {
			    poziom = 0;
		    }
		    finally
		    {
		    }
		    return poziom;
        }

	    public static string GetMail(long _kontrahent, SqlConnection _conn, SqlTransaction _trans)
	    {
		    string mail = string.Empty;
		    try
		    {
			    // A NULL kh_Email comes back as DBNull, whose ToString is empty. A missing
			    // customer makes ExecuteScalar return null, ToString throws, and the catch returns
			    // the same empty string.
			    SqlCommand cmd = new SqlCommand("select TOP 1 kh_Email " +
				    "from kh__Kontrahent where kh_Id=@kontrahent", _conn);
			    cmd.Transaction = _trans;
			    cmd.CommandType = CommandType.Text;
			    cmd.Parameters.Add("@kontrahent", SqlDbType.BigInt).Value = _kontrahent;
			    mail = cmd.ExecuteScalar().ToString();
		    }
		    catch
		    {
			    mail = string.Empty;
		    }
		    finally
		    {
		    }
		    return mail;
	    }

	    public static int GetIdGrupy(string _grupa, SqlConnection _conn, SqlTransaction _trans)
	    {
		    int id = 0;
		    // Resolves a group by exact name first and, if that gives 0, by treating the same text
		    // as an id. Example: "5" with no group named "5" returns 5 when grk_Id 5 exists. SQL
		    // Server converts the nvarchar parameter to the int column type, so non-numeric text
		    // makes the second query fail, and the catch returns 0.
		    try
		    {
				// grupa wg nazwy
				SqlCommand cmd = new SqlCommand("Select grk_Id from sl_GrupaKh Where grk_Nazwa=@grupa", _conn);
				cmd.Transaction = _trans;
				cmd.CommandType = CommandType.Text;
				cmd.Parameters.Add("@grupa", SqlDbType.NVarChar, 30).Value = _grupa;
				object idGrupy = cmd.ExecuteScalar();
				// Both cases are checked. Null means no row matched, and DBNull means a row
				// matched but its grk_Id is NULL; either way id stays 0.
				if (idGrupy != null && idGrupy != DBNull.Value)
				{
					int.TryParse(idGrupy.ToString(), out id);
				}
				if (id == 0)
				{
					// grupa wg identyfikatora
					SqlCommand cmd2 = new SqlCommand("Select grk_Id from sl_GrupaKh Where grk_Id=@grupa", _conn);
					cmd2.Transaction = _trans;
					cmd2.CommandType = CommandType.Text;
					cmd2.Parameters.Add("@grupa", SqlDbType.NVarChar, 30).Value = _grupa;
					idGrupy = cmd2.ExecuteScalar();
					if (idGrupy != null && idGrupy != DBNull.Value)
					{
						int.TryParse(idGrupy.ToString(), out id);
					}
				}
		    }
		    catch
		    {
			    id = 0;
		    }
		    finally
		    {

		    }
		    return id;
	    }

	    public static KontrahentPlatnosc GetIdFormaP(long _kontrahent, SqlConnection _conn, SqlTransaction _trans)
	    {
            // The object is returned as constructed when no row matches or anything throws,
            // because the catch below is empty.
            KontrahentPlatnosc data = new KontrahentPlatnosc();
            DataTable dt;
		    try
		    {
			    dt = new DataTable();
			    // ISNULL turns each NULL into 0, so the conversions below see "0" or "False"
			    // instead of an empty string. Convert.ToInt32 and Convert.ToDecimal would throw on
			    // an empty string.
			    SqlCommand cmd = new SqlCommand("select TOP 1 ISNULL(kh_IdFormaP, 0) as kh_IdFormaP " +
                ", ISNULL(kh_ProcGotowka,0) as kh_ProcGotowka" +
                ", ISNULL(kh_ProcKarta,0) as kh_ProcKarta" +
                ", ISNULL(kh_ProcKredyt ,0) as kh_ProcKredyt" +
                " , ISNULL(kh_ProcPrzelew,0) as kh_ProcPrzelew" +
                ", ISNULL(kh_ProcPozostalo,0) as kh_ProcPozostalo" +
                ", ISNULL(kh_PlatOdroczone,0) as kh_PlatOdroczone" +
                " from kh__Kontrahent where kh_Id=@kontrahent", _conn);
			    cmd.Transaction = _trans;
			    cmd.CommandType = CommandType.Text;
			    cmd.Parameters.Add("@kontrahent", SqlDbType.BigInt).Value = _kontrahent;
			    SqlDataAdapter adap = new SqlDataAdapter(cmd);
			    adap.Fill(dt);
			    // TOP 1 returns at most one row, so this loop runs zero or one time.
			    foreach (DataRow dr in dt.Rows)
			    {
					// identyfikator formy platnosci;
                    // oraz procentowy rozkład płatności
                    data.kh_IdFormaP = System.Convert.ToInt32(dr["kh_IdFormaP"].ToString());
                    data.kh_ProcGotowka = System.Convert.ToDecimal(dr["kh_ProcGotowka"].ToString());
                    data.kh_ProcKarta = System.Convert.ToDecimal(dr["kh_ProcKarta"].ToString());
                    data.kh_ProcPrzelew = System.Convert.ToDecimal(dr["kh_ProcPrzelew"].ToString());
                    data.kh_ProcPozostalo = System.Convert.ToDecimal(dr["kh_ProcPozostalo"].ToString());
                    // Convert.ToBoolean accepts the "True" or "False" text that a bit column
                    // prints.
                    data.kh_PlatOdroczone = System.Convert.ToBoolean(dr["kh_PlatOdroczone"].ToString());
			    }
		    }
		    catch (Exception)
		    {
				// brak identyfikator 
		    }
		    finally
		    {
			    dt = null;
		    }
		    return data;
	    }

	    /// <summary>
	    /// Przypisanie do obiektu danych kontrahenta
	    /// </summary>
	    /// <param name="_id">identyfikator</param>
	    /// <param name="_kontra">obiek kontrahent ktory przyjmie dane</param>
	    public static void Przypisz(int _id, Kontrahent _kontra, SqlConnection _conn, SqlTransaction _trans, string _errMsg)
	    {
		    DataSet ds;
		    // Loads the row whose kh_Id equals _id and copies each column into _kontra when a
		    // property has the same name, ignoring case. Properties with no matching column keep
		    // their values, and no row leaves _kontra untouched. With a row found and _kontra
		    // null, SetValue throws and control ends in the catch.
		    try
		    {
			    ds = new DataSet();
			    SqlCommand cmd = new SqlCommand("Select * from kh__kontrahent Where kh_Id=@id", _conn);
			    cmd.Transaction = _trans;
			    cmd.Parameters.Add("@id", System.Data.SqlDbType.Int).Value = _id;
			    SqlDataAdapter adapter = new SqlDataAdapter(cmd);
			    adapter.Fill(ds, "kontrahent");
			    System.Type t = typeof(Kontrahent);
			    foreach (DataRow row in ds.Tables["kontrahent"].Rows)
			    {
				    foreach (DataColumn column in ds.Tables["kontrahent"].Columns)
				    {
					    // The property list is fetched again for each column. Matching is a plain
					    // lower-case name comparison; for example, column kh_Id matches property
					    // Kh_Id.
					    PropertyInfo[] propInfos = t.GetProperties();
					    if (propInfos != null)
					    {
						    foreach (PropertyInfo propInfo in propInfos)
						    {
							    if (propInfo.Name.ToLower() == column.ColumnName.ToLower())
							    {
								    string typ = propInfo.PropertyType.Name;
								    // Dispatch is on the CLR type name. A NULL column prints as an
								    // empty string, so the cases below turn it into 0, "", false
								    // or 1753-01-01. Types without a case, such as the nullable
								    // int property (named Nullable`1), fall to default and keep
								    // their current value.
								    switch (typ)
								    {
								    case "Int16":
									    int i_val = 0;
									    int.TryParse(row[column.ColumnName].ToString(), out i_val);
									    propInfo.SetValue(_kontra, i_val, null);
									    break;
								    case "Int32":
									    int i_val1 = 0;
									    int.TryParse(row[column.ColumnName].ToString(), out i_val1);
									    propInfo.SetValue(_kontra, i_val1, null);
									    break;
								    case "Int64":
									    int i_val2 = 0;
									    int.TryParse(row[column.ColumnName].ToString(), out i_val2);
									    propInfo.SetValue(_kontra, i_val2, null);
									    break;
								    // The text is copied as printed, so a NULL column becomes an
								    // empty string rather than null.
								    case "String":
									    propInfo.SetValue(_kontra, row[column.ColumnName].ToString(), null);
									    break;
								    case "Decimal":
									    decimal d_val = 0;
									    decimal.TryParse(row[column.ColumnName].ToString(), out d_val);
									    propInfo.SetValue(_kontra, d_val, null);
									    break;
								    case "bool":
									    bool b_val = false;
									    bool.TryParse(row[column.ColumnName].ToString(), out b_val);
									    propInfo.SetValue(_kontra, b_val, null);
									    break;
								    // bool.TryParse accepts the "True" or "False" text of a bit
								    // column. An empty string from NULL fails to parse and leaves
								    // false.
								    case "Boolean":
									    bool b_val1 = false;
									    bool.TryParse(row[column.ColumnName].ToString(), out b_val1);
									    propInfo.SetValue(_kontra, b_val1, null);
									    break;
								    case "DateTime":
									    DateTime today;
									    // An empty value, or one whose text contains "0001",
									    // becomes 1753-01-01, the lowest SQL Server datetime. This
									    // keeps the field within range when Zmien sends it back.
									    if (row[column.ColumnName].ToString() == string.Empty || row[column.ColumnName].ToString().Contains("0001"))
									    {
										    today = DateTime.Parse("1753-01-01");
										    propInfo.SetValue(_kontra, today, null);
									    }
									    else
									    {
										    // If the text does not parse, TryParse sets its out
										    // value to DateTime.MinValue, which replaces this
										    // 2000-01-01 start value.
										    DateTime t_val = DateTime.Parse("2000-01-01");
										    DateTime.TryParse(row[column.ColumnName].ToString(), out t_val);
										    propInfo.SetValue(_kontra, t_val, null);
									    }
									    break;
								    case "Byte[]":
									    // DBNull prints as an empty string, so a NULL binary
									    // column sets the property to null. Otherwise the cell is
									    // cast to byte[], which is how binary and varbinary
									    // columns arrive in a DataRow.
									    if (row[column.ColumnName] != null && row[column.ColumnName].ToString() != string.Empty)
									    {
										    byte[] o_val = (byte[])row[column.ColumnName];
										    propInfo.SetValue(_kontra, o_val, null);
									    }
									    else
									    {
										    propInfo.SetValue(_kontra, null, null);
									    }
									    break;
								    default:
									    break;
								    }
							    }
						    }
					    }
				    }
			    }
		    }
		    catch (Exception err)
		    {
			    // _errMsg is passed by value, so the message is also kept in the customer's ErrMsg
			    // for the caller.
			    _errMsg = err.Message;
			    if (_kontra != null)
			    {
				    _kontra.errMsg = err.Message;
			    }
			    return;
		    }
		    finally
		    {
			    ds = null;
		    }
	    }
    }
}
