/*
 * Maps one row of the tw__Towar product table in a Subiekt GT database onto a mutable object and
 * writes it back. Callers set Conn and Transaction and fill the tw_ properties. They then call
 * Dodaj or Zmien, which build a fresh parameterised command on each call, or call Prepare once and
 * then DodajPrepare, ZmienPrepare and the lookup methods, which reuse the commands kept in fields
 * and only change parameter values. Narrow update methods change one or a few columns of the row
 * whose id is in Tw_id, static helpers read ids, units, conversion factors and the blocked flag
 * through a connection and transaction passed in, and a further group finds or creates rows in the
 * model, property and feature dictionaries and links a property to a feature. Most instance
 * methods catch every exception, keep its message in ErrMsg and report failure as false, 0 or -1,
 * while Wybierz and Parametry(string) let exceptions reach the caller.
 */
using System;
using System.Reflection;
using System.Data;
using System.Data.SqlClient;


namespace subiekt_api.pro
{
    /// <summary>
    /// An instance is tied to a database row only through Tw_id: every insert writes Tw_id as tw_Id
    /// and every update filters on it, and nothing in the class allocates that id, so the caller
    /// supplies it. The prepared commands, the connection, the transaction and ErrMsg belong to the
    /// instance and are shared by all calls made on it.
    /// </summary>
    public class Produkt
    {
/// <summary>
        /// Obiekt połączenia z bazą danych Subiekta GT
        /// </summary>
        private SqlConnection conn = new SqlConnection();
        /// <summary>
        /// Transakcja
        /// </summary>
        private SqlTransaction transaction = null;
        /// <summary>
        /// Komunikat błędu
        /// </summary>
        private string errMsg = string.Empty;
        /// <summary>
        /// Identyfikator towaru
        /// </summary>
        private int tw_id = 0;
        /// <summary>
        /// Flaga pokazujać czy towar jest zablokowany
        /// </summary>
        private bool tw_zablokowany = false;
        /// <summary>
        /// Pole określające rodzaj towaru
        /// </summary>
        private int tw_rodzaj = 0;
        /// <summary>
        /// Symbol towaru
        /// </summary>
        private string tw_symbol = string.Empty;
        /// <summary>
        /// Nazwa towaru
        /// </summary>
        private string tw_nazwa = string.Empty;
        /// <summary>
        /// Opis
        /// </summary>
        private string tw_opis = string.Empty;
        /// <summary>
        /// Identyfikator stawki podatkowej VAT przy sprzedaży
        /// </summary>
        private int? tw_idvatsp = 0;
        /// <summary>
        /// Identyfikator stawki podatkowej VAT przy zakupie
        /// </summary>
        private int? tw_idvatzak = 0;
        /// <summary>
        /// Określa czy przy sprzedaży cena jest bezpośrednio przyżniona do marży czy do narzutu
        /// </summary>
        private bool tw_jakprzysp = false;
        /// <summary>
        /// Podstawowa jednostka miary
        /// </summary>
        private string tw_jednmiary = string.Empty;
        /// <summary>
        /// Kod PKWiU
        /// </summary>
        private string tw_pkwiu = string.Empty;
        /// <summary>
        /// Kod SWW
        /// </summary>
        private string tw_sww = string.Empty;
        /// <summary>
        /// Poziom rabatu do zastosowania w dokumentach sprzedaży
        /// </summary>
        private int tw_idrabat = 0;
        /// <summary>
        /// Podstawowe opakowanie - domyślne opakowanie przypisywane w dokumentach sprzedaży
        /// </summary>
        private int tw_idopakowanie = 0;
        /// <summary>
        /// Określa czy towar jest przeznaczony do wyprzedaży (można zmienić cenę towaru w sposób automatyczny np. w programie POS)
        /// </summary>
        private bool tw_przezwartosc = false;        
        /// <summary>
        /// Podstawowy dostawca - dostawca, który przypisywany jest do dokumentów w apierwszej kolejności
        /// </summary>
        private int tw_idpodstdostawca = 0;
        /// <summary>
        /// Symbol produktu u dostawcy
        /// </summary>
        private string tw_dostsymbol = string.Empty;
        /// <summary>
        /// Czas dostawy
        /// </summary>
        private int tw_czasdostawy = 0;
        /// <summary>
        /// Nazwa urządzenia
        /// </summary>
        private string tw_urznazwa = string.Empty;
        /// <summary>
        /// Kod PLU
        /// </summary>
        private int tw_plu = 0;
        /// <summary>
        /// Podstawowy kod kreskowy
        /// </summary>
        private string tw_podstkodkresk = string.Empty;
        /// <summary>
        /// Typ podstawowego kodu kreskowego
        /// </summary>
        private int tw_idtypkodu = 0;
        /// <summary>
        /// Cena podawana ręcznie przy sprzedaży (określana tylko przy skoszu przypisanym do terminala)
        /// </summary>
        private bool tw_cenaotwarta = false;
        /// <summary>
        /// Cena w dokumetach jest wyliczaną ceną za kg
        /// </summary>
        private bool tw_wagaetykiet = false;
        /// <summary>
        /// Kontrola TW
        /// </summary>
        private bool tw_kontrolatw = false;
        /// <summary>
        /// Minimalny stan na magazynie dokumentowy
        /// </summary>
        private decimal tw_stanmin = 0;
        /// <summary>
        /// Jednostka stanu minimalnego
        /// </summary>
        private string tw_jednstanmin = string.Empty;
        /// <summary>
        /// Ilość dni ważności towarów
        /// </summary>
        private int tw_dniwaznosc = 0;
        /// <summary>
        /// Grupa towarowa, której przynależy produkt
        /// </summary>
        private int tw_idgrupa = 0;
        /// <summary>
        /// Adres www do informacji o produkcie
        /// </summary>
        private string tw_www = string.Empty;
        /// <summary>
        /// Określa czy towar jest widoczny w WWW
        /// </summary>
        private bool tw_sklepinternet = false;
        /// <summary>
        /// Pole własne 1
        /// </summary>
        private string tw_pole1 = string.Empty;
        /// <summary>
        /// Pole własne 2
        /// </summary>
        private string tw_pole2 = string.Empty;
        /// <summary>
        /// Pole własne 3
        /// </summary>
        private string tw_pole3 = string.Empty;
        /// <summary>
        /// Pole własne 4
        /// </summary>
        private string tw_pole4 = string.Empty;
        /// <summary>
        /// Pole własne 5
        /// </summary>
        private string tw_pole5 = string.Empty;
        /// <summary>
        /// Pole własne 6
        /// </summary>
        private string tw_pole6 = string.Empty;
        /// <summary>
        /// Pole własne 7
        /// </summary>
        private string tw_pole7 = string.Empty;
        /// <summary>
        /// Pole własne 8
        /// </summary>
        private string tw_pole8 = string.Empty;
        /// <summary>
        /// Określa czy towar jest widoczny w SkleoPOS
        /// </summary>
        private bool tw_sprzedazmobilna = false;

        /// <summary>
        /// Uwagi
        /// </summary>
        private string tw_uwagi = string.Empty;
        /// <summary>
        /// Logo
        /// </summary>
        private string tw_logo = string.Empty;
        /// <summary>
        /// Określa czy towar jest oznaczony jako usunięty w bazie danych Subiekta GT 
        /// </summary>
        private bool tw_usuniety = false;
        /// <summary>
        /// Objętość jednostki
        /// </summary>
        private decimal tw_objetosc = 0;
        /// <summary>
        /// Masa jadnego towaru w kg
        /// </summary>
        private decimal tw_masa = 0;
        /// <summary>
        /// Charakterystyka towaru. Długi opis towaru.
        /// </summary>
        private string tw_charakter = string.Empty;
        /// <summary>
        /// Jednostka zakupu
        /// </summary>
        private string tw_jednmiaryzak = string.Empty;
        /// <summary>
        /// Czy u dostawcy towar może występować z inną jadnostką
        /// </summary>
        private bool tw_jmzakinna = false;
        /// <summary>
        /// Kod towaru
        /// </summary>
        private string tw_kodtowaru = string.Empty;
        /// <summary>
        /// Kraj pochodzenia towaru
        /// </summary>
        private int tw_idkrajupochodzenia = 0;
        /// <summary>
        /// Identyfikator jednostki unifikacji miar GUS
        /// </summary>
        private int tw_idujm = 0;
        /// <summary>
        /// Jednostka sprzedaży
        /// </summary>
        private string tw_jednmiarysprz = string.Empty;
        /// <summary>
        /// Określ czy towar może wystepować ze wcześniej określonymi jednostkami miar
        /// </summary>
        private bool tw_jmsprzinna = false;
        /// <summary>
        /// Towar powiązany z serwisem aukcyjnym
        /// </summary>
        private bool tw_serwisaukcyjny = false;
        /// <summary>
        /// Producent produktu
        /// </summary>
        private int tw_idproducenta;
        /// <summary>
        /// Kod GTU w przypadku JPK na VAT
        /// </summary>
        private string tw_GTUJPK = string.Empty;
        /// <summary>
        /// Kod CN w przypadku JPK na VAT
        /// </summary>
        private string tw_CN = string.Empty;
        /// <summary>
        /// Polecenie SQL do dodawania towarów
        /// </summary>
        private SqlCommand addCmd = new SqlCommand();
        /// <summary>
        /// Polecenie SQL do modyfikacji towarów
        /// </summary>
        private SqlCommand updCmd = new SqlCommand();
       
        /// <summary>
        /// Polecenie używane przy szukaniu kodu
        /// </summary>
        private SqlCommand kodCmd = new SqlCommand();       
        /// <summary>
        /// Polecenie używane przy szukaniu kodów kreskowych
        /// </summary>
        private SqlCommand kodKreskowyCmd = new SqlCommand();
        /// <summary>
        /// Polecenie używane przy szukaniu symboli produktów u dostawców
        /// </summary>
        private SqlCommand symbolCmd = new SqlCommand();
        /// <summary>
        /// Polecenie używane przy szukaniu kodu produktu poprzez pole 1
        /// </summary>
        private SqlCommand pole1Cmd = new SqlCommand();
        /// <summary>
        /// Polecenie używane przy szukaniu towarów
        /// </summary>
        private SqlCommand znjCmd = new SqlCommand();
        /// <summary>
        /// Polecenie używane przy szukaniu towarów
        /// </summary>
        private SqlCommand znjCmd2 = new SqlCommand();

        /// <summary>
        /// Nazwa pola kodu towaru
        /// </summary>
        private string szukajPo = "tw_Symbol";

        /// <summary>
        /// Obiekt połączenia
        /// </summary>
        public SqlConnection Conn
        {
            // A new instance starts with an unopened SqlConnection that has no connection string,
            // so a caller must replace or configure it before any method touches the database.
            get { return conn; }
            // The commands built by Prepare keep the connection that was set when Prepare ran, so
            // replacing it afterwards affects only the methods that build their command per call
            // until Prepare is called again.
            set { conn = value; }

        }

        /// <summary>
        /// Transakcja
        /// </summary>
        public SqlTransaction Transaction
        {
            // Null by default, which runs commands outside a transaction; when the connection has
            // an open local transaction, SqlClient refuses commands that do not carry it, so this
            // must then be set.
            get { return transaction; }
            // As with Conn, the prepared commands keep the transaction they were given in Prepare,
            // while every method that creates its own SqlCommand reads this value at the moment it
            // runs.
            set { transaction = value; }

        }

        /// <summary>
        /// Komunikat błędu
        /// </summary>
        public string ErrMsg
        {
            // Only failures write this message and only Parametry(int) clears it, so a message
            // from an earlier failed call can remain after later calls succeed; the method's own
            // return value is the reliable signal.
            get { return errMsg; }
        }

        /// <summary>
        /// Identyfikator towaru
        /// </summary>
        public int Tw_id { get => tw_id; set => tw_id = value; }
        /// <summary>
        /// Flaga pokazujać czy towar jest zablokowany
        /// </summary>
        public bool Tw_zablokowany { get => tw_zablokowany; set => tw_zablokowany = value; }
        /// <summary>
        /// Pole określające rodzaj towaru
        /// </summary>
        public int Tw_rodzaj { get => tw_rodzaj; set => tw_rodzaj = value; }
        /// <summary>
        /// Symbol towaru
        /// </summary>
        public string Tw_symbol { get => tw_symbol; set => tw_symbol = value; }
        /// <summary>
        /// Nazwa towaru
        /// </summary>
        public string Tw_nazwa { get => tw_nazwa; set => tw_nazwa = value; }
        /// <summary>
        /// Opis
        /// </summary>
        public string Tw_opis { get => tw_opis; set => tw_opis = value; }
        /// <summary>
        /// Identyfikator stawki podatkowej VAT przy sprzedaży
        /// </summary>
        public int? Tw_idvatsp { get => tw_idvatsp; set => tw_idvatsp = value; }
        /// <summary>
        /// Identyfikator stawki podatkowej VAT przy zakupie
        /// </summary>
        public int? Tw_idvatzak { get => tw_idvatzak; set => tw_idvatzak = value; }
        /// <summary>
        /// Określa czy przy sprzedaży cena jest bezpośrednio przyżniona do marży czy do narzutu
        /// </summary>
        public bool Tw_jakprzysp { get => tw_jakprzysp; set => tw_jakprzysp = value; }
        /// <summary>
        /// Podstawowa jednostka miary
        /// </summary>
        public string Tw_jednmiary { get => tw_jednmiary; set => tw_jednmiary = value; }
        /// <summary>
        /// Kod PKWiU
        /// </summary>
        public string Tw_pkwiu { get => tw_pkwiu; set => tw_pkwiu = value; }
        /// <summary>
        /// Kod SWW
        /// </summary>
        public string Tw_sww { get => tw_sww; set => tw_sww = value; }
        /// <summary>
        /// Poziom rabatu do zastosowania w dokumentach sprzedaży
        /// </summary>
        public int Tw_idrabat { get => tw_idrabat; set => tw_idrabat = value; }
        /// <summary>
        /// Podstawowe opakowanie - domyślne opakowanie przypisywane w dokumentach sprzedaży
        /// </summary>
        public int Tw_idopakowanie { get => tw_idopakowanie; set => tw_idopakowanie = value; }
        /// <summary>
        /// Określa czy towar jest przeznaczony do wyprzedaży (można zmienić cenę towaru w sposób automatyczny np. w programie POS)
        /// </summary>
        public bool Tw_przezwartosc { get => tw_przezwartosc; set => tw_przezwartosc = value; }
        /// <summary>
        /// Podstawowy dostawca - dostawca, który przypisywany jest do dokumentów w apierwszej kolejności
        /// </summary>
        public int Tw_idpodstdostawca { get => tw_idpodstdostawca; set => tw_idpodstdostawca = value; }
        /// <summary>
        /// Symbol produktu u dostawcy
        /// </summary>
        public string Tw_dostsymbol { get => tw_dostsymbol; set => tw_dostsymbol = value; }
        /// <summary>
        /// Czas dostawy
        /// </summary>
        public int Tw_czasdostawy { get => tw_czasdostawy; set => tw_czasdostawy = value; }
        /// <summary>
        /// Nazwa urządzenia
        /// </summary>
        public string Tw_urznazwa { get => tw_urznazwa; set => tw_urznazwa = value; }
        /// <summary>
        /// Kod PLU
        /// </summary>
        public int Tw_plu { get => tw_plu; set => tw_plu = value; }
        /// <summary>
        /// Podstawowy kod kreskowy
        /// </summary>
        public string Tw_podstkodkresk { get => tw_podstkodkresk; set => tw_podstkodkresk = value; }
        /// <summary>
        /// Typ podstawowego kodu kreskowego
        /// </summary>
        public int Tw_idtypkodu { get => tw_idtypkodu; set => tw_idtypkodu = value; }
        /// <summary>
        /// Cena podawana ręcznie przy sprzedaży (określana tylko przy skoszu przypisanym do terminala)
        /// </summary>
        public bool Tw_cenaotwarta { get => tw_cenaotwarta; set => tw_cenaotwarta = value; }
        /// <summary>
        /// Cena w dokumetach jest wyliczaną ceną za kg
        /// </summary>
        public bool Tw_wagaetykiet { get => tw_wagaetykiet; set => tw_wagaetykiet = value; }
        /// <summary>
        /// Kontrola TW
        /// </summary>
        public bool Tw_kontrolatw { get => tw_kontrolatw; set => tw_kontrolatw = value; }
        /// <summary>
        /// Minimalny stan na magazynie dokumentowy
        /// </summary>
        public decimal Tw_stanmin { get => tw_stanmin; set => tw_stanmin = value; }
        /// <summary>
        /// Jednostka stanu minimalnego
        /// </summary>
        public string Tw_jednstanmin { get => tw_jednstanmin; set => tw_jednstanmin = value; }
        /// <summary>
        /// Ilość dni ważności towarów
        /// </summary>
        public int Tw_dniwaznosc { get => tw_dniwaznosc; set => tw_dniwaznosc = value; }
        /// <summary>
        /// Grupa towarowa, której przynależy produkt
        /// </summary>
        public int Tw_idgrupa { get => tw_idgrupa; set => tw_idgrupa = value; }
        /// <summary>
        /// Adres www do informacji o produkcie
        /// </summary>
        public string Tw_www { get => tw_www; set => tw_www = value; }
        /// <summary>
        /// Określa czy towar jest widoczny w WWW
        /// </summary>
        public bool Tw_sklepinternet { get => tw_sklepinternet; set => tw_sklepinternet = value; }
        /// <summary>
        /// Określa czy towar jest widoczny w SkleoPOS
        /// </summary>
        public bool Tw_sprzedazmobilna { get => tw_sprzedazmobilna; set => tw_sprzedazmobilna = value; }
        /// <summary>
        /// Pole własne 1
        /// </summary>
        public string Tw_pole1 { get => tw_pole1; set => tw_pole1 = value; }
        /// <summary>
        /// Pole własne 2
        /// </summary>
        public string Tw_pole2 { get => tw_pole2; set => tw_pole2 = value; }
        /// <summary>
        /// Pole własne 3
        /// </summary>
        public string Tw_pole3 { get => tw_pole3; set => tw_pole3 = value; }
        /// <summary>
        /// Pole własne 4
        /// </summary>
        public string Tw_pole4 { get => tw_pole4; set => tw_pole4 = value; }
        /// <summary>
        /// Pole własne 5
        /// </summary>
        public string Tw_pole5 { get => tw_pole5; set => tw_pole5 = value; }
        /// <summary>
        /// Pole własne 6
        /// </summary>
        public string Tw_pole6 { get => tw_pole6; set => tw_pole6 = value; }
        /// <summary>
        /// Pole własne 7
        /// </summary>
        public string Tw_pole7 { get => tw_pole7; set => tw_pole7 = value; }
        /// <summary>
        /// Pole własne 8
        /// </summary>
        public string Tw_pole8 { get => tw_pole8; set => tw_pole8 = value; }
        /// <summary>
        /// Sent as NVarChar(255) by both inserts and both full updates.
        /// </summary>
        public string Tw_uwagi { get => tw_uwagi; set => tw_uwagi = value; }
        /// <summary>
        /// Both inserts put NULL into tw_Logo and no update in this class writes that column, so a
        /// value set here is not saved; Przypisz can still fill it from a loaded column whose name
        /// matches.
        /// </summary>
        public string Tw_logo { get => tw_logo; set => tw_logo = value; }
        /// <summary>
        /// Written by every insert and full update, so a full update with this left false clears a
        /// stored deleted mark.
        /// </summary>
        public bool Tw_usuniety { get => tw_usuniety; set => tw_usuniety = value; }
        /// <summary>
        /// Sent as a Money parameter, which carries at most four decimal places.
        /// </summary>
        public decimal Tw_objetosc { get => tw_objetosc; set => tw_objetosc = value; }
        /// <summary>
        /// ZmienMase writes only this column; the full inserts and updates also send it as Money.
        /// </summary>
        public decimal Tw_masa { get => tw_masa; set => tw_masa = value; }
        /// <summary>
        /// Long description. Zmien keeps the stored text when this is empty, while ZmienPrepare and
        /// ZmienOpis overwrite it even with an empty string; Zmien sends it as NVarChar(max), the
        /// other statements as Text.
        /// </summary>
        public string Tw_charakter { get => tw_charakter; set => tw_charakter = value; }
        public string Tw_jednmiaryzak { get => tw_jednmiaryzak; set => tw_jednmiaryzak = value; }
        public bool Tw_jmzakinna { get => tw_jmzakinna; set => tw_jmzakinna = value; }
        /// <summary>
        /// Sent as NVarChar(8) by the full inserts and updates; SeltatorGTSetDodatkoweKody writes
        /// tw_KodTowaru from the sl_KodCN table instead of from this property.
        /// </summary>
        public string Tw_kodtowaru { get => tw_kodtowaru; set => tw_kodtowaru = value; }
        /// <summary>
        /// Both inserts store NULL in tw_IdKrajuPochodzenia and no update writes it, so a value set
        /// here is not saved by this class.
        /// </summary>
        public int Tw_idkrajupochodzenia { get => tw_idkrajupochodzenia; set => tw_idkrajupochodzenia = value; }
        public int Tw_idujm { get => tw_idujm; set => tw_idujm = value; }
        /// <summary>
        /// GetJednostka reads this column back for a product id, outside any instance.
        /// </summary>
        public string Tw_jednmiarysprz { get => tw_jednmiarysprz; set => tw_jednmiarysprz = value; }
        public bool Tw_jmsprzinna { get => tw_jmsprzinna; set => tw_jmsprzinna = value; }
        /// <summary>
        /// ZmienAucje writes only this flag, leaving the other columns as stored.
        /// </summary>
        public bool Tw_serwisaukcyjny { get => tw_serwisaukcyjny; set => tw_serwisaukcyjny = value; }
        /// <summary>
        /// A value of 0 or below is stored as NULL by every insert and update here, so setting 0
        /// and saving clears the producer.
        /// </summary>
        public int Tw_idproducenta { get => tw_idproducenta; set => tw_idproducenta = value; }
        /// <summary>
        /// Kod GTU w przypadku JPK na VAT
        /// </summary>
        public string Tw_GTUJPK
        {
            // None of the insert or update statements here read this value;
            // SeltatorGTSetDodatkoweKody takes its codes as arguments instead.
            get { return tw_GTUJPK; }
            set { tw_GTUJPK = value; }
        }
        /// <summary>
        /// Kod CN w przypadku JPK na VAT
        /// </summary>
        public string Tw_CN
        {
            // Like Tw_GTUJPK it lives only on the object; Przypisz fills it only when the loaded
            // row has a column whose name matches ignoring case.
            get { return tw_CN; }
            set { tw_CN = value; }
        }

        /// <summary>
        /// Nazwa pola kodu towaru
        /// </summary>
        public string SzukajPo
        {
            // Column that the one- and two-argument znajdzTowar and KodProduktuPrepare compare
            // with their first argument; it defaults to tw_Symbol.
            get { return szukajPo; }
            // Read only by Prepare, which places the name into the SQL text, so a new value takes
            // effect after the next Prepare.
            set { szukajPo = value; }
        }

        /// <summary>
        /// Zwraca nazwę pola bezpiecznie ujętą w nawiasy kwadratowe
        /// </summary>
        /// <param name="nazwa">Nazwa pola</param>
        private static string NazwaPola(string nazwa)
        {
            // Wraps a caller-supplied column name as a bracketed SQL Server identifier and doubles
            // each closing bracket so the name cannot end the brackets early: "tw_Symbol" gives
            // "[tw_Symbol]", "a]b" gives "[a]]b]" and null gives "[]". It is used wherever a
            // column name comes from outside, because column names cannot be sent as parameters.
            return "[" + (nazwa ?? string.Empty).Replace("]", "]]") + "]";
        }


        /// <summary>
        /// Przygotowanie poleceń SQL - w celu wielokrotnego wykonywania poleceń SQL bez przygotowania
        /// </summary>
        public void Prepare()
        {
            
            // TOP 1 without ORDER BY means that when several rows match, which of their ids comes
            // back is not defined.
            string commandText = string.Format("Select TOP 1 tw_Id from tw__Towar Where {0}=@tw_Symbol", NazwaPola(szukajPo));
            // Each command is built in its own try block, so one failure does not stop the rest;
            // ErrMsg then holds only the message of the last failure.
            try
            {
                // Replaces the field on every Prepare, so parameter values assigned to an earlier
                // command are dropped.
                znjCmd = new SqlCommand(commandText, conn);
                znjCmd.Transaction = transaction;
                // VarChar(20): the symbol is sent as a non-Unicode string, and SqlClient sends at
                // most Size characters of a longer value.
                znjCmd.Parameters.Add("@tw_Symbol", SqlDbType.VarChar, 20);
                // Preparing needs an open connection and a Size on each variable-length parameter;
                // an exception here is caught below and leaves the new but unprepared command in
                // znjCmd.
                znjCmd.Prepare();
            }
            catch (Exception ex)
            {
                // The failure is not returned to the caller, only recorded; the later lookup then
                // runs unprepared, or fails if the command could not be built.
                errMsg = ex.Message;
            }

            // The supplier-symbol branch only counts when LEN of @tw_DostSymbol is above zero, and
            // LEN ignores trailing spaces, so an empty or blank supplier symbol searches by the
            // SzukajPo column alone.
            commandText = string.Format("Select TOP 1 tw_Id from tw__Towar Where {0}=@tw_Symbol or (tw_DostSymbol=@tw_DostSymbol and LEN(ISNULL(@tw_DostSymbol,''))>0)", NazwaPola(szukajPo));
            try
            {
                znjCmd2 = new SqlCommand(commandText, conn);
                znjCmd2.Transaction = transaction;
                znjCmd2.Parameters.Add("@tw_Symbol", SqlDbType.VarChar, 20);
                znjCmd2.Parameters.Add("@tw_DostSymbol", SqlDbType.VarChar, 20);
                znjCmd2.Prepare();
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }

            try
            {
                // Unlike znjCmd there is no TOP 1 and the symbol is sent as NVarChar; with several
                // matches ExecuteScalar returns the id from the first row read.
                kodCmd = new SqlCommand(string.Format("Select IsNULL(tw_Id,0) from tw__Towar Where {0}=@Symbol", NazwaPola(szukajPo)), conn);
                kodCmd.Transaction = transaction;
                kodCmd.CommandType = CommandType.Text;
                // NVarChar(20), so only the first 20 characters of a longer symbol are compared.
                kodCmd.Parameters.Add("@Symbol", SqlDbType.NVarChar, 20);
                kodCmd.Prepare();
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }

            try
            {
                // Barcode lookup on tw_PodstKodKresk, independent of SzukajPo.
                kodKreskowyCmd = new SqlCommand("Select IsNULL(tw_Id,0) from tw__Towar Where tw_PodstKodKresk=@Kreskowy", conn);
                kodKreskowyCmd.Transaction = transaction;
                kodKreskowyCmd.CommandType = CommandType.Text;
                kodKreskowyCmd.Parameters.Add("@Kreskowy", SqlDbType.NVarChar, 20);
                kodKreskowyCmd.Prepare();
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }

            try
            {
                // Searches only the supplier symbol column tw_DostSymbol; SymbolDostawcyPrepare
                // executes it.
                symbolCmd = new SqlCommand("Select TOP 1 IsNULL(tw_Id,0) from tw__Towar Where tw_DostSymbol=@Symbol", conn);
                symbolCmd.Transaction = transaction;
                symbolCmd.CommandType = CommandType.Text;
                symbolCmd.Parameters.Add("@Symbol", SqlDbType.NVarChar, 20);
                symbolCmd.Prepare();
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }

            try
            {
                // Searches the first custom field, which accepts up to 50 characters rather than
                // the 20 of the symbol lookups.
                pole1Cmd = new SqlCommand("Select TOP 1 IsNULL(tw_Id,0) from tw__Towar Where tw_Pole1=@Pole1", conn);
                pole1Cmd.Transaction = transaction;
                pole1Cmd.CommandType = CommandType.Text;
                pole1Cmd.Parameters.Add("@Pole1", SqlDbType.NVarChar, 50);
                pole1Cmd.Prepare();
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }


            // Insert executed by DodajPrepare. tw_IdRabat, tw_IdOpakowanie, tw_Logo and
            // tw_IdKrajuPochodzenia are written as NULL whatever the properties hold; a PLU of 0
            // becomes NULL; group, producer and main supplier ids of 0 or below become NULL.
            // Example: Tw_idgrupa = 0 and Tw_plu = 1234 store tw_IdGrupa NULL and tw_PLU 1234.
            commandText = "Insert tw__Towar (tw_Id,tw_Zablokowany,tw_Rodzaj,tw_Symbol,tw_Nazwa,tw_Opis,tw_IdVatSp,tw_IdVatZak,tw_JakPrzySp,tw_JednMiary,tw_PKWiU,tw_SWW,tw_IdRabat,tw_IdOpakowanie,tw_PrzezWartosc,tw_DostSymbol,tw_CzasDostawy,tw_UrzNazwa,tw_PLU,tw_PodstKodKresk,tw_IdTypKodu,tw_CenaOtwarta,tw_WagaEtykiet,tw_KontrolaTW,tw_StanMin,tw_JednStanMin,tw_DniWaznosc,tw_IdGrupa,tw_WWW,tw_SklepInternet,tw_Pole1,tw_Pole2,tw_Pole3,tw_Pole4,tw_Pole5,tw_Pole6,tw_Pole7,tw_Pole8,tw_Uwagi,tw_Logo,tw_Usuniety,tw_Objetosc,tw_Masa,tw_Charakter,tw_JednMiaryZak,tw_JMZakInna,tw_KodTowaru,tw_IdKrajuPochodzenia,tw_IdUJM,tw_JednMiarySprz,tw_JMSprzInna,tw_SerwisAukcyjny,tw_IdProducenta, tw_SprzedazMobilna, tw_IdPodstDostawca) Values (@tw_id,@tw_zablokowany,@tw_rodzaj,@tw_symbol,@tw_nazwa,@tw_opis,@tw_idvatsp,@tw_idvatzak,@tw_jakprzysp,@tw_jednmiary,@tw_pkwiu,@tw_sww,NULL,NULL,@tw_przezwartosc,@tw_dostsymbol,@tw_czasdostawy,@tw_urznazwa,case when @tw_plu=0 then NULL else @tw_plu end,@tw_podstkodkresk,@tw_idtypkodu,@tw_cenaotwarta,@tw_wagaetykiet,@tw_kontrolatw,@tw_stanmin,@tw_jednstanmin,@tw_dniwaznosc,case WHEN @tw_idgrupa>0 then @tw_idgrupa else NULL end,@tw_www,@tw_sklepinternet,@tw_pole1,@tw_pole2,@tw_pole3,@tw_pole4,@tw_pole5,@tw_pole6,@tw_pole7,@tw_pole8,@tw_uwagi,NULL,@tw_usuniety,@tw_objetosc,@tw_masa,@tw_charakter,@tw_jednmiaryzak,@tw_jmzakinna,@tw_kodtowaru,NULL,@tw_idujm,@tw_jednmiarysprz,@tw_jmsprzinna,@tw_serwisaukcyjny,case when @tw_idproducenta > 0 then @tw_idproducenta else NULL end, @tw_sprzedazmobilna, case when @tw_idpodstdostawca>0 then @tw_idpodstdostawca else NULL end)";
            try
            {
                addCmd = new SqlCommand(commandText, conn);
                addCmd.Transaction = transaction;

                // Parameters are matched by name, so their order need not follow the column list;
                // DodajPrepare only assigns values to the names declared here.
                addCmd.Parameters.Add("@tw_id", SqlDbType.Int);
                addCmd.Parameters.Add("@tw_zablokowany", SqlDbType.Bit);
                addCmd.Parameters.Add("@tw_rodzaj", SqlDbType.Int);
                addCmd.Parameters.Add("@tw_symbol", SqlDbType.NVarChar, 20);
                addCmd.Parameters.Add("@tw_nazwa", SqlDbType.NVarChar, 50);
                addCmd.Parameters.Add("@tw_opis", SqlDbType.NVarChar, 255);
                addCmd.Parameters.Add("@tw_idvatsp", SqlDbType.Int);
                addCmd.Parameters.Add("@tw_idvatzak", SqlDbType.Int);
                addCmd.Parameters.Add("@tw_jakprzysp", SqlDbType.Bit);
                addCmd.Parameters.Add("@tw_jednmiary", SqlDbType.NVarChar, 10);
                addCmd.Parameters.Add("@tw_pkwiu", SqlDbType.NVarChar, 20);
                addCmd.Parameters.Add("@tw_sww", SqlDbType.NVarChar, 20);
                addCmd.Parameters.Add("@tw_idrabat", SqlDbType.Int);
                addCmd.Parameters.Add("@tw_idopakowanie", SqlDbType.Int);
                addCmd.Parameters.Add("@tw_przezwartosc", SqlDbType.Bit);
                addCmd.Parameters.Add("@tw_idpodstdostawca", SqlDbType.Int);
                addCmd.Parameters.Add("@tw_dostsymbol", SqlDbType.NVarChar, 20);
                addCmd.Parameters.Add("@tw_czasdostawy", SqlDbType.Int);
                addCmd.Parameters.Add("@tw_urznazwa", SqlDbType.NVarChar, 50);
                addCmd.Parameters.Add("@tw_plu", SqlDbType.Int);
                addCmd.Parameters.Add("@tw_podstkodkresk", SqlDbType.NVarChar, 20);
                addCmd.Parameters.Add("@tw_idtypkodu", SqlDbType.Int);
                addCmd.Parameters.Add("@tw_cenaotwarta", SqlDbType.Bit);
                addCmd.Parameters.Add("@tw_wagaetykiet", SqlDbType.Bit);
                addCmd.Parameters.Add("@tw_kontrolatw", SqlDbType.Bit);
                addCmd.Parameters.Add("@tw_stanmin", SqlDbType.Money);
                addCmd.Parameters.Add("@tw_jednstanmin", SqlDbType.NVarChar, 10);
                addCmd.Parameters.Add("@tw_dniwaznosc", SqlDbType.Int);
                addCmd.Parameters.Add("@tw_idgrupa", SqlDbType.Int);
                addCmd.Parameters.Add("@tw_www", SqlDbType.NVarChar, 255);
                addCmd.Parameters.Add("@tw_sklepinternet", SqlDbType.Bit);
                addCmd.Parameters.Add("@tw_pole1", SqlDbType.NVarChar, 50);
                addCmd.Parameters.Add("@tw_pole2", SqlDbType.NVarChar, 50);
                addCmd.Parameters.Add("@tw_pole3", SqlDbType.NVarChar, 50);
                addCmd.Parameters.Add("@tw_pole4", SqlDbType.NVarChar, 50);
                addCmd.Parameters.Add("@tw_pole5", SqlDbType.NVarChar, 50);
                addCmd.Parameters.Add("@tw_pole6", SqlDbType.NVarChar, 50);
                addCmd.Parameters.Add("@tw_pole7", SqlDbType.NVarChar, 50);
                addCmd.Parameters.Add("@tw_pole8", SqlDbType.NVarChar, 50);
                addCmd.Parameters.Add("@tw_uwagi", SqlDbType.NVarChar, 255);
                addCmd.Parameters.Add("@tw_usuniety", SqlDbType.Bit);
                addCmd.Parameters.Add("@tw_objetosc", SqlDbType.Money, 2);
                addCmd.Parameters.Add("@tw_masa", SqlDbType.Money, 2);
                // Text with Int32.MaxValue as Size gives Prepare the size it needs for a
                // variable-length parameter without limiting the length of the description.
                addCmd.Parameters.Add("@tw_charakter", SqlDbType.Text, Int32.MaxValue);
                addCmd.Parameters.Add("@tw_jednmiaryzak", SqlDbType.NVarChar, 10);
                addCmd.Parameters.Add("@tw_jmzakinna", SqlDbType.Bit);
                addCmd.Parameters.Add("@tw_kodtowaru", SqlDbType.NVarChar, 8);
                addCmd.Parameters.Add("@tw_idkrajupochodzenia", SqlDbType.Int);
                addCmd.Parameters.Add("@tw_idujm", SqlDbType.Int);
                addCmd.Parameters.Add("@tw_jednmiarysprz", SqlDbType.NVarChar, 10);
                addCmd.Parameters.Add("@tw_jmsprzinna", SqlDbType.Bit);
                addCmd.Parameters.Add("@tw_serwisaukcyjny", SqlDbType.Bit);
                addCmd.Parameters.Add("@tw_idproducenta", SqlDbType.Int);
                addCmd.Parameters.Add("@tw_sprzedazmobilna", SqlDbType.Bit);

                addCmd.Prepare();
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }

            // Update executed by ZmienPrepare. Unlike Zmien, a tw_rodzaj or tw_plu of 0 keeps the
            // stored value, group, producer and main supplier ids of 0 or below set the column to
            // NULL instead of keeping it, and tw_charakter is always overwritten. Example:
            // Tw_rodzaj = 0 and Tw_idgrupa = 0 keep the stored kind and clear the group.
            commandText = "Update tw__Towar set tw_idpodstdostawca=case when @tw_idpodstdostawca>0 then @tw_idpodstdostawca else NULL end,tw_idgrupa=case when @tw_idgrupa>0 then @tw_idgrupa else NULL end, tw_zablokowany=@tw_zablokowany, tw_rodzaj= case when @tw_Rodzaj = 0 then tw_Rodzaj else @tw_rodzaj end, tw_symbol=@tw_symbol,tw_nazwa=@tw_nazwa,tw_opis=@tw_opis,tw_idvatsp=@tw_idvatsp,tw_idvatzak=@tw_idvatzak,tw_jakprzysp=@tw_jakprzysp,tw_jednmiary=@tw_jednmiary,tw_pkwiu=@tw_pkwiu,tw_sww=@tw_sww,tw_przezwartosc=@tw_przezwartosc,tw_dostsymbol=@tw_dostsymbol,tw_czasdostawy=@tw_czasdostawy,tw_urznazwa=@tw_urznazwa,tw_plu = case when @tw_plu=0 then tw_plu else @tw_plu end, tw_podstkodkresk=@tw_podstkodkresk,tw_idtypkodu=@tw_idtypkodu,tw_cenaotwarta=@tw_cenaotwarta,tw_wagaetykiet=@tw_wagaetykiet,tw_kontrolatw=@tw_kontrolatw,tw_stanmin=@tw_stanmin,tw_jednstanmin=@tw_jednstanmin,tw_dniwaznosc=@tw_dniwaznosc,tw_www=@tw_www,tw_sklepinternet=@tw_sklepinternet,tw_pole1=@tw_pole1,tw_pole2=@tw_pole2,tw_pole3=@tw_pole3,tw_pole4=@tw_pole4,tw_pole5=@tw_pole5,tw_pole6=@tw_pole6,tw_pole7=@tw_pole7,tw_pole8=@tw_pole8,tw_uwagi=@tw_uwagi,tw_usuniety=@tw_usuniety,tw_objetosc=@tw_objetosc,tw_masa=@tw_masa,tw_charakter=@tw_charakter,tw_jednmiaryzak=@tw_jednmiaryzak,tw_jmzakinna=@tw_jmzakinna,tw_kodtowaru=@tw_kodtowaru,tw_idujm=@tw_idujm,tw_jednmiarysprz=@tw_jednmiarysprz,tw_jmsprzinna=@tw_jmsprzinna,tw_serwisaukcyjny=@tw_serwisaukcyjny, tw_idproducenta=case when @tw_idproducenta > 0 then @tw_idproducenta else NULL end, tw_sprzedazmobilna=@tw_sprzedazmobilna Where tw_id=@tw_id";
            try
            {
               
               

                updCmd = new SqlCommand(commandText, conn);
                updCmd.Transaction = transaction;

                // Every name used in the SET list and the WHERE clause has to be declared here,
                // because ZmienPrepare only assigns values to existing parameters.
                updCmd.Parameters.Add("@tw_id", SqlDbType.Int);
                updCmd.Parameters.Add("@tw_zablokowany", SqlDbType.Bit);
                updCmd.Parameters.Add("@tw_rodzaj", SqlDbType.Int);
                updCmd.Parameters.Add("@tw_symbol", SqlDbType.NVarChar, 20);
                updCmd.Parameters.Add("@tw_nazwa", SqlDbType.NVarChar, 50);
                updCmd.Parameters.Add("@tw_opis", SqlDbType.NVarChar, 255);
                updCmd.Parameters.Add("@tw_idvatsp", SqlDbType.Int);
                updCmd.Parameters.Add("@tw_idvatzak", SqlDbType.Int);
                updCmd.Parameters.Add("@tw_jakprzysp", SqlDbType.Bit);
                updCmd.Parameters.Add("@tw_jednmiary", SqlDbType.NVarChar, 10);
                updCmd.Parameters.Add("@tw_pkwiu", SqlDbType.NVarChar, 20);
                updCmd.Parameters.Add("@tw_sww", SqlDbType.NVarChar, 20);
                updCmd.Parameters.Add("@tw_przezwartosc", SqlDbType.Bit);
                updCmd.Parameters.Add("@tw_idpodstdostawca", SqlDbType.Int);
                updCmd.Parameters.Add("@tw_dostsymbol", SqlDbType.NVarChar, 20);
                updCmd.Parameters.Add("@tw_czasdostawy", SqlDbType.Int);
                updCmd.Parameters.Add("@tw_urznazwa", SqlDbType.NVarChar, 50);
                updCmd.Parameters.Add("@tw_plu", SqlDbType.Int);
                updCmd.Parameters.Add("@tw_podstkodkresk", SqlDbType.NVarChar, 20);
                updCmd.Parameters.Add("@tw_idtypkodu", SqlDbType.Int);
                updCmd.Parameters.Add("@tw_cenaotwarta", SqlDbType.Bit);
                updCmd.Parameters.Add("@tw_wagaetykiet", SqlDbType.Bit);
                updCmd.Parameters.Add("@tw_kontrolatw", SqlDbType.Bit);
                updCmd.Parameters.Add("@tw_stanmin", SqlDbType.Money);
                updCmd.Parameters.Add("@tw_jednstanmin", SqlDbType.NVarChar, 10);
                updCmd.Parameters.Add("@tw_dniwaznosc", SqlDbType.Int);
                // The value of Tw_idgrupa at Prepare time is assigned here, but ZmienPrepare
                // replaces it with the current value on every call.
                updCmd.Parameters.Add("@tw_idgrupa", SqlDbType.Int).Value = tw_idgrupa;
                updCmd.Parameters.Add("@tw_www", SqlDbType.NVarChar, 255);
                updCmd.Parameters.Add("@tw_sklepinternet", SqlDbType.Bit);
                updCmd.Parameters.Add("@tw_pole1", SqlDbType.NVarChar, 50);
                updCmd.Parameters.Add("@tw_pole2", SqlDbType.NVarChar, 50);
                updCmd.Parameters.Add("@tw_pole3", SqlDbType.NVarChar, 50);
                updCmd.Parameters.Add("@tw_pole4", SqlDbType.NVarChar, 50);
                updCmd.Parameters.Add("@tw_pole5", SqlDbType.NVarChar, 50);
                updCmd.Parameters.Add("@tw_pole6", SqlDbType.NVarChar, 50);
                updCmd.Parameters.Add("@tw_pole7", SqlDbType.NVarChar, 50);
                updCmd.Parameters.Add("@tw_pole8", SqlDbType.NVarChar, 50);
                updCmd.Parameters.Add("@tw_uwagi", SqlDbType.NVarChar, 255);
                updCmd.Parameters.Add("@tw_usuniety", SqlDbType.Bit);
                updCmd.Parameters.Add("@tw_objetosc", SqlDbType.Money, 2);
                updCmd.Parameters.Add("@tw_masa", SqlDbType.Money, 2);
                updCmd.Parameters.Add("@tw_charakter", SqlDbType.Text, Int32.MaxValue);
                updCmd.Parameters.Add("@tw_jednmiaryzak", SqlDbType.NVarChar, 10);
                updCmd.Parameters.Add("@tw_jmzakinna", SqlDbType.Bit);
                updCmd.Parameters.Add("@tw_kodtowaru", SqlDbType.NVarChar, 8);
                updCmd.Parameters.Add("@tw_idujm", SqlDbType.Int);
                updCmd.Parameters.Add("@tw_jednmiarysprz", SqlDbType.NVarChar, 10);
                updCmd.Parameters.Add("@tw_jmsprzinna", SqlDbType.Bit);
                updCmd.Parameters.Add("@tw_serwisaukcyjny", SqlDbType.Bit);
                updCmd.Parameters.Add("@tw_idproducenta", SqlDbType.Int);
                updCmd.Parameters.Add("@tw_sprzedazmobilna", SqlDbType.Bit);

                updCmd.Prepare();
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }
        }

        /// <summary>
        /// Dodaje model produktu do tabeli modeli towaru sl_ModelTw
        /// </summary>
        /// <param name="model">Nazwa modelu</param>
        public bool DodajModel(string model)
        {
            bool ret = true;

            // The model name is bound through the parameter named @tw_symbol and the new id
            // through @tw_id; the names are shared with the product statements but refer to
            // sl_ModelTw columns here.
            string commandText = @"Insert [dbo].[sl_ModelTw] ([mdt_Id] ,[mdt_Nazwa] ) Values (@tw_id,@tw_symbol)";

            // Both the id allocation and the insert run inside this try, so a failure in either
            // returns false.
            try
            {
                //pobierz id modelu
                int mdt_id = sys.Identity("sl_ModelTw",conn,transaction);

                // The id comes from sys.Identity for sl_ModelTw on the same connection and
                // transaction; nothing here checks whether the name already exists, and
                // znajdzModel is the separate lookup by name.
                SqlCommand addCmdDef = new SqlCommand(commandText, conn);
                addCmdDef.Transaction = transaction;

                addCmdDef.Parameters.Add("@tw_id", SqlDbType.Int).Value = mdt_id;
                addCmdDef.Parameters.Add("@tw_symbol", SqlDbType.NVarChar,50).Value = model;

                addCmdDef.ExecuteNonQuery();

                ret = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Znajduje właściwość o podanej nazwie
        /// </summary>
        /// <param name="nazwa">Nazwa cechy</param>
        private int ZnajdzWlasciwosc(string nazwa)
        {
            int ret = 0;

            try
            {
                // Returns the id of the first property row with this name; among duplicate names
                // TOP 1 picks one without a defined order.
                string commandText = "Select TOP 1 [wct_Id] from [dbo].[sl_WlasciwCechTw] Where [wct_Nazwa]=@nazwa";
                SqlCommand wCmd = new SqlCommand(commandText, conn);
                wCmd.Transaction = transaction;
                wCmd.CommandType = CommandType.Text;
                wCmd.Parameters.Add("@nazwa", SqlDbType.NVarChar, 50).Value = nazwa;

                object idWlasciwosci = wCmd.ExecuteScalar();

                // ExecuteScalar gives null when no row matches, so a missing name returns 0; a
                // NULL id makes the cast throw, which the catch also turns into 0.
                if (idWlasciwosci != null)
                    return (int)idWlasciwosci;
                else
                    return 0;
            }
            catch (Exception ex)
            {
                // After a failure ret is still 0, so callers can tell an error from a missing name
                // only through ErrMsg.
                errMsg = ex.Message;
            }

            return ret;
        }

        /// <summary>
        /// Znajduje cechę właściwości o podanej nazwie
        /// </summary>
        /// <param name="nazwa">Nazwa cechy</param>
        private int ZnajdzWlasciwoscCecha(string nazwa)
        {
            int ret = 0;

            try
            {
                // Same lookup pattern as ZnajdzWlasciwosc, on the feature dictionary sl_CechaTw by
                // ctw_Nazwa, returning 0 when not found or on error.
                string commandText = "Select TOP 1 [ctw_Id] from [dbo].[sl_CechaTw] Where [ctw_Nazwa]=@nazwa";
                SqlCommand wCmd = new SqlCommand(commandText, conn);
                wCmd.Transaction = transaction;
                wCmd.CommandType = CommandType.Text;
                wCmd.Parameters.Add("@nazwa", SqlDbType.NVarChar, 50).Value = nazwa;

                object idCechy = wCmd.ExecuteScalar();

                if (idCechy != null)
                    return (int)idCechy;
                else
                    return 0;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }

            return ret;
        }

        /// <summary>
        /// Znajduje powiązanie właściwości i cech
        /// </summary>
        /// <param name="wlasciwosc">ID właściwości</param>
        /// <param name="cecha">ID cechy</param>
        private int ZnajdzWlasciwoscPowiazanie(int wlasciwosc,int cecha)
        {
            int ret = 0;

            try
            {
                // A link is found only when both ids match the same sl_WlasciwoscCecha row; 0
                // means the pair is not linked or the query failed.
                string commandText = "Select TOP 1 [wch_Id] from [dbo].[sl_WlasciwoscCecha] Where [wch_IdWlasciwosc]=@wlasciwosc and [wch_IdCecha]=@cecha";
                SqlCommand wCmd = new SqlCommand(commandText, conn);
                wCmd.Transaction = transaction;
                wCmd.CommandType = CommandType.Text;
                wCmd.Parameters.Add("@wlasciwosc", SqlDbType.Int).Value = wlasciwosc;
                wCmd.Parameters.Add("@cecha", SqlDbType.Int).Value = cecha;


                object idPowiazania = wCmd.ExecuteScalar();

                if (idPowiazania != null)
                    return (int)idPowiazania;
                else
                    return 0;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }

            return ret;
        }

        /// <summary>
        /// Dodaje powiązanie cechy i właściwości
        /// </summary>
        /// <param name="wlasciwosc">ID właściwości</param>
        /// <param name="cecha">ID cechy</param>
        private int DodajWlasciwoscPowiazanie(int wlasciwosc, int cecha)
        {
            int ret = 0;

            try
            {
                // The id is allocated before the insert and kept in ret, so when the insert then
                // fails that id is still returned with ErrMsg set; only a failing allocation
                // leaves 0.
                ret = sys.Identity("sl_WlasciwoscCecha",conn,transaction);

                string commandText = "Insert INTO [dbo].[sl_WlasciwoscCecha] ([wch_Id], [wch_IdWlasciwosc], [wch_IdCecha]) VALUES (@id, @wlasciwosc, @cecha)";
                SqlCommand wCmd = new SqlCommand(commandText, conn);
                wCmd.Transaction = transaction;
                wCmd.CommandType = CommandType.Text;

                wCmd.Parameters.Add("@id", SqlDbType.Int).Value = ret;
                wCmd.Parameters.Add("@wlasciwosc", SqlDbType.Int).Value = wlasciwosc;
                wCmd.Parameters.Add("@cecha", SqlDbType.Int).Value = cecha;

                wCmd.ExecuteNonQuery();
            }

            catch (Exception ex)
            {
                errMsg = ex.Message;
            }

            return ret;
        }

        /// <summary>
        /// Dodaje właściwość i cechę
        /// </summary>
        public int[] DodajWlasciwoscCeche(string wlasciwosc, string cecha)
        {
            // Slot 0 receives the property id and slot 1 the feature id, each found by name or
            // created.
            int[] ids = new int[2];
            // The property is found or created first; if the feature step then fails, a property
            // row inserted here remains within the current transaction.
            ids[0] = DodajWlasciwosc(wlasciwosc);
            ids[1] = DodajWlasciwoscCecha(cecha);

            // Zero or below in either slot means a lookup or insert failed, and a new array of
            // zeros is returned, so callers test each slot for a value above 0. Example: property
            // "Kolor" found as 5 with a failing feature insert returns {0, 0}.
            if (ids[0] <= 0 || ids[1] <= 0)
            {
                ids = new int[2];
                return ids;
            }

            try
            {
                // Looking up the link before inserting keeps repeated calls with the same names
                // from adding the pair twice; a failing lookup returns 0 and leads to an insert
                // attempt.
                var id = ZnajdzWlasciwoscPowiazanie(ids[0], ids[1]);

                // The result of DodajWlasciwoscPowiazanie is not checked; it records its own
                // errors in ErrMsg, so both ids are returned even when linking did not succeed.
                if (id <= 0)
                    DodajWlasciwoscPowiazanie(ids[0], ids[1]);
            }
            catch (Exception ex)
            {
                errMsg = string.Format("Błąd podczas dowania wlasciwosci i cech. Opis: {0}", ex.Message);
                ids = new int[2];
            }
            return ids;
        }

        /// <summary>
        /// Find-or-create for a feature name in sl_CechaTw: returns the existing id when the lookup
        /// finds one, otherwise allocates an id with sys.Identity and inserts the name, and returns
        /// 0 if either step throws. Example: "Czerwony" already stored with id 12 returns 12
        /// without writing anything.
        /// </summary>
        private int DodajWlasciwoscCecha(string nazwa)
        {
            int ret = 0;
            // A lookup error also yields 0 here, so an insert is attempted after it.
            ret = ZnajdzWlasciwoscCecha(nazwa);
            if (ret > 0)
                return ret;

            try
            {
                ret = sys.Identity("sl_CechaTw",conn,transaction);
                string commandText = "Insert [dbo].[sl_CechaTw] ([ctw_Id],[ctw_Nazwa]) Values (@id,@nazwa)";
                SqlCommand addCmdDef = new SqlCommand(commandText, conn);
                addCmdDef.Transaction = transaction;
                addCmdDef.Parameters.Add("@id", SqlDbType.Int).Value = ret;
                addCmdDef.Parameters.Add("@nazwa", SqlDbType.NVarChar,50).Value = nazwa;
                addCmdDef.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                // Reset to 0 so a failed insert is not reported as the id that sys.Identity had
                // just returned.
                ret = 0;
            }
            return ret;
        }

        /// <summary>
        /// Find-or-create for a property name in sl_WlasciwCechTw, with the same flow and return
        /// values as DodajWlasciwoscCecha.
        /// </summary>
        private int DodajWlasciwosc(string nazwa)
        {
            int ret = 0;
            ret = ZnajdzWlasciwosc(nazwa);
            if (ret > 0)
                return ret;

            try
            {
                ret = sys.Identity("sl_WlasciwCechTw",conn,transaction);

                string commandText = "Insert [dbo].[sl_WlasciwCechTw] ([wct_Id],[wct_Nazwa]) Values (@id,@nazwa)";
                SqlCommand addCmdDef = new SqlCommand(commandText, conn);
                addCmdDef.Transaction = transaction;

                addCmdDef.Parameters.Add("@id", SqlDbType.Int).Value = ret;
                addCmdDef.Parameters.Add("@nazwa", SqlDbType.NVarChar, 50).Value = nazwa;

                addCmdDef.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                ret = 0;
            }
            return ret;
        }

        /// <summary>
        /// Dodaje towar do bazy danych Subiekta GT
        /// </summary>
        public virtual bool Dodaj()
        {
            bool ret = true;

            // Insert run with a new command on each call. Compared with the prepared insert,
            // tw_PLU is always NULL and there is no @tw_plu parameter, so Tw_plu is not saved, and
            // a main supplier id that is NULL or 0 or below becomes NULL; tw_IdRabat,
            // tw_IdOpakowanie, tw_Logo and tw_IdKrajuPochodzenia are NULL as in the prepared
            // insert, and a group id of 0 or below becomes NULL.
            string commandText = "Insert tw__Towar (tw_Id,tw_Zablokowany,tw_Rodzaj,tw_Symbol,tw_Nazwa,tw_Opis,tw_IdVatSp,tw_IdVatZak,tw_JakPrzySp,tw_JednMiary,tw_PKWiU,tw_SWW,tw_IdRabat,tw_IdOpakowanie,tw_PrzezWartosc,tw_IdPodstDostawca,tw_DostSymbol,tw_CzasDostawy,tw_UrzNazwa,tw_PLU,tw_PodstKodKresk,tw_IdTypKodu,tw_CenaOtwarta,tw_WagaEtykiet,tw_KontrolaTW,tw_StanMin,tw_JednStanMin,tw_DniWaznosc,tw_IdGrupa,tw_WWW,tw_SklepInternet,tw_Pole1,tw_Pole2,tw_Pole3,tw_Pole4,tw_Pole5,tw_Pole6,tw_Pole7,tw_Pole8,tw_Uwagi,tw_Logo,tw_Usuniety,tw_Objetosc,tw_Masa,tw_Charakter,tw_JednMiaryZak,tw_JMZakInna,tw_KodTowaru,tw_IdKrajuPochodzenia,tw_IdUJM,tw_JednMiarySprz,tw_JMSprzInna,tw_SerwisAukcyjny,tw_IdProducenta,tw_sprzedazmobilna) Values (@tw_id,@tw_zablokowany,@tw_rodzaj,@tw_symbol,@tw_nazwa,@tw_opis,@tw_idvatsp,@tw_idvatzak,@tw_jakprzysp,@tw_jednmiary,@tw_pkwiu,@tw_sww,NULL,NULL,@tw_przezwartosc,case when ISNULL(@tw_idpodstdostawca,0) > 0 then @tw_idpodstdostawca else NULL end,@tw_dostsymbol,@tw_czasdostawy,@tw_urznazwa,NULL,@tw_podstkodkresk,@tw_idtypkodu,@tw_cenaotwarta,@tw_wagaetykiet,@tw_kontrolatw,@tw_stanmin,@tw_jednstanmin,@tw_dniwaznosc,case WHEN @tw_idgrupa<=0 then NULL else @tw_idgrupa end,@tw_www,@tw_sklepinternet,@tw_pole1,@tw_pole2,@tw_pole3,@tw_pole4,@tw_pole5,@tw_pole6,@tw_pole7,@tw_pole8,@tw_uwagi,NULL,@tw_usuniety,@tw_objetosc,@tw_masa,@tw_charakter,@tw_jednmiaryzak,@tw_jmzakinna,@tw_kodtowaru,NULL,@tw_idujm,@tw_jednmiarysprz,@tw_jmsprzinna,@tw_serwisaukcyjny,case when @tw_idproducenta > 0 then @tw_idproducenta else NULL end, @tw_sprzedazmobilna)";

            try
            {
                // Needs no Prepare and uses whatever Conn and Transaction hold at the time of the
                // call.
                SqlCommand addCmdDef = new SqlCommand(commandText, conn);
                addCmdDef.Transaction = transaction;

                // Tw_id is written exactly as given; nothing in this method allocates it.
                addCmdDef.Parameters.Add("@tw_id", SqlDbType.Int).Value = tw_id;
                addCmdDef.Parameters.Add("@tw_zablokowany", SqlDbType.Bit).Value = tw_zablokowany;
                addCmdDef.Parameters.Add("@tw_rodzaj", SqlDbType.Int).Value = tw_rodzaj;
                addCmdDef.Parameters.Add("@tw_symbol", SqlDbType.NVarChar, 20).Value = tw_symbol;
                addCmdDef.Parameters.Add("@tw_nazwa", SqlDbType.NVarChar, 50).Value = tw_nazwa;
                addCmdDef.Parameters.Add("@tw_opis", SqlDbType.NVarChar, 255).Value = tw_opis;
                // A null Tw_idvatsp or Tw_idvatzak is boxed as a C# null, which SqlClient does not
                // send as SQL NULL; the server then reports the parameter as not supplied and
                // Dodaj returns false. The same applies to any string property set to null.
                addCmdDef.Parameters.Add("@tw_idvatsp", SqlDbType.Int).Value = tw_idvatsp;
                addCmdDef.Parameters.Add("@tw_idvatzak", SqlDbType.Int).Value = tw_idvatzak;
                addCmdDef.Parameters.Add("@tw_jakprzysp", SqlDbType.Bit).Value = tw_jakprzysp;
                addCmdDef.Parameters.Add("@tw_jednmiary", SqlDbType.NVarChar, 10).Value = tw_jednmiary;
                addCmdDef.Parameters.Add("@tw_pkwiu", SqlDbType.NVarChar, 20).Value = tw_pkwiu;
                addCmdDef.Parameters.Add("@tw_sww", SqlDbType.NVarChar, 20).Value = tw_sww;
                addCmdDef.Parameters.Add("@tw_idrabat", SqlDbType.Int).Value = tw_idrabat;
                addCmdDef.Parameters.Add("@tw_idopakowanie", SqlDbType.Int).Value = tw_idopakowanie;
                addCmdDef.Parameters.Add("@tw_przezwartosc", SqlDbType.Bit).Value = tw_przezwartosc;
                addCmdDef.Parameters.Add("@tw_idpodstdostawca", SqlDbType.Int).Value = tw_idpodstdostawca;
                addCmdDef.Parameters.Add("@tw_dostsymbol", SqlDbType.NVarChar, 20).Value = tw_dostsymbol;
                addCmdDef.Parameters.Add("@tw_czasdostawy", SqlDbType.Int).Value = tw_czasdostawy;
                addCmdDef.Parameters.Add("@tw_urznazwa", SqlDbType.NVarChar, 50).Value = tw_urznazwa;
                addCmdDef.Parameters.Add("@tw_podstkodkresk", SqlDbType.NVarChar, 20).Value = tw_podstkodkresk;
                addCmdDef.Parameters.Add("@tw_idtypkodu", SqlDbType.Int).Value = tw_idtypkodu;
                addCmdDef.Parameters.Add("@tw_cenaotwarta", SqlDbType.Bit).Value = tw_cenaotwarta;
                addCmdDef.Parameters.Add("@tw_wagaetykiet", SqlDbType.Bit).Value = tw_wagaetykiet;
                addCmdDef.Parameters.Add("@tw_kontrolatw", SqlDbType.Bit).Value = tw_kontrolatw;
                addCmdDef.Parameters.Add("@tw_stanmin", SqlDbType.Money).Value = tw_stanmin;
                addCmdDef.Parameters.Add("@tw_jednstanmin", SqlDbType.NVarChar, 10).Value = tw_jednstanmin;
                addCmdDef.Parameters.Add("@tw_dniwaznosc", SqlDbType.Int).Value = tw_dniwaznosc;
                addCmdDef.Parameters.Add("@tw_idgrupa", SqlDbType.Int).Value = tw_idgrupa;
                addCmdDef.Parameters.Add("@tw_www", SqlDbType.NVarChar, 255).Value = tw_www;
                addCmdDef.Parameters.Add("@tw_sklepinternet", SqlDbType.Bit).Value = tw_sklepinternet;
                addCmdDef.Parameters.Add("@tw_pole1", SqlDbType.NVarChar, 50).Value = tw_pole1;
                addCmdDef.Parameters.Add("@tw_pole2", SqlDbType.NVarChar, 50).Value = tw_pole2;
                addCmdDef.Parameters.Add("@tw_pole3", SqlDbType.NVarChar, 50).Value = tw_pole3;
                addCmdDef.Parameters.Add("@tw_pole4", SqlDbType.NVarChar, 50).Value = tw_pole4;
                addCmdDef.Parameters.Add("@tw_pole5", SqlDbType.NVarChar, 50).Value = tw_pole5;
                addCmdDef.Parameters.Add("@tw_pole6", SqlDbType.NVarChar, 50).Value = tw_pole6;
                addCmdDef.Parameters.Add("@tw_pole7", SqlDbType.NVarChar, 50).Value = tw_pole7;
                addCmdDef.Parameters.Add("@tw_pole8", SqlDbType.NVarChar, 50).Value = tw_pole8;
                addCmdDef.Parameters.Add("@tw_uwagi", SqlDbType.NVarChar, 255).Value = tw_uwagi;
                addCmdDef.Parameters.Add("@tw_usuniety", SqlDbType.Bit).Value = tw_usuniety;
                addCmdDef.Parameters.Add("@tw_objetosc", SqlDbType.Money).Value = tw_objetosc;
                addCmdDef.Parameters.Add("@tw_masa", SqlDbType.Money).Value = Convert.ToDecimal(tw_masa);
                // Text has no size limit here and sends the description as non-Unicode character
                // data.
                addCmdDef.Parameters.Add("@tw_charakter", SqlDbType.Text, Int32.MaxValue).Value = tw_charakter;
                addCmdDef.Parameters.Add("@tw_jednmiaryzak", SqlDbType.NVarChar, 10).Value = tw_jednmiaryzak;
                addCmdDef.Parameters.Add("@tw_jmzakinna", SqlDbType.Bit).Value = tw_jmzakinna;
                addCmdDef.Parameters.Add("@tw_kodtowaru", SqlDbType.NVarChar, 8).Value = tw_kodtowaru;
                addCmdDef.Parameters.Add("@tw_idkrajupochodzenia", SqlDbType.Int).Value = tw_idkrajupochodzenia;
                addCmdDef.Parameters.Add("@tw_idujm", SqlDbType.Int).Value = tw_idujm;
                addCmdDef.Parameters.Add("@tw_jednmiarysprz", SqlDbType.NVarChar, 10).Value = tw_jednmiarysprz;
                addCmdDef.Parameters.Add("@tw_jmsprzinna", SqlDbType.Bit).Value = tw_jmsprzinna;
                addCmdDef.Parameters.Add("@tw_serwisaukcyjny", SqlDbType.Bit).Value = tw_serwisaukcyjny;
                addCmdDef.Parameters.Add("@tw_idproducenta", SqlDbType.Int).Value = tw_idproducenta;
                addCmdDef.Parameters.Add("@tw_sprzedazmobilna", SqlDbType.Bit).Value = tw_sprzedazmobilna;
                // The affected row count is not checked; any statement that runs without an
                // exception counts as success.
                addCmdDef.ExecuteNonQuery();
                ret = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                ret = false;
            }

            return ret;
        }


        /// <summary>
        /// Dodaje towar to Subiekta GT z wykorzystaniem wcześniej przygotoanych poleceń (SqlCommand z parametrami)
        /// </summary>
        /// <returns>Czy towar został dodany</returns>
        public bool DodajPrepare()
        {
            bool ret = true;

            try
            {
                // Assumes Prepare has run: before that addCmd is an empty command without
                // parameters, so this first lookup by name throws and the method returns false
                // with ErrMsg set.
                addCmd.Parameters["@tw_id"].Value = tw_id;
                addCmd.Parameters["@tw_zablokowany"].Value = tw_zablokowany;
                addCmd.Parameters["@tw_rodzaj"].Value = tw_rodzaj;
                addCmd.Parameters["@tw_symbol"].Value = tw_symbol;
                addCmd.Parameters["@tw_nazwa"].Value = tw_nazwa;
                addCmd.Parameters["@tw_opis"].Value = tw_opis;
                // Nullable VAT ids follow the same rule as in Dodaj: a C# null is not sent as SQL
                // NULL, so the insert fails.
                addCmd.Parameters["@tw_idvatsp"].Value = tw_idvatsp;
                addCmd.Parameters["@tw_idvatzak"].Value = tw_idvatzak;
                addCmd.Parameters["@tw_jakprzysp"].Value = tw_jakprzysp;
                addCmd.Parameters["@tw_jednmiary"].Value = tw_jednmiary;
                addCmd.Parameters["@tw_pkwiu"].Value = tw_pkwiu;
                addCmd.Parameters["@tw_sww"].Value = tw_sww;
                addCmd.Parameters["@tw_idrabat"].Value = tw_idrabat;
                addCmd.Parameters["@tw_idopakowanie"].Value = tw_idopakowanie;
                addCmd.Parameters["@tw_przezwartosc"].Value = tw_przezwartosc;
                addCmd.Parameters["@tw_idpodstdostawca"].Value = tw_idpodstdostawca;
                addCmd.Parameters["@tw_dostsymbol"].Value = tw_dostsymbol;
                addCmd.Parameters["@tw_czasdostawy"].Value = tw_czasdostawy;
                addCmd.Parameters["@tw_urznazwa"].Value = tw_urznazwa;
                // The SQL turns a PLU of 0 into NULL and stores any other value.
                addCmd.Parameters["@tw_plu"].Value = tw_plu;
                addCmd.Parameters["@tw_podstkodkresk"].Value = tw_podstkodkresk;
                addCmd.Parameters["@tw_idtypkodu"].Value = tw_idtypkodu;
                addCmd.Parameters["@tw_cenaotwarta"].Value = tw_cenaotwarta;
                addCmd.Parameters["@tw_wagaetykiet"].Value = tw_wagaetykiet;
                addCmd.Parameters["@tw_kontrolatw"].Value = tw_kontrolatw;
                addCmd.Parameters["@tw_stanmin"].Value = tw_stanmin;
                addCmd.Parameters["@tw_jednstanmin"].Value = tw_jednstanmin;
                addCmd.Parameters["@tw_dniwaznosc"].Value = tw_dniwaznosc;
                addCmd.Parameters["@tw_idgrupa"].Value = tw_idgrupa;
                addCmd.Parameters["@tw_www"].Value = tw_www;
                addCmd.Parameters["@tw_sklepinternet"].Value = tw_sklepinternet;
                addCmd.Parameters["@tw_pole1"].Value = tw_pole1;
                addCmd.Parameters["@tw_pole2"].Value = tw_pole2;
                addCmd.Parameters["@tw_pole3"].Value = tw_pole3;
                addCmd.Parameters["@tw_pole4"].Value = tw_pole4;
                addCmd.Parameters["@tw_pole5"].Value = tw_pole5;
                addCmd.Parameters["@tw_pole6"].Value = tw_pole6;
                addCmd.Parameters["@tw_pole7"].Value = tw_pole7;
                addCmd.Parameters["@tw_pole8"].Value = tw_pole8;
                addCmd.Parameters["@tw_uwagi"].Value = tw_uwagi;
                addCmd.Parameters["@tw_usuniety"].Value = tw_usuniety;
                addCmd.Parameters["@tw_objetosc"].Value = tw_objetosc;
                addCmd.Parameters["@tw_masa"].Value = Convert.ToDecimal(tw_masa);
                addCmd.Parameters["@tw_charakter"].Value = tw_charakter;
                addCmd.Parameters["@tw_jednmiaryzak"].Value = tw_jednmiaryzak;
                addCmd.Parameters["@tw_jmzakinna"].Value = tw_jmzakinna;
                addCmd.Parameters["@tw_kodtowaru"].Value = tw_kodtowaru;
                addCmd.Parameters["@tw_idkrajupochodzenia"].Value = tw_idkrajupochodzenia;
                addCmd.Parameters["@tw_idujm"].Value = tw_idujm;
                addCmd.Parameters["@tw_jednmiarysprz"].Value = tw_jednmiarysprz;
                addCmd.Parameters["@tw_jmsprzinna"].Value = tw_jmsprzinna;
                addCmd.Parameters["@tw_serwisaukcyjny"].Value = tw_serwisaukcyjny;
                addCmd.Parameters["@tw_idproducenta"].Value = tw_idproducenta;
                addCmd.Parameters["@tw_sprzedazmobilna"].Value = tw_sprzedazmobilna;

                // Runs on the connection and transaction captured when Prepare built addCmd, not
                // on the current Conn and Transaction values.
                addCmd.ExecuteNonQuery();
                ret = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Zmienia towar w bazie danych Subiekta GT
        /// </summary>
        public virtual bool Zmien()
        {
            bool ret = true;

            // Zmien's rules: main supplier and group ids that are NULL or 0 or below keep the
            // stored value; tw_Rodzaj is always overwritten; tw_PLU is not touched; an empty
            // Tw_charakter keeps the stored description, since LEN of an empty string is 0 and LEN
            // of NULL is NULL, neither above 0; a producer id of 0 or below sets NULL. Example:
            // Tw_idgrupa = 0 and Tw_charakter = "" leave both columns as stored.
            string commandText = "Update tw__Towar set tw_idpodstdostawca=case when ISNULL(@tw_idpodstdostawca,0)>0 then @tw_idpodstdostawca else tw_idpodstdostawca end,  tw_idgrupa= case when ISNULL(@tw_idgrupa,0) > 0 then @tw_idgrupa else tw_idgrupa end, tw_zablokowany=@tw_zablokowany,tw_rodzaj=@tw_rodzaj,tw_symbol=@tw_symbol,tw_nazwa=@tw_nazwa,tw_opis=@tw_opis,tw_idvatsp=@tw_idvatsp,tw_idvatzak=@tw_idvatzak,tw_jakprzysp=@tw_jakprzysp,tw_jednmiary=@tw_jednmiary,tw_pkwiu=@tw_pkwiu,tw_sww=@tw_sww,tw_przezwartosc=@tw_przezwartosc,tw_dostsymbol=@tw_dostsymbol,tw_czasdostawy=@tw_czasdostawy,tw_urznazwa=@tw_urznazwa,tw_podstkodkresk=@tw_podstkodkresk,tw_idtypkodu=@tw_idtypkodu,tw_cenaotwarta=@tw_cenaotwarta,tw_wagaetykiet=@tw_wagaetykiet,tw_kontrolatw=@tw_kontrolatw,tw_stanmin=@tw_stanmin,tw_jednstanmin=@tw_jednstanmin,tw_dniwaznosc=@tw_dniwaznosc,tw_www=@tw_www,tw_sklepinternet=@tw_sklepinternet,tw_pole1=@tw_pole1,tw_pole2=@tw_pole2,tw_pole3=@tw_pole3,tw_pole4=@tw_pole4,tw_pole5=@tw_pole5,tw_pole6=@tw_pole6,tw_pole7=@tw_pole7,tw_pole8=@tw_pole8,tw_uwagi=@tw_uwagi,tw_usuniety=@tw_usuniety,tw_objetosc=@tw_objetosc,tw_masa=@tw_masa,tw_charakter=case when LEN(@tw_charakter) > 0 then @tw_charakter else tw_charakter end ,tw_jednmiaryzak=@tw_jednmiaryzak,tw_jmzakinna=@tw_jmzakinna,tw_kodtowaru=@tw_kodtowaru,tw_idujm=@tw_idujm,tw_jednmiarysprz=@tw_jednmiarysprz,tw_jmsprzinna=@tw_jmsprzinna,tw_serwisaukcyjny=@tw_serwisaukcyjny, tw_idproducenta=case when @tw_idproducenta > 0 then @tw_idproducenta else NULL end,tw_sprzedazmobilna=@tw_sprzedazmobilna Where tw_id=@tw_id";
            try
            {
                SqlCommand updCmdDef = new SqlCommand(commandText, conn);
                updCmdDef.Transaction = transaction;

                // Rows are matched only by tw_id; when none matches, nothing changes and the
                // method still returns true.
                updCmdDef.Parameters.Add("@tw_id", SqlDbType.Int).Value = tw_id;
                updCmdDef.Parameters.Add("@tw_zablokowany", SqlDbType.Bit).Value = tw_zablokowany;
                updCmdDef.Parameters.Add("@tw_rodzaj", SqlDbType.Int).Value = tw_rodzaj;
                updCmdDef.Parameters.Add("@tw_symbol", SqlDbType.NVarChar, 20).Value = tw_symbol;
                updCmdDef.Parameters.Add("@tw_nazwa", SqlDbType.NVarChar, 50).Value = tw_nazwa;
                updCmdDef.Parameters.Add("@tw_opis", SqlDbType.NVarChar, 255).Value = tw_opis;
                updCmdDef.Parameters.Add("@tw_idvatsp", SqlDbType.Int).Value = tw_idvatsp;
                updCmdDef.Parameters.Add("@tw_idvatzak", SqlDbType.Int).Value = tw_idvatzak;
                updCmdDef.Parameters.Add("@tw_jakprzysp", SqlDbType.Bit).Value = tw_jakprzysp;
                updCmdDef.Parameters.Add("@tw_jednmiary", SqlDbType.NVarChar, 10).Value = tw_jednmiary;
                updCmdDef.Parameters.Add("@tw_pkwiu", SqlDbType.NVarChar, 20).Value = tw_pkwiu;
                updCmdDef.Parameters.Add("@tw_sww", SqlDbType.NVarChar, 20).Value = tw_sww;
                updCmdDef.Parameters.Add("@tw_przezwartosc", SqlDbType.Bit).Value = tw_przezwartosc;
                updCmdDef.Parameters.Add("@tw_idpodstdostawca", SqlDbType.Int).Value = tw_idpodstdostawca;
                updCmdDef.Parameters.Add("@tw_dostsymbol", SqlDbType.NVarChar, 20).Value = tw_dostsymbol;
                updCmdDef.Parameters.Add("@tw_czasdostawy", SqlDbType.Int).Value = tw_czasdostawy;
                updCmdDef.Parameters.Add("@tw_urznazwa", SqlDbType.NVarChar, 50).Value = tw_urznazwa;
                updCmdDef.Parameters.Add("@tw_podstkodkresk", SqlDbType.NVarChar, 20).Value = tw_podstkodkresk;
                updCmdDef.Parameters.Add("@tw_idtypkodu", SqlDbType.Int).Value = tw_idtypkodu;
                updCmdDef.Parameters.Add("@tw_cenaotwarta", SqlDbType.Bit).Value = tw_cenaotwarta;
                updCmdDef.Parameters.Add("@tw_wagaetykiet", SqlDbType.Bit).Value = tw_wagaetykiet;
                updCmdDef.Parameters.Add("@tw_kontrolatw", SqlDbType.Bit).Value = tw_kontrolatw;
                updCmdDef.Parameters.Add("@tw_stanmin", SqlDbType.Money).Value = tw_stanmin;
                updCmdDef.Parameters.Add("@tw_jednstanmin", SqlDbType.NVarChar, 10).Value = tw_jednstanmin;
                updCmdDef.Parameters.Add("@tw_dniwaznosc", SqlDbType.Int).Value = tw_dniwaznosc;
                updCmdDef.Parameters.Add("@tw_idgrupa", SqlDbType.Int).Value = tw_idgrupa;
                updCmdDef.Parameters.Add("@tw_www", SqlDbType.NVarChar, 255).Value = tw_www;
                updCmdDef.Parameters.Add("@tw_sklepinternet", SqlDbType.Bit).Value = tw_sklepinternet;
                updCmdDef.Parameters.Add("@tw_pole1", SqlDbType.NVarChar, 50).Value = tw_pole1;
                updCmdDef.Parameters.Add("@tw_pole2", SqlDbType.NVarChar, 50).Value = tw_pole2;
                updCmdDef.Parameters.Add("@tw_pole3", SqlDbType.NVarChar, 50).Value = tw_pole3;
                updCmdDef.Parameters.Add("@tw_pole4", SqlDbType.NVarChar, 50).Value = tw_pole4;
                updCmdDef.Parameters.Add("@tw_pole5", SqlDbType.NVarChar, 50).Value = tw_pole5;
                updCmdDef.Parameters.Add("@tw_pole6", SqlDbType.NVarChar, 50).Value = tw_pole6;
                updCmdDef.Parameters.Add("@tw_pole7", SqlDbType.NVarChar, 50).Value = tw_pole7;
                updCmdDef.Parameters.Add("@tw_pole8", SqlDbType.NVarChar, 50).Value = tw_pole8;
                updCmdDef.Parameters.Add("@tw_uwagi", SqlDbType.NVarChar, 255).Value = tw_uwagi;
                updCmdDef.Parameters.Add("@tw_usuniety", SqlDbType.Bit).Value = tw_usuniety;
                updCmdDef.Parameters.Add("@tw_objetosc", SqlDbType.Money).Value = tw_objetosc;
                updCmdDef.Parameters.Add("@tw_masa", SqlDbType.Money).Value = Convert.ToDecimal(tw_masa);
                // NVarChar with size -1 is sent as nvarchar(max), so here the long description
                // travels as Unicode, unlike the Text parameter of the other statements.
                updCmdDef.Parameters.Add("@tw_charakter", SqlDbType.NVarChar, -1).Value = tw_charakter;
                updCmdDef.Parameters.Add("@tw_jednmiaryzak", SqlDbType.NVarChar, 10).Value = tw_jednmiaryzak;
                updCmdDef.Parameters.Add("@tw_jmzakinna", SqlDbType.Bit).Value = tw_jmzakinna;
                updCmdDef.Parameters.Add("@tw_kodtowaru", SqlDbType.NVarChar, 8).Value = tw_kodtowaru;
                updCmdDef.Parameters.Add("@tw_idujm", SqlDbType.Int).Value = tw_idujm;
                updCmdDef.Parameters.Add("@tw_jednmiarysprz", SqlDbType.NVarChar, 10).Value = tw_jednmiarysprz;
                updCmdDef.Parameters.Add("@tw_jmsprzinna", SqlDbType.Bit).Value = tw_jmsprzinna;
                updCmdDef.Parameters.Add("@tw_serwisaukcyjny", SqlDbType.Bit).Value = tw_serwisaukcyjny;
                updCmdDef.Parameters.Add("@tw_idproducenta", SqlDbType.Int).Value = tw_idproducenta;
                updCmdDef.Parameters.Add("@tw_sprzedazmobilna", SqlDbType.Bit).Value = tw_sprzedazmobilna;

                updCmdDef.ExecuteNonQuery();

                ret = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Zmienia informację czy towar jest dostępny w sklepie internetowym
        /// </summary>
        public virtual bool ZmienSklep()
        {
            bool ret = true;

            // Writes only the online-shop flag of the row in Tw_id from Tw_sklepinternet; the
            // other columns stay as stored.
            string commandText = "Update tw__Towar set tw_sklepinternet=@tw_sklepinternet Where tw_id=@tw_id";
            try
            {
                SqlCommand updCmdDef = new SqlCommand(commandText, conn);
                updCmdDef.Transaction = transaction;

                updCmdDef.Parameters.Add("@tw_id", SqlDbType.Int).Value = tw_id;
                updCmdDef.Parameters.Add("@tw_sklepinternet", SqlDbType.Bit).Value = tw_sklepinternet;

                updCmdDef.ExecuteNonQuery();

                ret = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Zmienia informację czy towar jest powiązany z serwisem aukcyjnym
        /// </summary>
        public virtual bool ZmienAucje()
        {
            bool ret = true;

            // Writes only tw_SerwisAukcyjny of the row in Tw_id from Tw_serwisaukcyjny.
            string commandText = "Update tw__Towar set tw_SerwisAukcyjny=@tw_SerwisAukcyjny Where tw_id=@tw_id";
            try
            {
                SqlCommand updCmdDef = new SqlCommand(commandText, conn);
                updCmdDef.Transaction = transaction;

                updCmdDef.Parameters.Add("@tw_id", SqlDbType.Int).Value = tw_id;
                updCmdDef.Parameters.Add("@tw_SerwisAukcyjny", SqlDbType.Bit).Value = tw_serwisaukcyjny;

                updCmdDef.ExecuteNonQuery();

                ret = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Zmienia masę towaru
        /// </summary>
        public virtual bool ZmienMase()
        {
            bool ret = true;

            // Writes only tw_Masa, sent as Money, which keeps at most four decimal places of
            // Tw_masa.
            string commandText = "Update tw__Towar set tw_Masa=@tw_Masa Where tw_id=@tw_id";
            try
            {
                SqlCommand updCmdDef = new SqlCommand(commandText, conn);
                updCmdDef.Transaction = transaction;

                updCmdDef.Parameters.Add("@tw_id", SqlDbType.Int).Value = tw_id;
                updCmdDef.Parameters.Add("@tw_Masa", SqlDbType.Money).Value = tw_masa;

                updCmdDef.ExecuteNonQuery();

                ret = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Zmienia nazwę produktu
        /// </summary>
        public virtual bool ZmienNazwe(string pole)
        {
            bool ret = true;

            // The target column comes from the caller through NazwaPola, so this writes Tw_nazwa
            // into any tw__Towar column it is given. Example: pole "tw_Nazwa" updates [tw_Nazwa];
            // the value is sent as NVarChar(50).
            string commandText = string.Format( "Update tw__Towar set {0}=@tw_Nazwa Where tw_id=@tw_id" , NazwaPola(pole) );
            try
            {
                SqlCommand updCmdDef = new SqlCommand(commandText, conn);
                updCmdDef.Transaction = transaction;

                updCmdDef.Parameters.Add("@tw_id", SqlDbType.Int).Value = tw_id;
                updCmdDef.Parameters.Add("@tw_Nazwa", SqlDbType.NVarChar,50).Value = tw_nazwa;

                updCmdDef.ExecuteNonQuery();

                ret = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Zmienia opis produktu
        /// </summary>
        public virtual bool ZmienOpis()
        {
            bool ret = true;

            // Writes Tw_charakter even when it is empty, whereas Zmien keeps the stored text in
            // that case.
            string commandText = "Update tw__Towar set tw_charakter=@tw_charakter Where tw_id=@tw_id";
            try
            {
                SqlCommand updCmdDef = new SqlCommand(commandText, conn);
                updCmdDef.Transaction = transaction;

                updCmdDef.Parameters.Add("@tw_id", SqlDbType.Int).Value = tw_id;
                updCmdDef.Parameters.Add("@tw_charakter", SqlDbType.Text, Int32.MaxValue).Value = tw_charakter;

                updCmdDef.ExecuteNonQuery();

                ret = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Zmienia opis skrócony produktu
        /// </summary>
        public virtual bool ZmienOpisSkrocony()
        {
            bool ret = true;

            // With ANSI_WARNINGS OFF, SQL Server cuts a value longer than the column instead of
            // failing the update, so an overlong Tw_opis is stored shortened; the option is
            // switched back on within the same batch because a SET outside a procedure lasts for
            // the rest of the session.
            string commandText = "SET ANSI_WARNINGS OFF; Update tw__Towar set tw_Opis=@tw_opis Where tw_id=@tw_id;SET ANSI_WARNINGS ON;";
            try
            {
                SqlCommand updCmdDef = new SqlCommand(commandText, conn);
                updCmdDef.Transaction = transaction;

                updCmdDef.Parameters.Add("@tw_id", SqlDbType.Int).Value = tw_id;
                // Sent as Text without a length limit so the whole string reaches the server and
                // the shortening happens there.
                updCmdDef.Parameters.Add("@tw_opis", SqlDbType.Text, Int32.MaxValue).Value = this.Tw_opis;

                updCmdDef.ExecuteNonQuery();

                ret = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Ustawia wskazane pole towaru wartością flagi sklepu internetowego
        /// </summary>
        public bool ZmienPole(string _pole)
        {
            bool ret = true;

            // Writes the bit from Tw_sklepinternet into the column named "tw_" + _pole. Example:
            // _pole "SklepInternet" targets [tw_SklepInternet], while _pole "SerwisAukcyjny" sets
            // the auction flag to the shop flag's value.
            string commandText = string.Format("Update tw__Towar set {0}=@tw_sklepinternet Where tw_id=@tw_id", NazwaPola("tw_" + _pole));
            try
            {
                SqlCommand updCmdDef = new SqlCommand(commandText, conn);
                updCmdDef.Transaction = transaction;

                updCmdDef.Parameters.Add("@tw_id", SqlDbType.Int).Value = tw_id;
                updCmdDef.Parameters.Add("@tw_sklepinternet", SqlDbType.Bit).Value = tw_sklepinternet;

                updCmdDef.ExecuteNonQuery();

                ret = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                ret = false;
            }

            return ret;
        }


        /// <summary>
        /// Modyfikuje towar w bazie danych Subiekta GT z wykorzystaniem wcześniej przygotowanych poleceń SQL (SqlCommand)
        /// </summary>
        public bool ZmienPrepare()
        {
            bool ret = true;
            try
            {
                // Needs Prepare first, as DodajPrepare does; the rules the statement applies to
                // zero values are set where Prepare builds updCmd.
                updCmd.Parameters["@tw_id"].Value = tw_id;
                updCmd.Parameters["@tw_zablokowany"].Value = tw_zablokowany;
                updCmd.Parameters["@tw_rodzaj"].Value = tw_rodzaj;
                updCmd.Parameters["@tw_symbol"].Value = tw_symbol;
                updCmd.Parameters["@tw_nazwa"].Value = tw_nazwa;
                updCmd.Parameters["@tw_opis"].Value = tw_opis;
                updCmd.Parameters["@tw_idvatsp"].Value = tw_idvatsp;
                updCmd.Parameters["@tw_idvatzak"].Value = tw_idvatzak;
                updCmd.Parameters["@tw_jakprzysp"].Value = tw_jakprzysp;
                updCmd.Parameters["@tw_jednmiary"].Value = tw_jednmiary;
                updCmd.Parameters["@tw_pkwiu"].Value = tw_pkwiu;
                updCmd.Parameters["@tw_sww"].Value = tw_sww;
                updCmd.Parameters["@tw_przezwartosc"].Value = tw_przezwartosc;
                updCmd.Parameters["@tw_idpodstdostawca"].Value = tw_idpodstdostawca;
                updCmd.Parameters["@tw_dostsymbol"].Value = tw_dostsymbol;
                updCmd.Parameters["@tw_czasdostawy"].Value = tw_czasdostawy;
                updCmd.Parameters["@tw_urznazwa"].Value = tw_urznazwa;
                updCmd.Parameters["@tw_plu"].Value = tw_plu;
                updCmd.Parameters["@tw_podstkodkresk"].Value = tw_podstkodkresk;
                updCmd.Parameters["@tw_idtypkodu"].Value = tw_idtypkodu;
                updCmd.Parameters["@tw_cenaotwarta"].Value = tw_cenaotwarta;
                updCmd.Parameters["@tw_wagaetykiet"].Value = tw_wagaetykiet;
                updCmd.Parameters["@tw_kontrolatw"].Value = tw_kontrolatw;
                updCmd.Parameters["@tw_stanmin"].Value = tw_stanmin;
                updCmd.Parameters["@tw_jednstanmin"].Value = tw_jednstanmin;
                updCmd.Parameters["@tw_dniwaznosc"].Value = tw_dniwaznosc;
                updCmd.Parameters["@tw_idgrupa"].Value = tw_idgrupa;
                updCmd.Parameters["@tw_www"].Value = tw_www;
                updCmd.Parameters["@tw_sklepinternet"].Value = tw_sklepinternet;
                updCmd.Parameters["@tw_pole1"].Value = tw_pole1;
                updCmd.Parameters["@tw_pole2"].Value = tw_pole2;
                updCmd.Parameters["@tw_pole3"].Value = tw_pole3;
                updCmd.Parameters["@tw_pole4"].Value = tw_pole4;
                updCmd.Parameters["@tw_pole5"].Value = tw_pole5;
                updCmd.Parameters["@tw_pole6"].Value = tw_pole6;
                updCmd.Parameters["@tw_pole7"].Value = tw_pole7;
                updCmd.Parameters["@tw_pole8"].Value = tw_pole8;
                updCmd.Parameters["@tw_uwagi"].Value = tw_uwagi;
                updCmd.Parameters["@tw_usuniety"].Value = tw_usuniety;
                updCmd.Parameters["@tw_objetosc"].Value = tw_objetosc;
                updCmd.Parameters["@tw_masa"].Value = Convert.ToDecimal(tw_masa);
                updCmd.Parameters["@tw_charakter"].Value = tw_charakter;
                updCmd.Parameters["@tw_jednmiaryzak"].Value = tw_jednmiaryzak;
                updCmd.Parameters["@tw_jmzakinna"].Value = tw_jmzakinna;
                updCmd.Parameters["@tw_kodtowaru"].Value = tw_kodtowaru;
                updCmd.Parameters["@tw_idujm"].Value = tw_idujm;
                updCmd.Parameters["@tw_jednmiarysprz"].Value = tw_jednmiarysprz;
                updCmd.Parameters["@tw_jmsprzinna"].Value = tw_jmsprzinna;
                updCmd.Parameters["@tw_serwisaukcyjny"].Value = tw_serwisaukcyjny;
                updCmd.Parameters["@tw_idproducenta"].Value = tw_idproducenta;
                updCmd.Parameters["@tw_sprzedazmobilna"].Value = tw_sprzedazmobilna;

                // As in the other updates, a tw_id with no matching row changes nothing and still
                // returns true.
                updCmd.ExecuteNonQuery();
                ret = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Zwraca id towaru o podanym symbolu
        /// </summary>
        /// <param name="_kod">Symbol towaru</param>
        /// <param name="_conn">Obiekt połączenia</param>
        /// <param name="_trans">Trancja</param>
        public static long KodProduktu(string _kod, SqlConnection _conn, SqlTransaction _trans)
        {
            long kod = 0;
            try
            {
                // Static, so it always compares tw_Symbol and ignores SzukajPo; without TOP 1,
                // several matches give the id of the first row read.
                SqlCommand kodCmd = new SqlCommand("Select IsNULL(tw_Id,0) from tw__Towar Where tw_Symbol=@Symbol", _conn);
                kodCmd.Transaction = _trans;
                kodCmd.CommandType = CommandType.Text;
                // NVarChar without a Size, so SqlClient derives the length from the value itself.
                kodCmd.Parameters.Add("@Symbol", SqlDbType.NVarChar).Value = _kod;

                kodCmd.ExecuteNonQuery();
                // No matching row makes ExecuteScalar return null and ToString throw, which the
                // catch turns into -1; so -1 means not found or a query error, and 0 means a
                // matching row with a NULL id.
                kod = Convert.ToInt64(kodCmd.ExecuteScalar().ToString());
            }
            catch
            {
                kod = -1;
            }

            return kod;
        }

        /// <summary>
        /// Zwraca id towaru o podanym symbolu korzystajac z zapytania z przygotowanymi parametrami
        /// </summary>
        /// <param name="_kod">Symbol towaru</param>
        public long KodProduktuPrepare(string _kod)
        {
            long kod = 0;
            try
            {
                // Uses kodCmd from Prepare, so the compared column is the SzukajPo value at
                // Prepare time.
                kodCmd.Parameters["@Symbol"].Value = _kod;
                // Found gives the id; a matching row with a NULL id gives 0 through IsNULL; not
                // found makes ExecuteScalar return null, ToString throws and the catch returns -1.
                // Example: "ABC" with no such product gives -1.
                long.TryParse(kodCmd.ExecuteScalar().ToString(), out kod);
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                // Because a miss also ends here, ErrMsg is overwritten on a plain not-found as
                // well as on a real error.
                kod = -1;
            }

            return kod;
        }

        /// <summary>
        /// Zwraca id towaru o podanym symbolu kodu kreskowego
        /// </summary>
        /// <param name="_kreskowy">Kod kreskowy towaru</param>
        public long KodKreskowyPrepare(string _kreskowy)
        {
            long kod = 0;
            try
            {
                // Same return values as KodProduktuPrepare, matched on tw_PodstKodKresk through
                // the prepared kodKreskowyCmd.
                kodKreskowyCmd.Parameters["@Kreskowy"].Value = _kreskowy;
                long.TryParse(kodKreskowyCmd.ExecuteScalar().ToString(), out kod);
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                kod = -1;
            }

            return kod;
        }

        /// <summary>
        /// Zwraca id towaru o podanym symbolu pola 1
        /// </summary>
        /// <param name="_pole1">Symbol 'pola 1' towaru</param>
        public long KodPole1(string _pole1)
        {
            long kod = 0;
            try
            {
                // Prepared lookup on tw_Pole1 with TOP 1; -1 for not found or error, as in
                // KodProduktuPrepare.
                pole1Cmd.Parameters["@Pole1"].Value = _pole1;
                long.TryParse(pole1Cmd.ExecuteScalar().ToString(), out kod);
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                kod = -1;
            }

            return kod;
        }

        /// <summary>
        /// Zwraca id towaru o podanym symbolu u dostawcy
        /// </summary>
        /// <param name="_kod">Symbol towaru u dostawcy</param>
        public long SymbolDostawcyPrepare(string _kod)
        {
            long kod = 0;
            try
            {
                // Prepared lookup on tw_DostSymbol with no length check, so an empty argument
                // matches rows whose supplier symbol is empty, unlike the two-argument
                // znajdzTowar.
                symbolCmd.Parameters["@Symbol"].Value = _kod;
                long.TryParse(symbolCmd.ExecuteScalar().ToString(), out kod);
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                kod = -1;
            }

            return kod;
        }

        /// <summary>
        /// Znajduje towar o podanym symbolu
        /// </summary>
        /// <param name="_symbol">Symbol towaru</param>
        public int znajdzTowar(string _symbol)
        {
            try
            {
                // Needs Prepare; if Prepare did not build the command, the parameter lookup throws
                // and -1 comes back with ErrMsg set.
                znjCmd.Parameters["@tw_Symbol"].Value = _symbol;
                object idTowaru = znjCmd.ExecuteScalar();

                // The id must come back as int for the cast; not found gives -1, while the Kod
                // lookups can also give 0.
                if (idTowaru != null)
                    return (int)idTowaru;
                else
                    return -1;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return -1;
            }
        }

        /// <summary>
        /// Znajduje model o podanej nazwie
        /// </summary>
        /// <param name="_symbol">Symbol modelu</param>
        public int znajdzModel(string _symbol)
        {
            int ret = 0;

            try
            {
                // Counterpart to DodajModel: returns the first model id with this name, or 0 when
                // not found or on error.
                string commandText = "Select TOP 1 [mdt_Id] from [dbo].[sl_ModelTw] Where [mdt_Nazwa]=@nazwa";
                SqlCommand wCmd = new SqlCommand(commandText, conn);
                wCmd.Transaction = transaction;
                wCmd.CommandType = CommandType.Text;
                wCmd.Parameters.Add("@nazwa", SqlDbType.NVarChar, 50).Value = _symbol;

                object idModelu = wCmd.ExecuteScalar();

                if (idModelu != null)
                    return (int)idModelu;
                else
                    return 0;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }

            return ret;
        }

        /// <summary>
        /// Znajduje towar o podanym symbolu lub symbolu u dostawcy
        /// </summary>
        /// <param name="_symbol">Symbol towaru</param>
        /// <param name="_pn">Symbol u dostawcy</param>
        public int znajdzTowar(string _symbol, string _pn)
        {
            try
            {
                // A C# null in _pn is not sent as SQL NULL, so the call fails and returns -1; an
                // empty string searches by the SzukajPo column only. Example: ("ABC", "") matches
                // only on that column, while ("ABC", "X-1") also matches a row whose tw_DostSymbol
                // is "X-1".
                znjCmd2.Parameters["@tw_Symbol"].Value = _symbol;
                znjCmd2.Parameters["@tw_DostSymbol"].Value = _pn;
                object idTowaru = znjCmd2.ExecuteScalar();

                // When the symbol and the supplier symbol match different rows, TOP 1 returns one
                // of them without a defined order.
                if (idTowaru != null)
                    return (int)idTowaru;
                else
                    return -1;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return -1;
            }
        }

        /// <summary>
        /// Wybiera zestaw danych danego towaru
        /// </summary>
        /// <param name="_id">Id towaru</param>
        /// <returns>Zwraca zestaw danych z towarem</returns>
        public DataSet Wybierz(int _id)
        {
            DataSet ds = new DataSet();

            // Reads all columns of the row into a table named produkty; there is no try block, so
            // connection or SQL errors reach the caller, and an unknown id yields that table with
            // no rows.
            SqlCommand addCmdDef = new SqlCommand("Select * from tw__Towar Where tw_Id=@id", conn);
            addCmdDef.Transaction = transaction;
            addCmdDef.Parameters.Add("@id", SqlDbType.Int).Value = _id;
            SqlDataAdapter adapter = new SqlDataAdapter(addCmdDef);
            adapter.Fill(ds, "produkty");

            return ds;
        }

        /// <summary>
        /// Zwraca mnożnik dla przeliczenia ilości produktu dla ilości magazynowych
        /// </summary>
        /// <param name="_idProduktu">Id produktu</param>
        /// <param name="_jednostka">Nazwa jednostki miary</param>
        /// <param name="_ilosc">Ilość produktu</param>
        /// <param name="_conn">Obiekt połączenia</param>
        /// <param name="_trans">Transakcja</param>
        public static decimal PoliczIloscMagazynowa(int _idProduktu, string _jednostka, decimal _ilosc, SqlConnection _conn, SqlTransaction _trans)
        {
            // Starts at 1 and returns to 1 on any error, so an error leaves the quantity
            // unchanged.
            decimal przelicznik = 1;

            try
            {
                // The conversion factor comes from tw_JednMiary for this product and unit, with
                // both sides trimmed so " kart " matches "kart"; ISNULL turns a missing row into
                // 1, and more than one matching row makes the subquery fail, which also ends at 1.
                SqlCommand addCmdDef = new SqlCommand("Select @przelicznik = ISNULL((Select jm_Przelicznik from [dbo].[tw_JednMiary] Where [jm_IdTowar]=@towar  and RTRIM(LTRIM([jm_IdJednMiary]))=RTRIM(LTRIM(@jednostka))), 1)", _conn);
                addCmdDef.Transaction = _trans;
                addCmdDef.Parameters.Add("@towar", SqlDbType.Int).Value = _idProduktu;
                // VarChar(10), so only the first 10 characters of a longer unit name are compared.
                addCmdDef.Parameters.Add("@jednostka", SqlDbType.VarChar, 10).Value = _jednostka;
                addCmdDef.Parameters.Add("@przelicznik", SqlDbType.Money).Value = przelicznik;
                // InputOutput lets the SQL assign @przelicznik and the value be read back after
                // ExecuteNonQuery.
                addCmdDef.Parameters["@przelicznik"].Direction = ParameterDirection.InputOutput;

                addCmdDef.ExecuteNonQuery();

                // Reads the factor back through its string form in the current culture; TryParse
                // sets 0 when the text does not parse.
                decimal.TryParse(addCmdDef.Parameters["@przelicznik"].Value.ToString(), out przelicznik);
                
            }
            catch
            {
                przelicznik = 1;
            }
            finally
            { }

            // Example: factor 12 for unit "kart" with _ilosc 3 gives 36, and a unit without a row
            // gives 1 * 3 = 3.
            return przelicznik * _ilosc;

        }

        /// <summary>
        /// Zwraca nazwę jednostki
        /// </summary>
        /// <param name="_idProduktu">Id produktu</param>
        /// <param name="_conn">Połączenie</param>
        /// <param name="_trans">Transakcja</param>
        public static string GetJednostka(int _idProduktu, SqlConnection _conn, SqlTransaction _trans)
        {
            string jednostka = string.Empty;

            try
            {
                SqlCommand addCmdDef = new SqlCommand("Select tw_JednMiarySprz from tw__Towar Where tw_Id=@towar", _conn);
                addCmdDef.Transaction = _trans;
                addCmdDef.Parameters.Add("@towar", SqlDbType.Int).Value = _idProduktu;

                // A NULL unit gives an empty string, because DBNull's ToString is empty; an
                // unknown id makes ExecuteScalar return null, so ToString throws and the catch
                // returns "szt.".
                jednostka = addCmdDef.ExecuteScalar().ToString();

            }
            catch
            {
                jednostka = "szt.";
            }
            finally
            { }

            return jednostka;

        }

        /// <summary>
        /// Sprawdza czy produkt istnieje i czy nie jest zablokowany
        /// </summary>
        /// <param name="_idProduktu">Produkt</param>
        /// <param name="_conn">Połączenie</param>
        /// <param name="_trans">Transakcja</param>
        public static bool IsExists(int _idProduktu, SqlConnection _conn, SqlTransaction _trans)
        {
            bool ret = true;

            try
            {
                // Checks only that a row with this id exists; the blocked flag is read by
                // CzyAktwny, not here.
                SqlCommand addCmdDef = new SqlCommand(" if exists (Select 1 from tw__Towar Where tw_Id=@towar)  Select cast(1 as bit)  else  Select cast(0 as bit) ", _conn);
                addCmdDef.Transaction = _trans;
                addCmdDef.Parameters.Add("@towar", SqlDbType.Int).Value = _idProduktu;

                bool istnieje = true;
                // The bit arrives as a bool whose string form "True" or "False" bool.TryParse
                // reads; a failed parse sets false.
                bool.TryParse(addCmdDef.ExecuteScalar().ToString(),out istnieje);

                ret = istnieje;
                return ret;
            }
            catch (Exception)
            {
                // Any error answers true, so a failed check reads as an existing product.
                ret = true;
                return ret;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Sprawdza czy produkt jest aktywny
        /// </summary>
        /// <param name="_idProduktu">Produkt</param>
        /// <param name="_conn">Połączenie</param>
        /// <param name="_trans">Transakcja</param>
        public static bool CzyAktwny(int _idProduktu, SqlConnection _conn, SqlTransaction _trans)
        {
            bool ret = true;

            try
            {
                // ISNULL treats a NULL blocked flag as not blocked.
                SqlCommand addCmdDef = new SqlCommand("Select ISNULL(tw_Zablokowany, Cast (0 as  bit)) from tw__Towar Where tw_Id=@towar", _conn);
                addCmdDef.Transaction = _trans;
                addCmdDef.Parameters.Add("@towar", SqlDbType.Int).Value = _idProduktu;

                bool zablokowany = true;
                
                var twZablokowany =  addCmdDef.ExecuteScalar();

                // An unknown id gives null here and leaves ret true, so it reads as active; only a
                // stored true flag gives false.
                if (twZablokowany != null)
                {
                    bool.TryParse(twZablokowany.ToString()
               , out zablokowany);
                    // Active is the negation of the blocked flag. Example: tw_Zablokowany 1 gives
                    // false, 0 or NULL gives true.
                    ret = ! zablokowany;
                }
                return ret;
            }
            catch (Exception)
            {
                // Errors also answer true, the same as an active product.
                ret = true;
                return ret;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Przypisuje produkt do obiektu na podstawie id
        /// </summary>
        /// <param name="_id">Id produktu</param>
        /// <param name="_produkt">Obiekt produkt do którego zostaną przypisane wartości</param>
        /// <param name="_conn">Połączenie</param>
        /// <param name="_trans">Transakcja</param>
        /// <param name="_errMsg">Wiadomości błędu, wyjątku</param>
        public static void Przypisz(int _id, Produkt _produkt, SqlConnection _conn, SqlTransaction _trans, string _errMsg)
        {
            DataSet ds;

            try
            {
                ds = new DataSet();
                // Loads the row by id into a table named produkt, then copies each column into the
                // public property of the same name, ignoring case; columns without a matching
                // property are skipped.
                SqlCommand addCmdDef = new SqlCommand("Select * from tw__Towar Where tw_Id=@id", _conn);
                addCmdDef.Transaction = _trans;
                addCmdDef.Parameters.Add("@id", SqlDbType.Int).Value = _id;
                SqlDataAdapter adapter = new SqlDataAdapter(addCmdDef);
                adapter.Fill(ds, "produkt");

                // typeof(Produkt) lists only the public properties of this class, so properties a
                // subclass adds are not filled even when _produkt is a subclass instance.
                Type type = typeof(Produkt);

                // If the query returns several rows, later rows overwrite values set from earlier
                // ones; no rows leaves _produkt unchanged.
                foreach (System.Data.DataRow rowDS in ds.Tables["produkt"].Rows)
                {
                    foreach (DataColumn columnDS in ds.Tables["produkt"].Columns)
                    {
                        // The property list is fetched again for every column, and the scan ends
                        // at the first property whose name matches.
                        PropertyInfo[] infos = type.GetProperties();

                        if (infos != null)
                        {
                            foreach (PropertyInfo info in infos)
                            {
                                // Example: column tw_Nazwa and property Tw_nazwa both lower-case
                                // to "tw_nazwa" and match.
                                if (info.Name.ToLower() == columnDS.ColumnName.ToLower())
                                {
                                    //Pole z obiektu
                                    Type typeValue = info.PropertyType;

                                    // An int? property reports the type name Nullable`1, so its
                                    // underlying type chooses the conversion below.
                                    if (typeValue.Name.Contains("Nullable"))
                                    {
                                        typeValue = Nullable.GetUnderlyingType(typeValue);
                                    }

                                    //sprawdź typ pola i dodaj odpowiedni typ
                                    switch (typeValue.Name)
                                    {
                                        // The integer cases parse the value's string form; a NULL
                                        // column gives an empty string, TryParse fails and the
                                        // property gets 0, so a NULL VAT id is loaded as 0 rather
                                        // than null.
                                        case "Int16":
                                            {                                            
                                                int val = 0;
                                                Int32.TryParse(rowDS[columnDS.ColumnName].ToString(), out val);
                                                info.SetValue(_produkt, val, null);
                                                break;
                                            }
                                        case "Int32":
                                            {
                                                int val = 0;
                                                Int32.TryParse(rowDS[columnDS.ColumnName].ToString(), out val);
                                                info.SetValue(_produkt, val, null);
                                                break;
                                            }
                                        case "Int64":
                                            {
                                                int val = 0;
                                                Int32.TryParse(rowDS[columnDS.ColumnName].ToString(), out val);
                                                info.SetValue(_produkt, val, null);
                                                break;
                                            }
                                           
                                        // A NULL column becomes an empty string, not null.
                                        case "String":
                                            {
                                                info.SetValue(_produkt, rowDS[columnDS.ColumnName].ToString(), null);
                                                break;
                                            }

                                        // Decimal values round-trip through their string form in
                                        // the current culture; NULL gives 0.
                                        case "Decimal":
                                            {
                                                decimal val;
                                                val = 0;
                                                decimal.TryParse(rowDS[columnDS.ColumnName].ToString(), out val);
                                                info.SetValue(_produkt, val, null);
                                                break;
                                            }
                                        // A bit column arrives as a bool, whose "True" or "False"
                                        // text parses; NULL gives false.
                                        case "Boolean":
                                        case "bool":
                                            {
                                                bool val = false;
                                                bool.TryParse(rowDS[columnDS.ColumnName].ToString(), out val);
                                                info.SetValue(_produkt, val, null);
                                                break;
                                            }
                                        case "DateTime":
                                            {
                                                DateTime val = DateTime.Parse("2000-01-01");
                                                DateTime.TryParse(rowDS[columnDS.ColumnName].ToString(), out val);
                                                info.SetValue(_produkt, val, null);
                                                break;
                                            }
                                        case "Byte[]":
                                            {
                                                if (rowDS[columnDS.ColumnName] != null && rowDS[columnDS.ColumnName].ToString() != string.Empty)
                                                {
                                                    byte[] logo = (byte[])rowDS[columnDS.ColumnName];
                                                    info.SetValue(_produkt, logo, null);
                                                }
                                                else
                                                {
                                                    info.SetValue(_produkt, null, null);
                                                }
                                                break;
                                            }
                                        // Properties of other types, such as Conn and Transaction,
                                        // are left as they are.
                                        default:
                                            {
                                                break;
                                            }
                                    }
                                    // Stops scanning properties once one name matched, whether or
                                    // not its type was handled.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // _errMsg is passed by value, so the message is also kept in the product's ErrMsg
                // for the caller.
                _errMsg = ex.Message;
                // Guarded because a null _produkt is itself a way into this catch, since SetValue
                // throws on a null target.
                if (_produkt != null)
                {
                    _produkt.errMsg = ex.Message;
                }
            }
            finally { ds = null; }
        }

        /// <summary>
        /// Parametry produktu
        /// </summary>
        /// <param name="_id">Id produktu</param>
        public DataSet Parametry(int _id)
        {
            // The only method that clears ErrMsg before running, so afterwards ErrMsg reflects
            // this call alone.
            errMsg = string.Empty;

            DataSet ds = new DataSet();

            try
            {
                // For each of the eight custom-field slots n, reads the label twp_Nazwan from
                // tw_Parametr and, if it starts with "Blok.", returns a row of n, the label and
                // tw_Polen of the product. Example: twp_Nazwa3 = "Blok.Kolor" and tw_Pole3 =
                // "czarny" give (3, "Blok.Kolor", "czarny"). Slots with other labels give no row,
                // an unknown id gives NULL values, and UNION drops exact duplicate rows.
                SqlCommand addCmdDef = new SqlCommand( "Select 1 as id, twp_Nazwa1 as nazwa, (Select tw_Pole1 from tw__Towar where tw_Id = @id) as wartosc  from tw_Parametr Where twp_Nazwa1 LIKE 'Blok.%' UNION Select 2 as id, twp_Nazwa2 as nazwa, (Select tw_Pole2 from tw__Towar where tw_Id = @id) as wartosc  from tw_Parametr Where twp_Nazwa2 LIKE 'Blok.%' UNION Select 3 as id, twp_Nazwa3 as nazwa, (Select tw_Pole3 from tw__Towar where tw_Id = @id) as wartosc  from tw_Parametr Where twp_Nazwa3 LIKE 'Blok.%' UNION Select 4 as id, twp_Nazwa4 as nazwa, (Select tw_Pole4 from tw__Towar where tw_Id = @id) as wartosc  from tw_Parametr Where twp_Nazwa4 LIKE 'Blok.%' UNION Select 5 as id, twp_Nazwa5 as nazwa, (Select tw_Pole5 from tw__Towar where tw_Id = @id) as wartosc  from tw_Parametr Where twp_Nazwa5 LIKE 'Blok.%' UNION Select 6 as id, twp_Nazwa6 as nazwa, (Select tw_Pole6 from tw__Towar where tw_Id = @id) as wartosc  from tw_Parametr Where twp_Nazwa6 LIKE 'Blok.%' UNION Select 7 as id, twp_Nazwa7 as nazwa, (Select tw_Pole7 from tw__Towar where tw_Id = @id) as wartosc  from tw_Parametr Where twp_Nazwa7 LIKE 'Blok.%' UNION Select 8 as id, twp_Nazwa8 as nazwa, (Select tw_Pole8 from tw__Towar where tw_Id = @id) as wartosc  from tw_Parametr Where twp_Nazwa8 LIKE 'Blok.%'", conn);
                addCmdDef.Transaction = transaction;
                addCmdDef.Parameters.Add("@id", SqlDbType.Int).Value = _id;
                SqlDataAdapter adapter = new SqlDataAdapter(addCmdDef);
                adapter.Fill(ds, "parametry");

            }
            catch (Exception ex)
            {
                // The DataSet is still returned after an error, partly filled or without the
                // parametry table, with ErrMsg giving the reason.
                errMsg = ex.Message;
            }
            finally { }

            return ds;
        }

        /// <summary>
        /// Parametry produktu
        /// </summary>
        /// <param name="_symbol">Symbol produktu</param>
        public DataSet Parametry(string _symbol)
        {
            DataSet ds =new DataSet();
            
            // Same query keyed by tw_Symbol; if several products share the symbol, the scalar
            // subqueries return more than one row and SQL Server raises an error, which is not
            // caught here.
            SqlCommand addCmdDef = new SqlCommand("Select 1 as id, twp_Nazwa1 as nazwa, (Select tw_Pole1 from tw__Towar where tw_Symbol = @symbol) as wartosc  from tw_Parametr Where twp_Nazwa1 LIKE 'Blok.%' UNION Select 2 as id, twp_Nazwa2 as nazwa, (Select tw_Pole2 from tw__Towar where tw_Symbol = @symbol) as wartosc  from tw_Parametr Where twp_Nazwa2 LIKE 'Blok.%' UNION Select 3 as id, twp_Nazwa3 as nazwa, (Select tw_Pole3 from tw__Towar where tw_Symbol = @symbol) as wartosc  from tw_Parametr Where twp_Nazwa3 LIKE 'Blok.%' UNION Select 4 as id, twp_Nazwa4 as nazwa, (Select tw_Pole4 from tw__Towar where tw_Symbol = @symbol) as wartosc  from tw_Parametr Where twp_Nazwa4 LIKE 'Blok.%' UNION Select 5 as id, twp_Nazwa5 as nazwa, (Select tw_Pole5 from tw__Towar where tw_Symbol = @symbol) as wartosc  from tw_Parametr Where twp_Nazwa5 LIKE 'Blok.%' UNION Select 6 as id, twp_Nazwa6 as nazwa, (Select tw_Pole6 from tw__Towar where tw_Symbol = @symbol) as wartosc  from tw_Parametr Where twp_Nazwa6 LIKE 'Blok.%' UNION Select 7 as id, twp_Nazwa7 as nazwa, (Select tw_Pole7 from tw__Towar where tw_Symbol = @symbol) as wartosc  from tw_Parametr Where twp_Nazwa7 LIKE 'Blok.%' UNION Select 8 as id, twp_Nazwa8 as nazwa, (Select tw_Pole8 from tw__Towar where tw_Symbol = @symbol) as wartosc  from tw_Parametr Where twp_Nazwa8 LIKE 'Blok.%'", conn);
            addCmdDef.Transaction = transaction;
            addCmdDef.Parameters.Add("@symbol", SqlDbType.NVarChar,20).Value = _symbol;
            SqlDataAdapter adapter = new SqlDataAdapter(addCmdDef);
            adapter.Fill(ds, "parametry");

            return ds;
        }

        /// <summary>
        /// Ustawia wartosc pola własnego
        /// </summary>
        /// <param name="_id">Id produktu</param>
        /// <param name="_nrPola">Numer pola własnego</param>
        /// <param name="_wartosc">Wartość</param>
        public bool ZmienPoleWlasne(int _id, string _nrPola, string _wartosc)
        {
            bool ret = false;

            // The column is "tw_Pole" + _nrPola, so "1" to "8" select the custom fields; any other
            // text names a different column and the update fails if tw__Towar has none of that
            // name. Unlike most updates here, the row comes from _id, not Tw_id.
            string commandText = string.Format("Update tw__Towar set {0}=@wartosc Where tw_Id=@tw_id" , NazwaPola("tw_Pole" + _nrPola) );
            try
            {
                SqlCommand updCmdDef = new SqlCommand(commandText, conn);
                updCmdDef.Transaction = transaction;

                updCmdDef.Parameters.Add("@tw_id", SqlDbType.Int).Value = _id;
                // The value is sent as NVarChar(50), the size used for the custom fields elsewhere
                // in the class.
                updCmdDef.Parameters.Add("@wartosc", SqlDbType.NVarChar,50).Value = _wartosc;

                updCmdDef.ExecuteNonQuery();

                ret = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Ukrycie rozmiarów
        /// </summary>
        public virtual bool UkryjRozmiary()
        {
            bool ret = true;

            // Clears the shop flag on every product whose symbol starts with Tw_symbol followed by
            // "#". Example: Tw_symbol "KURTKA" gives the pattern "KURTKA#%", which matches
            // "KURTKA#M" and "KURTKA#XL" but not "KURTKA" itself.
            string commandText = "Update tw__Towar set tw_sklepinternet=0 Where tw_symbol LIKE @tw_symbol";
            try
            {
                SqlCommand updCmdDef = new SqlCommand(commandText, conn);
                updCmdDef.Transaction = transaction;

                // Tw_symbol is not escaped, so %, _ or [ inside it act as LIKE wildcards and widen
                // the match.
                updCmdDef.Parameters.Add("@tw_symbol", SqlDbType.NVarChar).Value = string.Format(@"{0}#%",tw_symbol);

                updCmdDef.ExecuteNonQuery();

                ret = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Zmienia podstawowy kod kreskowy produktu
        /// </summary>
        public virtual bool ZmienKodKreskowy()
        {
            bool ret = true;

            // Same ANSI_WARNINGS pattern as ZmienOpisSkrocony: an overlong barcode is cut to the
            // column length rather than rejected.
            string commandText = "SET ANSI_WARNINGS OFF; Update tw__Towar set tw_PodstKodKresk=@tw_PodstKodKresk Where tw_id=@tw_id;SET ANSI_WARNINGS ON;";
            try
            {
                SqlCommand updCmdDef = new SqlCommand(commandText, conn);
                updCmdDef.Transaction = transaction;

                updCmdDef.Parameters.Add("@tw_id", SqlDbType.Int).Value = tw_id;
                updCmdDef.Parameters.Add("@tw_PodstKodKresk", SqlDbType.Text, Int32.MaxValue).Value = this.Tw_podstkodkresk;

                updCmdDef.ExecuteNonQuery();

                ret = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                ret = false;
            }

            return ret;
        }


        /// <summary>
        /// Zmienia url sklepu produktu
        /// </summary>
        public virtual bool ZmienURLProduktu()
        {
            bool ret = true;

            // Same pattern for tw_WWW, so an overlong address is stored shortened rather than
            // failing the update.
            string commandText = "SET ANSI_WARNINGS OFF; Update tw__Towar set tw_WWW=@Tw_www Where tw_id=@tw_id;SET ANSI_WARNINGS ON;";
            try
            {
                SqlCommand updCmdDef = new SqlCommand(commandText, conn);
                updCmdDef.Transaction = transaction;

                updCmdDef.Parameters.Add("@tw_id", SqlDbType.Int).Value = tw_id;
                updCmdDef.Parameters.Add("@Tw_www", SqlDbType.Text, Int32.MaxValue).Value = this.Tw_www;

                updCmdDef.ExecuteNonQuery();

                ret = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Ustawia kody GTU oraz kod CN dla produktu
        /// </summary>
        /// <param name="_idProduktu">Id produktu</param>
        /// <param name="PKWiUCode">Kod PKWiU</param>
        /// <param name="GTUJPKCode">Kod GTU w przypadku JPK</param>
        /// <param name="CNCode">KOD CN w przypadku obrotu zagranicznego(nie JPK)</param>
        public bool SeltatorGTSetDodatkoweKody(int _idProduktu, string PKWiUCode, string GTUJPKCode, string CNCode )
        {
            bool ret = true;

            string commandText = string.Empty;
            string commandText2 = string.Empty;
            // The stored CN code is compared with its spaces removed, so "12345678" matches a
            // stored "1234 56 78", and the stored form is what gets written.
            commandText2 = "(SELECT [kcn_KodCN] from [sl_KodCN] where REPLACE([kcn_KodCN], ' ', '') = @kodCN)";

            // One update sets the JPK VAT group, PKWiU and tw_KodTowaru; when no sl_KodCN row
            // matches, the subquery yields NULL and tw_KodTowaru is cleared, and several matches
            // make the update fail.
            commandText = string.Format("UPDATE [tw__Towar] set [tw_GrupaJpkVat]=@tw_GrupaJpkVat ,[tw_PKWiU]=@tw_PKWiU , [tw_KodTowaru]={0} where [tw_Id]=@tw_id", commandText2);
            try
            {
                SqlCommand updCmdDef = new SqlCommand(commandText, conn);
                updCmdDef.Transaction = transaction;

                // GTUJPKCode is a string bound to an Int parameter; SqlClient converts it when the
                // command runs, so non-numeric text makes the call return false.
                updCmdDef.Parameters.Add("@tw_GrupaJpkVat", SqlDbType.Int).Value = GTUJPKCode;
                updCmdDef.Parameters.Add("@tw_PKWiU", SqlDbType.NVarChar, 50).Value = PKWiUCode;
                // The int id is bound as NVarChar and SQL Server converts it for the comparison
                // with tw_Id.
                updCmdDef.Parameters.Add("@tw_id", SqlDbType.NVarChar, 50).Value = _idProduktu;
                // A null CNCode becomes an empty string, which only matches a stored code that is
                // empty once its spaces are removed.
                updCmdDef.Parameters.Add("@kodCN", SqlDbType.NVarChar, 50).Value = CNCode ?? string.Empty;
               
                updCmdDef.ExecuteNonQuery();


                ret = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                ret = false;
            }

            return ret;
        }

    }
}
