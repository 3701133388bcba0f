/*
 * Stores one address in adr__Ewid and keeps a history of its versions in adr_Historia, using a
 * connection and optional transaction that the caller assigns before any instance call. Dodaj
 * inserts a new address row and Zmien updates an existing one. Both ask the static CheckAdres
 * whether an identical address already has a history row, and only when none is found do they call
 * Adres_historia to snapshot the current field values. Adres_historia then raises the version of
 * every address of the same object through SetVersion and, for address type 11, links the new
 * history row as a delivery address through DodajAdresyDostawy. Each method reports success as a
 * bool and leaves any exception message in ErrMsg.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace subiekt_api.kontr
{
    public class Adres
    {
        /// <summary>
        /// Replaced through Conn. Every command built by the instance methods runs on this
        /// connection, so the caller must set it and open it before calling Dodaj or Zmien.
        /// </summary>
        private SqlConnection conn = new SqlConnection();
        /// <summary>
        /// Assigned to every command built here, so whoever commits or rolls back this transaction
        /// decides the fate of all rows these methods write.
        /// </summary>
        private SqlTransaction trans;
        /// <summary>
        /// Overwritten with the exception message by Dodaj, Zmien and the private helpers. None of
        /// them clears it, so a message from an earlier failure can remain after a later success.
        /// </summary>
        private string errMsg = string.Empty;

        /// <summary>
        /// Written as given by Dodaj, since no id is generated here. Zmien uses it as the update
        /// key, and Adres_historia uses it as adrh_IdAdresu of the history row.
        /// </summary>
        private int adr_Id;
        /// <summary>
        /// Owner id of the address. SetVersion versions all address rows sharing it, and
        /// DodajAdresyDostawy uses it as the kh__Kontrahent id.
        /// </summary>
        private int adr_IdObiektu;
        /// <summary>
        /// Type 11 switches on delivery-address handling in Zmien and Adres_historia, and on the
        /// Adres2NoChangeAddNewDelivery check in Zmien.
        /// </summary>
        private int adr_TypAdresu;
        private string adr_Nazwa = string.Empty;
        private string adr_NazwaPelna = string.Empty;
        private string adr_Telefon = string.Empty;
        private string adr_Faks = string.Empty;
        private string adr_Ulica = string.Empty;
        private string adr_NrDomu = string.Empty;
        private string adr_NrLokalu = string.Empty;
        private string adr_Kod = string.Empty;
        private string adr_Miejscowosc = string.Empty;
        private int adr_IdWojewodztwo;
        private int adr_IdPanstwo;
        private string adr_NIP = string.Empty;
        private string adr_Poczta = string.Empty;
        private string adr_Gmina = string.Empty;
        private string adr_Powiat = string.Empty;
        private string adr_Skrytka = string.Empty;
        private string adr_Symbol = string.Empty;
        private int adr_IdGminy = 1; //Id gminy - slownik id 1 - GUS dane (wszystkie gminy z obwodami); Id gminy - zrodlo interpretacji obwodu - skorowidz
        /// <summary>
        /// Optional text for adrh_Adres. When it is blank or whitespace, Adres_historia builds that
        /// text from street and house numbers instead.
        /// </summary>
        private string adr_adres = string.Empty;
        private string adr_Osoba = string.Empty;
        /// <summary>
        /// When true and the address is of type 11, Zmien leaves the stored row unchanged and only
        /// records history and delivery links for the new values.
        /// </summary>
        public bool Adres2NoChangeAddNewDelivery { get; set; }

        /// <summary>
        /// Write-only setters. The instance has no other way to receive its connection and
        /// transaction.
        /// </summary>
        public SqlConnection Conn { set { conn = value; } }
        public SqlTransaction Trans { set { trans = value; } }
        public string ErrMsg { get { return errMsg; } set { errMsg = value; } }

        public int Adr_Id { get { return adr_Id; } set { adr_Id = value; } }
        public int Adr_IdObiektu { get { return adr_IdObiektu; } set { adr_IdObiektu = value; } }
        public int Adr_TypAdresu { get { return adr_TypAdresu; } set { adr_TypAdresu = value; } }
        public string Adr_Nazwa { get { return adr_Nazwa; } set { adr_Nazwa = value; } }
        public string Adr_NazwaPelna { get { return adr_NazwaPelna; } set { adr_NazwaPelna = value; } }
        public string Adr_Telefon { get { return adr_Telefon; } set { adr_Telefon = value; } }
        public string Adr_Faks { get { return adr_Faks; } set { adr_Faks = value; } }
        public string Adr_Ulica { get { return adr_Ulica; } set { adr_Ulica = value; } }
        public string Adr_NrDomu { get { return adr_NrDomu; } set { adr_NrDomu = value; } }
        public string Adr_NrLokalu { get { return adr_NrLokalu; } set { adr_NrLokalu = value; } }
        public string Adr_Kod { get { return adr_Kod; } set { adr_Kod = value; } }
        public string Adr_Miejscowosc { get { return adr_Miejscowosc; } set { adr_Miejscowosc = value; } }
        public int Adr_IdWojewodztwo { get { return adr_IdWojewodztwo; } set { adr_IdWojewodztwo = value; } }
        public int Adr_IdPanstwo { get { return adr_IdPanstwo; } set { adr_IdPanstwo = value; } }
        public string Adr_NIP { get { return adr_NIP; } set { adr_NIP = value; } }
        public string Adr_Poczta { get { return adr_Poczta; } set { adr_Poczta = value; } }
        public string Adr_Gmina { get { return adr_Gmina; } set { adr_Gmina = value; } }
        public string Adr_Powiat { get { return adr_Powiat; } set { adr_Powiat = value; } }
        public string Adr_Skrytka { get { return adr_Skrytka; } set { adr_Skrytka = value; } }
        public string Adr_Symbol { get { return adr_Symbol; } set { adr_Symbol = value; } }
        public int Adr_IdGminy { get { return adr_IdGminy; } set { adr_IdGminy = value; } }
        public string Adr_adres { get { return adr_adres; } set { adr_adres = value; } }
        public string Adr_Osoba { get { return adr_Osoba; } set { adr_Osoba = value; } }

        /// <summary>
        /// Search criteria for CheckAdres. Its SQL compares each value for exact equality against
        /// the stored column, with NULL columns read as empty strings.
        /// </summary>
        public class AdresCheck
        {
            public string NazwaPelna { get; set; }
            public string Nazwa { get; set; }
            public int TypAdresu { get; set; }
            public int IdObiektu { get; set; }
            public string Ulica { get; set; }
            public string Telefon { get; set; }
            public string NrDomu { get; set; }
            public string NrLokalu { get; set; }
            public string Kod { get; set; }
            public string Miejscowosc { get; set; }
            public string NIP { get; set; }
        }

        /// <summary>
        /// 0 - Adres nieznaleziony
        /// -1 - Blad
        /// </summary>
        /// <param name="conn">połączenie do bazy demo w instancji Subiekt - albo do bazy firmowej (w zależności od tego, gdzie importujemy)</param>
        /// <param name="trans"></param>
        /// <param name="adr"></param>
        /// <param name="onlyHistory"></param>
        /// <returns></returns>
        public static bool CheckAdres(out int id, SqlConnection conn, SqlTransaction trans, AdresCheck adr, bool onlyHistory)
        {
            // Here blad means "match found": it is true only when a non-zero history id comes
            // back.
            bool blad = false;
            // Without any name nothing is searched: id is 0 and the result is true. Dodaj and
            // Zmien take that as "already recorded" and write no history.
            if (String.IsNullOrEmpty(adr.NazwaPelna) && string.IsNullOrEmpty(adr.Nazwa))
            {
                id = 0;
                return true;
            }
            // Finds a current row equal in every compared field, then joins the history rows of
            // that address whose name, street, town and phone equal the row's. Only phone is
            // joined through ISNULL, so a NULL name, street or town never joins. ORDER BY desc
            // takes the newest history id and puts a NULL one last. An address match without any
            // history yields NULL, which ISNULL turns into 0.
            string zapytanie =
              @"set  @adr_Id = ISNULL((Select TOP 1 [adrh_Id] from [adr__Ewid] LEFT JOIN adr_Historia on ([adrh_IdAdresu]=[adr_Id] and [adrh_Nazwa]=adr_Nazwa and [adrh_Ulica]=adr_Ulica and [adrh_Miejscowosc]=adr_Miejscowosc and ISNULL([adrh_Telefon],'') = ISNULL(adr_Telefon,'')) " +
              " Where adr_IdObiektu=@adr_IdObiektu and adr_TypAdresu=@adr_TypAdresu and ISNULL(adr_Nazwa,'')=@adr_Nazwa and ISNULL(adr_NazwaPelna,'')=@adr_NazwaPelna and ISNULL(adr_Ulica,'')=@adr_Ulica and ISNULL(adr_NrDomu,'')=@adr_NrDomu " +
              " and ISNULL(adr_NrLokalu,'')=@adr_NrLokalu and ISNULL(adr_Kod,'')=@adr_Kod and ISNULL(adr_Telefon,'')=@adr_Telefon and ISNULL(adr_Miejscowosc,'')=@adr_Miejscowosc and ISNULL(adr_NIP,'')=@adr_NIP Order by adrh_Id desc),0); ";
            // Fallback used only when nothing matched. It ignores the TypAdresu passed in, takes
            // the object's type 11 address, and searches its history by street, numbers, postal
            // code, phone, town and NIP, without comparing names.
            if (onlyHistory)
            {
                zapytanie +=
                @"if (@adr_Id=0) " +
                @"BEGIN " +
                @" Declare @historia int; " +
                @" set @historia = ISNULL((Select TOP 1[adr_Id] from[adr__Ewid] Where adr_IdObiektu = @adr_IdObiektu and adr_TypAdresu = 11), 0); " +
                    @" set @adr_Id = ISNULL((select TOP 1 adrh_Id " +
                    @" from adr_Historia " +
                    @" Where adrh_IdAdresu = @historia and ISNULL(adrh_Ulica, '') = @adr_Ulica and ISNULL(adrh_NrDomu, '') = @adr_NrDomu " +
                    @" and ISNULL(adrh_NrLokalu, '') = @adr_NrLokalu and ISNULL(adrh_Kod, '') = @adr_Kod and ISNULL(adrh_Telefon, '') = @adr_Telefon " +
                    @" and ISNULL(adrh_Miejscowosc, '') = @adr_Miejscowosc and ISNULL(adrh_NIP, '') = @adr_NIP),0); " +
                    @" END ";
            }
            SqlCommand cmd = null;
            try
            {
                cmd = new SqlCommand(zapytanie, conn);
                cmd.Transaction = trans;

                // The output parameter is how the T-SQL variable reaches C#. It starts at 0 so the
                // "not found" value is 0.
                cmd.Parameters.Add("@adr_Id", SqlDbType.Int);
                cmd.Parameters["@adr_Id"].Direction = ParameterDirection.Output;
                cmd.Parameters["@adr_Id"].Value = 0;
                cmd.Parameters.Add("@adr_IdObiektu", SqlDbType.Int).Value = adr.IdObiektu;
                cmd.Parameters.Add("@adr_TypAdresu", SqlDbType.Int).Value = adr.TypAdresu;
                // An empty phone is sent as an empty string so it equals ISNULL(adr_Telefon,'') in
                // the query.
                cmd.Parameters.Add("@adr_Telefon", SqlDbType.VarChar, 35).Value = (!string.IsNullOrEmpty(adr.Telefon)) ? adr.Telefon : string.Empty;
                cmd.Parameters.Add("@adr_Nazwa", SqlDbType.VarChar, 50).Value = adr.Nazwa;
                cmd.Parameters.Add("@adr_NazwaPelna", SqlDbType.VarChar, 255).Value = adr.NazwaPelna;
                cmd.Parameters.Add("@adr_Ulica", SqlDbType.VarChar, 60).Value = adr.Ulica;
                cmd.Parameters.Add("@adr_NrDomu", SqlDbType.VarChar, 10).Value = adr.NrDomu;
                cmd.Parameters.Add("@adr_NrLokalu", SqlDbType.VarChar, 10).Value = adr.NrLokalu;
                cmd.Parameters.Add("@adr_Kod", SqlDbType.VarChar, 8).Value = adr.Kod;
                cmd.Parameters.Add("@adr_Miejscowosc", SqlDbType.VarChar, 40).Value = adr.Miejscowosc;
                cmd.Parameters.Add("@adr_NIP", SqlDbType.VarChar, 20).Value = adr.NIP;
                cmd.ExecuteNonQuery();
                int foundid = 0;
                // TryParse leaves foundid at 0 when the value does not parse. For example, a
                // DBNull value turns into an empty string and counts as "not found".
                if (cmd.Parameters["@adr_Id"].Value != null)
                {
                    int.TryParse(cmd.Parameters["@adr_Id"].Value.ToString(), out foundid);
                }
                // For example, a returned value of 42 gives id 42 and true, while 0 gives id 0 and
                // false.
                if (foundid == 0)
                {
                    blad = false;
                }
                else
                {
                    blad = true;
                }
                id = foundid;
            }
            catch (Exception)
            {
                // Any failure gives id -1 with false. Callers that only test the bool handle an
                // error like "not found" and go on to write history.
                id = -1;
                blad = false;
            }
            finally
            {
                cmd = null;
            }
            return blad;
        }

        public virtual bool Dodaj()
        {
            bool blad = false;
            int id = 0;
            // Runs before the INSERT, so the match reflects only rows that existed before this
            // call. onlyHistory is false, so no type 11 fallback is searched.
            bool sprawdz = CheckAdres(out id, conn, trans, new AdresCheck()
            {
                IdObiektu = adr_IdObiektu,
                Kod = adr_Kod,
                Miejscowosc = adr_Miejscowosc,
                Nazwa = adr_Nazwa,
                NazwaPelna = adr_NazwaPelna,
                NIP = adr_NIP,
                NrDomu = adr_NrDomu,
                NrLokalu = adr_NrLokalu,
                TypAdresu = adr_TypAdresu,
                Ulica = adr_Ulica,
                Telefon = adr_Telefon
            }, false);
            // Region and country ids of 0 or less are stored as NULL, and adr_IdGminy is always
            // inserted as NULL whatever the field holds.
            string sql =
                " INSERT INTO [adr__Ewid] " +
                " ([adr_Id],[adr_IdObiektu],[adr_TypAdresu],[adr_Nazwa], " +
                " [adr_NazwaPelna],[adr_Telefon],[adr_Faks],[adr_Ulica],[adr_NrDomu],[adr_NrLokalu],[adr_Kod], " +
                " [adr_Miejscowosc],[adr_IdWojewodztwo],[adr_IdPanstwo],[adr_NIP],[adr_Poczta],[adr_Gmina], " +
                " [adr_Powiat],[adr_Skrytka],[adr_Symbol],[adr_IdGminy]) " +
                " VALUES " +
                " (@adr_Id,@adr_IdObiektu,@adr_TypAdresu,@adr_Nazwa, " +
                " @adr_NazwaPelna,@adr_Telefon,@adr_Faks, " +
                " @adr_Ulica,@adr_NrDomu,@adr_NrLokalu,@adr_Kod,@adr_Miejscowosc, " +
                " case when ISNULL(@adr_idwojewodztwo, 0 ) > 0 then @adr_idwojewodztwo else NULL end," +
                " case when ISNULL(@adr_idpanstwo, 0 ) > 0 then @adr_idpanstwo else NULL end, " +
                " @adr_NIP,@adr_Poczta,@adr_Gmina,@adr_Powiat,@adr_Skrytka,@adr_Symbol,NULL)";
            try
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.Transaction = trans;
                // The key comes from the adr_Id field, so the caller must assign an unused id
                // before calling Dodaj.
                cmd.Parameters.Add("@adr_Id", SqlDbType.Int).Value = adr_Id;
                cmd.Parameters.Add("@adr_IdObiektu", SqlDbType.Int).Value = adr_IdObiektu;
                cmd.Parameters.Add("@adr_TypAdresu", SqlDbType.Int).Value = adr_TypAdresu;
                cmd.Parameters.Add("@adr_Nazwa", SqlDbType.VarChar, 50).Value = adr_Nazwa;
                cmd.Parameters.Add("@adr_NazwaPelna", SqlDbType.VarChar, 255).Value = adr_NazwaPelna;
                cmd.Parameters.Add("@adr_Telefon", SqlDbType.VarChar, 35).Value = adr_Telefon; ;
                cmd.Parameters.Add("@adr_Faks", SqlDbType.VarChar, 35).Value = adr_Faks;
                cmd.Parameters.Add("@adr_Ulica", SqlDbType.VarChar, 60).Value = adr_Ulica;
                cmd.Parameters.Add("@adr_NrDomu", SqlDbType.VarChar, 10).Value = adr_NrDomu;
                cmd.Parameters.Add("@adr_NrLokalu", SqlDbType.VarChar, 10).Value = adr_NrLokalu;
                cmd.Parameters.Add("@adr_Kod", SqlDbType.VarChar, 8).Value = adr_Kod;
                cmd.Parameters.Add("@adr_Miejscowosc", SqlDbType.VarChar, 40).Value = adr_Miejscowosc;
                cmd.Parameters.Add("@adr_IdWojewodztwo", SqlDbType.Int).Value = adr_IdWojewodztwo;
                cmd.Parameters.Add("@adr_IdPanstwo", SqlDbType.Int).Value = adr_IdPanstwo;
                cmd.Parameters.Add("@adr_NIP", SqlDbType.VarChar, 20).Value = adr_NIP;
                cmd.Parameters.Add("@adr_Poczta", SqlDbType.VarChar, 40).Value = adr_Poczta;
                cmd.Parameters.Add("@adr_Gmina", SqlDbType.VarChar, 40).Value = adr_Gmina;
                cmd.Parameters.Add("@adr_Powiat", SqlDbType.VarChar, 40).Value = adr_Powiat;
                cmd.Parameters.Add("@adr_Skrytka", SqlDbType.VarChar, 10).Value = adr_Skrytka;
                cmd.Parameters.Add("@adr_Symbol", SqlDbType.VarChar, 20).Value = adr_Symbol;
                cmd.ExecuteNonQuery();

                // No match found: the result is whatever Adres_historia returns. A CheckAdres
                // error (id -1, false) also lands here. A match found: true is returned and no
                // history row is added.
                if (!sprawdz)
                {
                    blad = Adres_historia(adr_IdObiektu, adr_TypAdresu);
                }
                else
                {
                    return sprawdz;
                }
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                blad = false;
            }
            finally
            {

            }
            return blad;
        }

        public bool Zmien()
        {
            // Starts true, but every path either reassigns it or returns directly.
            bool blad = true;
            // Region and country are overwritten only by values greater than 0, otherwise the
            // stored ids stay. Type and owner are never changed. All other listed columns are
            // overwritten, including with empty strings.
            string sql =
                " Update adr__Ewid set " +
                " adr_nazwa=@adr_nazwa," +
                " adr_idwojewodztwo= case when ISNULL(@adr_idwojewodztwo, 0 ) > 0 then @adr_idwojewodztwo else adr_idwojewodztwo end," +
                " adr_idpanstwo= case when ISNULL(@adr_idpanstwo, 0 ) > 0 then @adr_idpanstwo else adr_idpanstwo end," +
                " adr_nazwapelna=@adr_nazwapelna,adr_telefon=@adr_telefon,adr_faks=@adr_faks,adr_ulica=@adr_ulica,adr_nrdomu=@adr_nrdomu,adr_nrlokalu=@adr_nrlokalu,adr_kod=@adr_kod, " +
                " adr_miejscowosc=@adr_miejscowosc,adr_nip=@adr_nip,adr_poczta=@adr_poczta,adr_gmina=@adr_gmina,adr_powiat=@adr_powiat,adr_skrytka=@adr_skrytka,adr_symbol=@adr_symbol Where adr_id=@adr_id";
            SqlCommand cmd = null;
            try
            {
                cmd = new SqlCommand(sql, conn);
                cmd.Transaction = trans;
                cmd.Parameters.Add("@adr_id", SqlDbType.Int).Value = adr_Id;
                cmd.Parameters.Add("@adr_nazwa", SqlDbType.NVarChar, 50).Value = adr_Nazwa;
                cmd.Parameters.Add("@adr_nazwapelna", SqlDbType.NVarChar, 255).Value = adr_NazwaPelna;
                cmd.Parameters.Add("@adr_telefon", SqlDbType.NVarChar, 35).Value = adr_Telefon;
                cmd.Parameters.Add("@adr_faks", SqlDbType.NVarChar, 35).Value = adr_Faks;
                cmd.Parameters.Add("@adr_ulica", SqlDbType.NVarChar, 60).Value = adr_Ulica;
                cmd.Parameters.Add("@adr_nrdomu", SqlDbType.NVarChar, 10).Value = adr_NrDomu;
                cmd.Parameters.Add("@adr_nrlokalu", SqlDbType.NVarChar, 10).Value = adr_NrLokalu;
                cmd.Parameters.Add("@adr_kod", SqlDbType.NVarChar, 8).Value = adr_Kod;
                cmd.Parameters.Add("@adr_miejscowosc", SqlDbType.NVarChar, 40).Value = adr_Miejscowosc;
                cmd.Parameters.Add("@adr_idwojewodztwo", SqlDbType.Int).Value = adr_IdWojewodztwo;
                cmd.Parameters.Add("@adr_idpanstwo", SqlDbType.Int).Value = adr_IdPanstwo;
                cmd.Parameters.Add("@adr_nip", SqlDbType.NVarChar, 20).Value = adr_NIP;
                cmd.Parameters.Add("@adr_poczta", SqlDbType.NVarChar, 40).Value = adr_Poczta;
                cmd.Parameters.Add("@adr_gmina", SqlDbType.NVarChar, 40).Value = adr_Gmina;
                cmd.Parameters.Add("@adr_powiat", SqlDbType.NVarChar, 40).Value = adr_Powiat;
                cmd.Parameters.Add("@adr_skrytka", SqlDbType.NVarChar, 10).Value = adr_Skrytka;
                cmd.Parameters.Add("@adr_symbol", SqlDbType.NVarChar, 20).Value = adr_Symbol;
                // For a type 11 address with the flag set, the UPDATE is skipped. The stored row
                // keeps its old values and the new values reach only history.
                bool izmienic = true;
                if (adr_TypAdresu == 11 && Adres2NoChangeAddNewDelivery)
                {
                    izmienic = false;
                }
                if (izmienic)
                {
                    cmd.ExecuteNonQuery();
                }
                int id = 0;
                // Runs after the UPDATE, so a changed row already holds the new values and matches
                // itself. onlyHistory is true exactly when the UPDATE was skipped, which lets the
                // search fall back to the type 11 address history.
                bool sprawdz = CheckAdres(out id, conn, trans, new AdresCheck()
                {
                    IdObiektu = adr_IdObiektu,
                    Kod = adr_Kod,
                    Miejscowosc = adr_Miejscowosc,
                    Nazwa = adr_Nazwa,
                    NazwaPelna = adr_NazwaPelna,
                    NIP = adr_NIP,
                    NrDomu = adr_NrDomu,
                    NrLokalu = adr_NrLokalu,
                    TypAdresu = adr_TypAdresu,
                    Ulica = adr_Ulica,
                    Telefon = adr_Telefon
                }, !izmienic);

                // No match: snapshot the new values through Adres_historia. A match: for type 11
                // the found history id is linked as a delivery address, and true is returned
                // whatever that link call reports.
                if (!sprawdz)
                {
                    blad = Adres_historia(adr_IdObiektu, adr_TypAdresu);
                }
                else
                {
                    if (adr_TypAdresu == 11)
                    {
                        // Here id is the matched history id. DodajAdresyDostawy does nothing if
                        // this owner and history pair is already linked.
                        DodajAdresyDostawy(adr_IdObiektu, id);
                    }
                    return sprawdz;
                }
                
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                blad = false;
            }
            finally
            {
                cmd = null;
            }
            return blad;
        }

        private bool Adres_historia(int kotrahent, int typ)
        {
            bool blad = false;
            try
            {
                string sql =
                    " INSERT INTO [adr_Historia] " +
                    " ([adrh_Id],[adrh_IdAdresu],[adrh_Nazwa],[adrh_NazwaPelna], " +
                    " [adrh_Telefon],[adrh_Faks],[adrh_Ulica],[adrh_NrDomu],[adrh_NrLokalu],[adrh_Adres],[adrh_Kod], " +
                    " [adrh_Miejscowosc],[adrh_IdWojewodztwo],[adrh_IdPanstwo],[adrh_NIP],[adrh_Poczta],[adrh_Gmina], " +
                    " [adrh_Powiat],[adrh_Skrytka],[adrh_Symbol],[adrh_IdGminy]) " +
                    " VALUES " +
                    " (@adrh_Id,@adrh_IdAdresu,@adrh_Nazwa,@adrh_NazwaPelna, " +
                    " @adrh_Telefon,@adrh_Faks,@adrh_Ulica,@adrh_NrDomu,@adrh_NrLokalu,@adrh_Adres,@adrh_Kod, " +
                    " @adrh_Miejscowosc,NULL,case when ISNULL(@adrh_idpanstwo, 0 ) > 0 then @adrh_idpanstwo else NULL end,@adrh_NIP,@adrh_Poczta,@adrh_Gmina, " +
                    " @adrh_Powiat,@adrh_Skrytka,@adrh_Symbol,NULL)";
                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.Transaction = trans;
                // The new history key is taken first because it is needed twice: as the row's id
                // and as the delivery link target below.
                int idHistoria = sys.Identity("adr_Historia", conn, trans);
                cmd.Parameters.Add("@adrh_Id", SqlDbType.Int).Value = idHistoria;
                // The link comes from the adr_Id field, not from the kotrahent argument, which is
                // used only for versioning and delivery links.
                cmd.Parameters.Add("@adrh_IdAdresu", SqlDbType.Int).Value = adr_Id;
                cmd.Parameters.Add("@adrh_Nazwa", SqlDbType.VarChar, 50).Value = adr_Nazwa;
                cmd.Parameters.Add("@adrh_NazwaPelna", SqlDbType.VarChar, 255).Value = adr_NazwaPelna;
                cmd.Parameters.Add("@adrh_Telefon", SqlDbType.VarChar, 35).Value = adr_Telefon;
                cmd.Parameters.Add("@adrh_Faks", SqlDbType.VarChar, 35).Value = adr_Faks;
                cmd.Parameters.Add("@adrh_Ulica", SqlDbType.VarChar, 60).Value = adr_Ulica;
                cmd.Parameters.Add("@adrh_NrDomu", SqlDbType.VarChar, 10).Value = adr_NrDomu;
                cmd.Parameters.Add("@adrh_NrLokalu", SqlDbType.VarChar, 10).Value = adr_NrLokalu;
                cmd.Parameters.Add("@adrh_Kod", SqlDbType.VarChar, 8).Value = adr_Kod;
                cmd.Parameters.Add("@adrh_Miejscowosc", SqlDbType.VarChar, 40).Value = adr_Miejscowosc;
                cmd.Parameters.Add("@adrh_NIP", SqlDbType.VarChar, 20).Value = adr_NIP;
                cmd.Parameters.Add("@adrh_Poczta", SqlDbType.VarChar, 40).Value = adr_Poczta;
                cmd.Parameters.Add("@adrh_Gmina", SqlDbType.VarChar, 40).Value = adr_Gmina;
                cmd.Parameters.Add("@adrh_Powiat", SqlDbType.VarChar, 40).Value = adr_Powiat;
                cmd.Parameters.Add("@adrh_Skrytka", SqlDbType.VarChar, 10).Value = adr_Skrytka;
                cmd.Parameters.Add("@adrh_Symbol", SqlDbType.VarChar, 20).Value = adr_Symbol;
                cmd.Parameters.Add("@adrh_idpanstwo", SqlDbType.Int).Value = adr_IdPanstwo;
                // When adr_adres is blank, the text is built from the street and numbers. For
                // example, "Polna", "5" and "3" give "Polna 5/3", while "Polna" and "5" with an
                // empty flat number give "Polna 5".
                cmd.Parameters.Add("@adrh_Adres", SqlDbType.VarChar, 82).Value = (string.IsNullOrWhiteSpace(adr_adres)) ?
                    adr_Ulica + " " + (string.IsNullOrWhiteSpace(adr_NrLokalu) ? adr_NrDomu : (adr_NrDomu + "/" + adr_NrLokalu)) : adr_adres;
                cmd.ExecuteNonQuery();
                // Versioning and the delivery link follow the history insert, so the link points
                // at a row that already exists in this transaction.
                SetVersion(kotrahent);
                if (adr_TypAdresu == 11)
                {
                    DodajAdresyDostawy(kotrahent, idHistoria);
                }
                // Set after the helper calls without looking at their return values. A failure
                // inside SetVersion or DodajAdresyDostawy shows only in errMsg.
                blad = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                blad = false;
            }
            finally
            {

            }
            return blad;
        }
        private bool DodajAdresyDostawy(int kontrahent, int? historia)
        {
            bool blad = false;
            try
            {
                // Acts only if the kh_AdresyDostawy table exists and the owner and history pair is
                // not yet stored. It then inserts the pair and sets Kh_AdresDostawy to 1 on that
                // kh__Kontrahent row. A repeated call with the same pair changes nothing.
                string sql =
                    @"if(exists (Select 1 from sys.tables Where name='kh_AdresyDostawy') " +
                    @"and not exists (select 1 from  [dbo].[kh_AdresyDostawy] Where [adk_IdKhnt]=@adk_IdKhnt and [adk_IdAdresuHist]=@adk_IdAdresuHist)) " +
                    @"Begin " +
                    @"INSERT INTO [dbo].[kh_AdresyDostawy] ([adk_IdKhnt],[adk_IdAdresuHist]) " +
                    @"VALUES (@adk_IdKhnt,@adk_IdAdresuHist);" +
                    @"Update [dbo].[kh__Kontrahent] set Kh_AdresDostawy=1 where kh_id= @adk_IdKhnt;" +
                    @"End ";
                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.Transaction = trans;
                cmd.Parameters.Add("@adk_IdKhnt", SqlDbType.Int).Value = kontrahent;
                cmd.Parameters.Add("@adk_IdAdresuHist", SqlDbType.Int).Value = historia;
                cmd.ExecuteNonQuery();
                blad = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                blad = false;
            }
            finally
            {

            }
            return blad;
        }
        private bool SetVersion(int kontrahent)
        {
            bool blad = false;
            try
            {
                // The sys.columns test matches the column name in any table. The next version is
                // one above the highest stored version of the owner's addresses, with NULL read as
                // 0, and it is written to all of those rows. For example, rows at versions 3, 5
                // and NULL all become 6, and their change date is set to the server's current
                // time.
                string sql =
                    @"Declare @version int; " +
                    @"if( exists (Select 1 from sys.columns Where name='adr_IdWersja')) " +
                    @"Begin " +
                    @"set @version = (SELECT MAX(ISNULL(adr_IdWersja,0) + 1) FROM [dbo].[adr__Ewid] Where adr_IdObiektu=@kontrahent);" +
                    @"Update [dbo].[adr__Ewid] set adr_IdWersja = @version, adr_DataZmiany=GetDate() Where adr_IdObiektu = @kontrahent; " +
                    @"End ";
                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.Transaction = trans;
                cmd.Parameters.Add("@kontrahent", SqlDbType.Int).Value = kontrahent;
                cmd.ExecuteNonQuery();
                blad = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                blad = false;
            }
            finally
            {
            }
            return blad;
        }
    }
}
