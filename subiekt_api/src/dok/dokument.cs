/*
 * Maps one row of dok__Dokument to an object and writes it through ADO.NET. Callers set Conn and
 * Trans, fill the properties, then call Dodaj to insert or Zmien to update, and every command runs
 * on that connection inside that transaction. For documents of type 16, both paths then call
 * DodajPola, which creates or finds the matching pw_Dane row and writes each entry of
 * PolaDodatkowe into one of its columns. Other members read single values back by id or number,
 * rewrite only the amount columns, add one VAT row, or release stock reservations and delete
 * positions. Failures do not throw: methods return false or -1 and leave the reason in ErrMsg.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;

namespace subiekt_api.dok
{
    /// <summary>
    /// Keeps one document header in private fields with hand-set defaults, so a caller only
    /// overrides what differs from those defaults before calling Dodaj or Zmien. The instance is
    /// stateful and reuses one errMsg across calls, so read ErrMsg right after the call that
    /// failed.
    /// </summary>
    public class dokument
    {
        /// <summary>
        /// Until the Conn setter replaces it, this is a new connection with no connection string
        /// and not open. Any query method called before that ends in its catch block with the
        /// message in ErrMsg.
        /// </summary>
        private SqlConnection conn=new SqlConnection();
        /// <summary>
        /// Every command built in this class assigns this transaction. All writes for one document
        /// therefore commit or roll back together under the caller's control. This class never
        /// commits, rolls back or disposes it.
        /// </summary>
        private SqlTransaction trans;
        /// <summary>
        /// Most methods overwrite this on failure. UsunPozycje and UsunRezerwacje instead append
        /// one line per failed row, so a single call can report several problems.
        /// </summary>
        private string errMsg = string.Empty;
        /// <summary>
        /// Only exposed through Dok_rezerwacja. UsunPozycje takes its reservation switch as a
        /// separate argument and does not read this field.
        /// </summary>
        private bool dok_rezerwacja=false;
        private int dok_Id=0;
        private int dok_DoDokId = 0;
        /// <summary>
        /// With the default 16, Dodaj and Zmien also run DodajPola after the header write.
        /// SprawdzNumer searches only documents of this type. Changing the type before Dodaj turns
        /// off the extra-field step.
        /// </summary>
        private int dok_Typ = 16;
        private int dok_Podtyp = 0;
        private int dok_MagId = 1;
        /// <summary>
        /// Dodaj writes a NULL literal into dok_Nr whatever this holds, and Zmien's SET list does
        /// not name dok_Nr. The value therefore only lives in the object.
        /// </summary>
        private int dok_Nr = 1234567890;
        private string dok_NrRoz = "";
        private string dok_NrPelny = "";
        private string dok_NrPelnyOryg = "";
        private string dok_DoDokNrPelny = "";
        /// <summary>
        /// DateTime.Now is captured when the object is constructed, not when it is saved. Dodaj
        /// stores only the date part of this value, and only for types 10 and 11.
        /// </summary>
        private DateTime dok_DoDokDataWyst = DateTime.Now;
        private string dok_MscWyst = "Miasto";
        /// <summary>
        /// Dodaj and Zmien both cut this to midnight of the same day before sending it. For
        /// example, 14:35 on a given day is stored as 00:00 of that day.
        /// </summary>
        private DateTime dok_DataWyst = DateTime.Now;
        private DateTime dok_DataMag = DateTime.Now;
        /// <summary>
        /// Starts at DateTime.Today, so it has no time part from the start. Dodaj stores it as NULL
        /// for types 10 and 11, and Zmien never updates it.
        /// </summary>
        private DateTime dok_DataOtrzym = DateTime.Today;
        private int dok_PlatnikId=0;
        private int dok_PlatnikAdreshId = 0;
        private int dok_OdbiorcaId = 0;
        private int dok_OdbiorcaAdreshId = 0;
        private int dok_PlatId = 0;
        /// <summary>
        /// Unlike the issue and warehouse dates, this is sent with its time of day. A default
        /// object carries the moment of construction here.
        /// </summary>
        private DateTime dok_PlatTermin = DateTime.Now;
        private string dok_Wystawil = "ez";
        private string dok_Odebral = "";
        private int dok_PersonelId = 1;
        private int dok_CenyPoziom = 1;
        private int dok_CenyTyp = 1;
        private decimal dok_CenyKurs = 1M;
        private decimal dok_CenyNarzut = 0M;
        private decimal dok_RabatProc = 0M;
        private decimal dok_WartUsNetto = 0M;
        private decimal dok_WartUsBrutto = 0M;
        private decimal dok_WartTwNetto = 0M;
        private decimal dok_WartTwBrutto = 0M;
        private decimal dok_WartOpZwr = 0M;
        private decimal dok_WartOpWyd = 0M;
        private decimal dok_WartMag = 0M;
        private decimal dok_WartMagP = 0M;
        private decimal dok_WartMagR = 0M;
        private decimal dok_WartNetto = 0M;
        private decimal dok_WartVat = 0M;
        private decimal dok_WartBrutto = 0M;
        private decimal dok_KwWartosc = 0M;
        private decimal dok_KwGotowka = 0M;
        private decimal dok_KwKarta = 0M;
        private decimal dok_KwPrzelew = 0M;
        /// <summary>
        /// Dodaj and Zmien write this as given. ZmienKwoty can also replace it from a Wartosci
        /// instance without touching the rest of the header.
        /// </summary>
        private decimal dok_KwDoZaplaty = 0M;
        private decimal dok_KwKredyt = 0M;
        /// <summary>
        /// Present for symmetry with the other amounts, but both Dodaj and Zmien write NULL into
        /// dok_KwReszta instead of this value.
        /// </summary>
        private decimal dok_KwReszta = 0M;
        private string dok_Waluta = "PLN";
        private decimal dok_WalutaKurs = 1M;
        private string dok_Uwagi = "";
        private int dok_KatId = 1;
        /// <summary>
        /// The default title is stored unless the caller sets another. The dok_Tytul parameter is
        /// VarChar 50, so longer text exceeds the declared size.
        /// </summary>
        private string dok_Tytul = "Zamówienie ze sklepu.";
        private string dok_Podtytul = "";
        private int dok_Status = 7;
        private int dok_StatusKsieg = 0;
        private int dok_StatusFiskal = 0;
        private bool dok_StatusBlok = false;
        private bool dok_JestTylkoDoOdczytu = false;
        private bool dok_JestRuchMag = true;
        private bool dok_JestZmianaDatyDokKas = true;
        private bool dok_JestHOP = false;
        private bool dok_JestVatNaEksport = false;
        private bool dok_JestVatAuto = true;
        private int dok_Algorytm = 0;
        private int dok_KartaId = 0;
        private int dok_KredytId = 0;
        private int dok_RodzajOperacjiVat = 0;
        /// <summary>
        /// Nullable, but Dodaj sends null as 0 and the INSERT turns 0 into NULL, so null and 0 end
        /// up stored the same. Zmien always writes NULL to this column regardless of the value.
        /// </summary>
        private int? dok_KodRodzajuTransakcji = 0;
        private int dok_StatusEx = 0;
        /// <summary>
        /// The default -8 matches the object type that Dodaj and Zmien pass to DodajPola. It also
        /// matches the type that DodajPola's field lookups filter pw_Pole by.
        /// </summary>
        private int dok_ObiektGT = -8;
        private bool dok_Rozliczony = false;
        /// <summary>
        /// The three vt_ fields are read only by DodajVAT, which combines them with the document
        /// totals into one dok_Vat row.
        /// </summary>
        private int vt_Id = 0;
        private int vt_VatId = 0;
        private decimal vt_VatProc = 0;
        /// <summary>
        /// Sent with its time of day by both Dodaj and Zmien. A default object uses the moment of
        /// construction.
        /// </summary>
        private DateTime dok_TerminRealizacji = DateTime.Now;
        private int dok_WalutaRodzajKursu = 1;
        private int dok_CenyRodzajKursu = 1;

        /// <summary>
        /// Extra field values written by DodajPola into pw_Dane. If this is null or empty,
        /// DodajPola still creates or looks up the pw_Dane row but writes no columns.
        /// </summary>
        public List<PolaWlasne> PolaDodatkowe { get; set; }

        /// <summary>
        /// Sets the defaults of the auto-properties that have no backing field. The unit count
        /// starts at 1, because Dodaj would store 0 as NULL and Zmien would store 0 as 1. The bank
        /// id starts at 0, which both paths store as NULL. The rate date and both country ids start
        /// as null.
        /// </summary>
        public dokument()
        {
            this.dok_WalutaLiczbaJednostek = 1;
            this.dok_WalutaDataKursu = null;
            this.dok_WalutaIdBanku = 0;
            this.dok_IdPanstwaRozpoczeciaWysylki = null;
            this.dok_IdPanstwaKonsumenta = null;
        }

        #region
        /// <summary>
        /// Write-only. Must be set to an open connection before any instance method runs, because
        /// every command is created on it.
        /// </summary>
        public System.Data.SqlClient.SqlConnection Conn
        {
            set { conn = value; }
        }
        /// <summary>
        /// Write-only. It must belong to the connection given through Conn, since each command
        /// pairs them.
        /// </summary>
        public System.Data.SqlClient.SqlTransaction Trans
        {
           set { trans = value;}
        }
        /// <summary>
        /// Holds the message of the last failure. A successful call does not clear it, except
        /// UsunPozycje, which resets it on entry.
        /// </summary>
        public string ErrMsg
        {
            get { return errMsg; }
        }

        /// <summary>
        /// The block below exposes each private field through a plain get/set pair with no
        /// validation. Checks and null or zero conversions happen only inside the SQL of Dodaj and
        /// Zmien.
        /// </summary>
        public bool Dok_rezerwacja { get => dok_rezerwacja; set => dok_rezerwacja = value; }
        public int Dok_Id { get => dok_Id; set => dok_Id = value; }
        public int Dok_DoDokId { get => dok_DoDokId; set => dok_DoDokId = value; }
        public int Dok_Typ { get => dok_Typ; set => dok_Typ = value; }
        public int Dok_Podtyp { get => dok_Podtyp; set => dok_Podtyp = value; }
        public int Dok_MagId { get => dok_MagId; set => dok_MagId = value; }
        public int Dok_Nr { get => dok_Nr; set => dok_Nr = value; }
        public string Dok_NrRoz { get => dok_NrRoz; set => dok_NrRoz = value; }
        public string Dok_NrPelny { get => dok_NrPelny; set => dok_NrPelny = value; }
        public string Dok_NrPelnyOryg { get => dok_NrPelnyOryg; set => dok_NrPelnyOryg = value; }
        public string Dok_DoDokNrPelny { get => dok_DoDokNrPelny; set => dok_DoDokNrPelny = value; }
        public DateTime Dok_DoDokDataWyst { get => dok_DoDokDataWyst; set => dok_DoDokDataWyst = value; }
        public string Dok_MscWyst { get => dok_MscWyst; set => dok_MscWyst = value; }
        public DateTime Dok_DataWyst { get => dok_DataWyst; set => dok_DataWyst = value; }
        public DateTime Dok_DataMag { get => dok_DataMag; set => dok_DataMag = value; }
        public DateTime Dok_DataOtrzym { get => dok_DataOtrzym; set => dok_DataOtrzym = value; }
        public int Dok_PlatnikId { get => dok_PlatnikId; set => dok_PlatnikId = value; }
        public int Dok_PlatnikAdreshId { get => dok_PlatnikAdreshId; set => dok_PlatnikAdreshId = value; }
        public int Dok_OdbiorcaId { get => dok_OdbiorcaId; set => dok_OdbiorcaId = value; }
        public int Dok_OdbiorcaAdreshId { get => dok_OdbiorcaAdreshId; set => dok_OdbiorcaAdreshId = value; }
        public int Dok_PlatId { get => dok_PlatId; set => dok_PlatId = value; }
        public DateTime Dok_PlatTermin { get => dok_PlatTermin; set => dok_PlatTermin = value; }
        public string Dok_Wystawil { get => dok_Wystawil; set => dok_Wystawil = value; }
        public string Dok_Odebral { get => dok_Odebral; set => dok_Odebral = value; }
        public int Dok_PersonelId { get => dok_PersonelId; set => dok_PersonelId = value; }
        public int Dok_CenyPoziom { get => dok_CenyPoziom; set => dok_CenyPoziom = value; }
        public int Dok_CenyTyp { get => dok_CenyTyp; set => dok_CenyTyp = value; }
        public decimal Dok_CenyKurs { get => dok_CenyKurs; set => dok_CenyKurs = value; }
        public decimal Dok_CenyNarzut { get => dok_CenyNarzut; set => dok_CenyNarzut = value; }
        public decimal Dok_RabatProc { get => dok_RabatProc; set => dok_RabatProc = value; }
        public decimal Dok_WartUsNetto { get => dok_WartUsNetto; set => dok_WartUsNetto = value; }
        public decimal Dok_WartUsBrutto { get => dok_WartUsBrutto; set => dok_WartUsBrutto = value; }
        public decimal Dok_WartTwNetto { get => dok_WartTwNetto; set => dok_WartTwNetto = value; }
        public decimal Dok_WartTwBrutto { get => dok_WartTwBrutto; set => dok_WartTwBrutto = value; }
        public decimal Dok_WartOpZwr { get => dok_WartOpZwr; set => dok_WartOpZwr = value; }
        public decimal Dok_WartOpWyd { get => dok_WartOpWyd; set => dok_WartOpWyd = value; }
        public decimal Dok_WartMag { get => dok_WartMag; set => dok_WartMag = value; }
        public decimal Dok_WartMagP { get => dok_WartMagP; set => dok_WartMagP = value; }
        public decimal Dok_WartMagR { get => dok_WartMagR; set => dok_WartMagR = value; }
        public decimal Dok_WartNetto { get => dok_WartNetto; set => dok_WartNetto = value; }
        public decimal Dok_WartVat { get => dok_WartVat; set => dok_WartVat = value; }
        public decimal Dok_WartBrutto { get => dok_WartBrutto; set => dok_WartBrutto = value; }
        public decimal Dok_KwWartosc { get => dok_KwWartosc; set => dok_KwWartosc = value; }
        public decimal Dok_KwGotowka { get => dok_KwGotowka; set => dok_KwGotowka = value; }
        public decimal Dok_KwKarta { get => dok_KwKarta; set => dok_KwKarta = value; }
        public decimal Dok_KwPrzelew { get => dok_KwPrzelew; set => dok_KwPrzelew = value; }
        public decimal Dok_KwDoZaplaty { get => dok_KwDoZaplaty; set => dok_KwDoZaplaty = value; }
        public decimal Dok_KwKredyt { get => dok_KwKredyt; set => dok_KwKredyt = value; }
        public decimal Dok_KwReszta { get => dok_KwReszta; set => dok_KwReszta = value; }
        public string Dok_Waluta { get => dok_Waluta; set => dok_Waluta = value; }
        public decimal Dok_WalutaKurs { get => dok_WalutaKurs; set => dok_WalutaKurs = value; }
        public string Dok_Uwagi { get => dok_Uwagi; set => dok_Uwagi = value; }
        public int Dok_KatId { get => dok_KatId; set => dok_KatId = value; }
        public string Dok_Tytul { get => dok_Tytul; set => dok_Tytul = value; }
        public string Dok_Podtytul { get => dok_Podtytul; set => dok_Podtytul = value; }
        public int Dok_Status { get => dok_Status; set => dok_Status = value; }
        public int Dok_StatusKsieg { get => dok_StatusKsieg; set => dok_StatusKsieg = value; }
        public int Dok_StatusFiskal { get => dok_StatusFiskal; set => dok_StatusFiskal = value; }
        public bool Dok_StatusBlok { get => dok_StatusBlok; set => dok_StatusBlok = value; }
        public bool Dok_JestTylkoDoOdczytu { get => dok_JestTylkoDoOdczytu; set => dok_JestTylkoDoOdczytu = value; }
        public bool Dok_JestRuchMag { get => dok_JestRuchMag; set => dok_JestRuchMag = value; }
        public bool Dok_JestZmianaDatyDokKas { get => dok_JestZmianaDatyDokKas; set => dok_JestZmianaDatyDokKas = value; }
        public bool Dok_JestHOP { get => dok_JestHOP; set => dok_JestHOP = value; }
        public bool Dok_JestVatNaEksport { get => dok_JestVatNaEksport; set => dok_JestVatNaEksport = value; }
        public bool Dok_JestVatAuto { get => dok_JestVatAuto; set => dok_JestVatAuto = value; }
        public int Dok_Algorytm { get => dok_Algorytm; set => dok_Algorytm = value; }
        public int? Dok_KodRodzajuTransakcji { get => dok_KodRodzajuTransakcji; set => dok_KodRodzajuTransakcji = value; }
        public int Dok_RodzajOperacjiVat { get => dok_RodzajOperacjiVat; set => dok_RodzajOperacjiVat = value; }
        public int Dok_StatusEx { get => dok_StatusEx; set => dok_StatusEx = value; }
        public int Dok_ObiektGT { get => dok_ObiektGT; set => dok_ObiektGT = value; }
        public bool Dok_Rozliczony { get => dok_Rozliczony; set => dok_Rozliczony = value; }
        public int Vt_Id { get => vt_Id; set => vt_Id = value; }
        public int Vt_VatId { get => vt_VatId; set => vt_VatId = value; }
        public decimal Vt_VatProc { get => vt_VatProc; set => vt_VatProc = value; }
        public int Dok_KartaId { get => dok_KartaId; set => dok_KartaId = value; }
        public int Dok_KredytId { get => dok_KredytId; set => dok_KredytId = value; }
        public DateTime Dok_TerminRealizacji { get => dok_TerminRealizacji; set => dok_TerminRealizacji = value; }
        public int Dok_WalutaRodzajKursu { get => dok_WalutaRodzajKursu; set => dok_WalutaRodzajKursu = value; }
        public int Dok_CenyRodzajKursu { get => dok_CenyRodzajKursu; set => dok_CenyRodzajKursu = value; }
        /// <summary>
        /// These members are auto-properties with lower-case names and no private field. Code that
        /// uses them goes through the property directly, as Dodaj and Zmien do.
        /// </summary>
        public int dok_WalutaLiczbaJednostek { get; set; }
        public DateTime? dok_WalutaDataKursu { get; set; }
        public int dok_WalutaIdBanku { get; set; }
        /// <summary>
        /// When null, Dodaj and Zmien pass DBNull.Value, so the column stores NULL. Any value is
        /// stored as given.
        /// </summary>
        public int? dok_AdresDostawyId { get; set; }
        public int? dok_AdresDostawyAdreshId { get; set; }
        /// <summary>
        /// Both country fields reach the database only when the consumer-country column exists,
        /// this id is non-null and this value is above 0. Otherwise neither column is written.
        /// </summary>
        public int? dok_IdPanstwaRozpoczeciaWysylki { get; set; }
        public int? dok_IdPanstwaKonsumenta { get; set; }
        /// <summary>
        /// Only Dodaj uses this, and only when the value is above 0. Zmien never changes the
        /// column.
        /// </summary>
        public int Dok_NrRachunkuBankowegoPdm { get; set; }
        /// <summary>
        /// Written by Dodaj and Zmien whenever the dok_FormaDokumentowania column exists, including
        /// the default 0. The value is not checked.
        /// </summary>
        public int Dok_FormaDokumentowania { get; set; }
        #endregion

        /// <summary>
        /// Inserts this object as a new dok__Dokument row with the caller's dok_Id. For type 16 it
        /// then adds the extra-field row. It returns true only if the INSERT succeeds and, for type
        /// 16, DodajPola also succeeds. Any exception, including a duplicate dok_Id rejected by the
        /// database, leaves the message in ErrMsg and returns false. The caller must roll back
        /// Trans on false, because the header row may already be written.
        /// </summary>
        public virtual bool Dodaj()
        {
            bool result = true;

            try
            {
                // t_Dod gathers extra column names and v_Dod gathers the matching parameter names.
                // They are appended to the fixed INSERT lists through {0} and {1}, so each name
                // added to one string must be added to the other in the same order.
                string t_Dod = string.Empty;
                string v_Dod = string.Empty;
                // The country columns are added only when sys.ExistColums returns true for
                // dok_IdPanstwaKonsumenta on dok__Dokument. The same flag later decides whether
                // the two parameters are bound, so the column list and the parameter list stay in
                // step.
                bool jest_kon_UE=sys.ExistColums("dok_IdPanstwaKonsumenta", "dok__Dokument", this.conn, this.trans);
                if (jest_kon_UE)
                {
                    if (dok_IdPanstwaKonsumenta != null ) 
                    {
                        // A null nullable int compared with > 0 is false. A null start country
                        // therefore skips both country columns, even if the consumer country is
                        // set.
                        if( dok_IdPanstwaRozpoczeciaWysylki > 0 )
                        {
                            t_Dod = ", dok_IdPanstwaRozpoczeciaWysylki, dok_IdPanstwaKonsumenta ";
                            v_Dod = ", @dok_IdPanstwaRozpoczeciaWysylki, @dok_IdPanstwaKonsumenta ";
                        }
                    }
                }

                // Unlike the country columns, this column is added without checking that it
                // exists. It depends only on the value being above 0.
                if ( Dok_NrRachunkuBankowegoPdm > 0 )
                {
                    t_Dod += ", dok_NrRachunkuBankowegoPdm ";
                    v_Dod += ", @dok_NrRachunkuBankowegoPdm ";
                }

                // Checked separately from the country columns. Either optional column can be
                // present without the other.
                bool jest_sposob_doc = sys.ExistColums("dok_FormaDokumentowania", "dok__Dokument", this.conn, this.trans);

                if (jest_sposob_doc)
                {
                    t_Dod += ", dok_FormaDokumentowania ";
                    v_Dod += ", @dok_FormaDokumentowania ";           
                }

                // Most values go in as parameters, and CASE expressions turn the zero defaults
                // into NULL for dok_DoDokId, dok_PlatId, dok_KartaId, dok_KredytId,
                // dok_KodRodzajuTransakcji, dok_WalutaLiczbaJednostek and dok_WalutaIdBanku.
                // Document type picks which fields are kept. Types 10 and 11 keep DoDokDataWyst
                // and store DataOtrzym as NULL, while other types do the reverse. Types 12 and 13
                // store payer and recipient ids and address ids as NULL. For example, dok_Typ 16
                // with dok_PlatId 0 stores dok_PlatId NULL and keeps the payer id. dok_Nr,
                // dok_KwReszta and dok_RejId are NULL literals.
                SqlCommand cmp2 = new SqlCommand(string.Format(
                    "INSERT INTO [dok__Dokument] ([dok_Id],[dok_Typ],[dok_Podtyp],[dok_MagId],[dok_Nr], [dok_NrRoz],[dok_NrPelny],[dok_NrPelnyOryg],[dok_DoDokId],[dok_DoDokNrPelny],[dok_DoDokDataWyst], [dok_MscWyst],[dok_DataWyst],[dok_DataMag],[dok_DataOtrzym],[dok_PlatnikId],[dok_PlatnikAdreshId], [dok_OdbiorcaId],[dok_OdbiorcaAdreshId],[dok_PlatId],[dok_PlatTermin],[dok_Wystawil],[dok_Odebral], [dok_PersonelId],[dok_CenyPoziom],[dok_CenyTyp],[dok_CenyKurs],[dok_CenyNarzut],[dok_RabatProc], [dok_WartUsNetto],[dok_WartUsBrutto],[dok_WartTwNetto],[dok_WartTwBrutto],[dok_WartOpZwr],[dok_WartOpWyd], [dok_WartMag],[dok_WartMagP],[dok_WartMagR],[dok_WartNetto],[dok_WartVat],[dok_WartBrutto],[dok_KwWartosc], [dok_KwGotowka],[dok_KwKarta],[dok_KwPrzelew],[dok_KwDoZaplaty],[dok_KwKredyt],[dok_KwReszta],[dok_Waluta],[dok_WalutaKurs], [dok_Uwagi],[dok_KatId],[dok_Tytul],[dok_Podtytul],[dok_Status],[dok_StatusKsieg],[dok_StatusFiskal],[dok_StatusBlok], [dok_JestTylkoDoOdczytu],[dok_JestRuchMag],[dok_JestZmianaDatyDokKas],[dok_JestHOP],[dok_JestVatNaEksport], [dok_JestVatAuto],[dok_Algorytm],[dok_KartaId],[dok_KredytId],[dok_RodzajOperacjiVat],[dok_KodRodzajuTransakcji],  [dok_StatusEx],[dok_ObiektGT],[dok_Rozliczony],[dok_RejId],[dok_TerminRealizacji], [dok_CenyRodzajKursu], [dok_WalutaRodzajKursu], [dok_WalutaLiczbaJednostek], [dok_WalutaDataKursu], [dok_WalutaIdBanku],[dok_AdresDostawyId],[dok_AdresDostawyAdreshId] {0}) "
                       + " VALUES (@dok_Id,@dok_Typ,@dok_Podtyp,@dok_MagId,NULL, @dok_NrRoz,@dok_NrPelny,@dok_NrPelnyOryg, case when @dok_DoDokId=0 then NULL else @dok_DoDokId end, @dok_DoDokNrPelny, case when @dok_Typ=10 or @dok_Typ=11 then @dok_DoDokDataWyst else NULL end, @dok_MscWyst,@dok_DataWyst,@dok_DataMag,case when @dok_Typ=10 or @dok_Typ=11 then NULL else @dok_DataOtrzym end, case when @dok_Typ=12 or @dok_Typ=13 then NULL else @dok_PlatnikId end, case when @dok_Typ=12 or @dok_Typ=13 then NULL else @dok_PlatnikAdreshId end, case when @dok_Typ=12 or @dok_Typ=13 then NULL else @dok_OdbiorcaId end, case when @dok_Typ=12 or @dok_Typ=13 then NULL else @dok_OdbiorcaAdreshId end, case when @dok_PlatId=0 then NULL else @dok_PlatId end ,@dok_PlatTermin,@dok_Wystawil,@dok_Odebral, @dok_PersonelId,@dok_CenyPoziom,@dok_CenyTyp,@dok_CenyKurs,@dok_CenyNarzut,@dok_RabatProc, @dok_WartUsNetto,@dok_WartUsBrutto,@dok_WartTwNetto,@dok_WartTwBrutto,@dok_WartOpZwr,@dok_WartOpWyd, @dok_WartMag,@dok_WartMagP,@dok_WartMagR,@dok_WartNetto,@dok_WartVat,@dok_WartBrutto,@dok_KwWartosc, @dok_KwGotowka,@dok_KwKarta,@dok_KwPrzelew,@dok_KwDoZaplaty,@dok_KwKredyt,NULL,@dok_Waluta,@dok_WalutaKurs, @dok_Uwagi,@dok_KatId,@dok_Tytul,@dok_Podtytul,@dok_Status,@dok_StatusKsieg,@dok_StatusFiskal,@dok_StatusBlok, @dok_JestTylkoDoOdczytu,@dok_JestRuchMag,@dok_JestZmianaDatyDokKas,@dok_JestHOP,@dok_JestVatNaEksport, @dok_JestVatAuto,@dok_Algorytm,case when @dok_KartaId=0 then NULL else @dok_KartaId end, case when @dok_KredytId=0 then NULL else @dok_KredytId end,@dok_RodzajOperacjiVat,case when @dok_KodRodzajuTransakcji = 0 then NULL else @dok_KodRodzajuTransakcji end,  @dok_StatusEx,@dok_ObiektGT,@dok_Rozliczony,NULL,@dok_TerminRealizacji, @dok_CenyRodzajKursu, @dok_WalutaRodzajKursu, case when @dok_WalutaLiczbaJednostek =0 then null else @dok_WalutaLiczbaJednostek end, case when @dok_WalutaDataKursu is null then null else @dok_WalutaDataKursu end, case when @dok_WalutaIdBanku=0 then null else @dok_WalutaIdBanku end,@dok_AdresDostawyId, @dok_AdresDostawyAdreshId {1})", t_Dod, v_Dod), conn);
                // Set before execution so the INSERT joins the caller's transaction rather than
                // running on its own.
                cmp2.Transaction = this.trans;
                cmp2.Parameters.Add("@dok_Id", System.Data.SqlDbType.Int).Value = dok_Id;
                cmp2.Parameters.Add("@dok_Typ", System.Data.SqlDbType.Int).Value = dok_Typ;
                cmp2.Parameters.Add("@dok_Podtyp", System.Data.SqlDbType.Int).Value = dok_Podtyp;
                cmp2.Parameters.Add("@dok_MagId", System.Data.SqlDbType.Int).Value = dok_MagId;
                // The dok_NrRoz parameter is fixed-length Char 3, and the number strings below are
                // VarChar 30. Values longer than these sizes exceed the declared parameter size.
                cmp2.Parameters.Add("@dok_NrRoz", System.Data.SqlDbType.Char, 3).Value = dok_NrRoz;
                cmp2.Parameters.Add("@dok_NrPelny", System.Data.SqlDbType.VarChar, 30).Value = dok_NrPelny;
                cmp2.Parameters.Add("@dok_NrPelnyOryg", System.Data.SqlDbType.VarChar, 30).Value = dok_NrPelnyOryg;
                cmp2.Parameters.Add("@dok_DoDokId", System.Data.SqlDbType.Int).Value = dok_DoDokId;
                cmp2.Parameters.Add("@dok_DoDokNrPelny", System.Data.SqlDbType.VarChar, 30).Value = dok_DoDokNrPelny;
                // Each of these DateTime values is rebuilt from year, month and day only. Whatever
                // time the field holds, the column receives midnight of that day.
                cmp2.Parameters.Add("@dok_DoDokDataWyst", System.Data.SqlDbType.DateTime).Value = new DateTime(dok_DoDokDataWyst.Year, dok_DoDokDataWyst.Month, dok_DoDokDataWyst.Day);
                cmp2.Parameters.Add("@dok_MscWyst", System.Data.SqlDbType.VarChar, 40).Value = dok_MscWyst;
                cmp2.Parameters.Add("@dok_DataWyst", System.Data.SqlDbType.DateTime).Value = new DateTime(dok_DataWyst.Year, dok_DataWyst.Month, dok_DataWyst.Day);
                cmp2.Parameters.Add("@dok_DataMag", System.Data.SqlDbType.DateTime).Value = new DateTime(dok_DataMag.Year, dok_DataMag.Month, dok_DataMag.Day);
                cmp2.Parameters.Add("@dok_DataOtrzym", System.Data.SqlDbType.DateTime).Value = new DateTime(dok_DataOtrzym.Year, dok_DataOtrzym.Month, dok_DataOtrzym.Day);
                cmp2.Parameters.Add("@dok_PlatnikId", System.Data.SqlDbType.Int).Value = dok_PlatnikId;
                cmp2.Parameters.Add("@dok_PlatnikAdreshId", System.Data.SqlDbType.Int).Value = dok_PlatnikAdreshId;
                cmp2.Parameters.Add("@dok_OdbiorcaId", System.Data.SqlDbType.Int).Value = dok_OdbiorcaId;
                cmp2.Parameters.Add("@dok_OdbiorcaAdreshId", System.Data.SqlDbType.Int).Value = dok_OdbiorcaAdreshId;
                cmp2.Parameters.Add("@dok_PlatId", System.Data.SqlDbType.Int).Value = dok_PlatId;
                cmp2.Parameters.Add("@dok_PlatTermin", System.Data.SqlDbType.DateTime).Value = dok_PlatTermin;
                cmp2.Parameters.Add("@dok_Wystawil", System.Data.SqlDbType.VarChar, 40).Value = dok_Wystawil;
                cmp2.Parameters.Add("@dok_Odebral", System.Data.SqlDbType.VarChar, 40).Value = dok_Odebral;
                cmp2.Parameters.Add("@dok_PersonelId", System.Data.SqlDbType.Int).Value = dok_PersonelId;
                cmp2.Parameters.Add("@dok_CenyPoziom", System.Data.SqlDbType.Int).Value = dok_CenyPoziom;
                cmp2.Parameters.Add("@dok_CenyTyp", System.Data.SqlDbType.Int).Value = dok_CenyTyp;
                cmp2.Parameters.Add("@dok_CenyKurs", System.Data.SqlDbType.Money).Value = dok_CenyKurs;
                cmp2.Parameters.Add("@dok_CenyNarzut", System.Data.SqlDbType.Money).Value = dok_CenyNarzut;
                cmp2.Parameters.Add("@dok_RabatProc", System.Data.SqlDbType.Money).Value = dok_RabatProc;
                cmp2.Parameters.Add("@dok_WartUsNetto", System.Data.SqlDbType.Money).Value = dok_WartUsNetto;
                cmp2.Parameters.Add("@dok_WartUsBrutto", System.Data.SqlDbType.Money).Value = dok_WartUsBrutto;
                cmp2.Parameters.Add("@dok_WartTwNetto", System.Data.SqlDbType.Money).Value = dok_WartTwNetto;
                cmp2.Parameters.Add("@dok_WartTwBrutto", System.Data.SqlDbType.Money).Value = dok_WartTwBrutto;
                cmp2.Parameters.Add("@dok_WartOpZwr", System.Data.SqlDbType.Money).Value = dok_WartOpZwr;
                cmp2.Parameters.Add("@dok_WartOpWyd", System.Data.SqlDbType.Money).Value = dok_WartOpWyd;
                cmp2.Parameters.Add("@dok_WartMag", System.Data.SqlDbType.Money).Value = dok_WartMag;
                cmp2.Parameters.Add("@dok_WartMagP", System.Data.SqlDbType.Money).Value = dok_WartMagP;
                cmp2.Parameters.Add("@dok_WartMagR", System.Data.SqlDbType.Money).Value = dok_WartMagR;
                cmp2.Parameters.Add("@dok_WartNetto", System.Data.SqlDbType.Money).Value = dok_WartNetto;
                cmp2.Parameters.Add("@dok_WartVat", System.Data.SqlDbType.Money).Value = dok_WartVat;
                cmp2.Parameters.Add("@dok_WartBrutto", System.Data.SqlDbType.Money).Value = dok_WartBrutto;
                cmp2.Parameters.Add("@dok_KwWartosc", System.Data.SqlDbType.Money).Value = dok_KwWartosc;
                cmp2.Parameters.Add("@dok_KwGotowka", System.Data.SqlDbType.Money).Value = dok_KwGotowka;
                cmp2.Parameters.Add("@dok_KwKarta", System.Data.SqlDbType.Money).Value = dok_KwKarta;
                cmp2.Parameters.Add("@dok_KwPrzelew", System.Data.SqlDbType.Money).Value = dok_KwPrzelew;
                cmp2.Parameters.Add("@dok_KwDoZaplaty", System.Data.SqlDbType.Money).Value = dok_KwDoZaplaty;
                cmp2.Parameters.Add("@dok_KwKredyt", System.Data.SqlDbType.Money).Value = dok_KwKredyt;
                cmp2.Parameters.Add("@dok_Waluta", System.Data.SqlDbType.Char, 3).Value = dok_Waluta;
                cmp2.Parameters.Add("@dok_WalutaKurs", System.Data.SqlDbType.Money).Value = dok_WalutaKurs;
                cmp2.Parameters.Add("@dok_Uwagi", System.Data.SqlDbType.VarChar, 500).Value = dok_Uwagi;
                cmp2.Parameters.Add("@dok_KatId", System.Data.SqlDbType.Int).Value = dok_KatId;
                cmp2.Parameters.Add("@dok_Tytul", System.Data.SqlDbType.VarChar, 50).Value = dok_Tytul;
                cmp2.Parameters.Add("@dok_Podtytul", System.Data.SqlDbType.VarChar, 50).Value = dok_Podtytul;
                cmp2.Parameters.Add("@dok_Status", System.Data.SqlDbType.Int).Value = dok_Status;
                cmp2.Parameters.Add("@dok_StatusKsieg", System.Data.SqlDbType.Int).Value = dok_StatusKsieg;
                cmp2.Parameters.Add("@dok_StatusFiskal", System.Data.SqlDbType.Int).Value = dok_StatusFiskal;
                cmp2.Parameters.Add("@dok_StatusBlok", System.Data.SqlDbType.Bit).Value = dok_StatusBlok;
                cmp2.Parameters.Add("@dok_JestTylkoDoOdczytu", System.Data.SqlDbType.Bit).Value = dok_JestTylkoDoOdczytu;
                cmp2.Parameters.Add("@dok_JestRuchMag", System.Data.SqlDbType.Bit).Value = dok_JestRuchMag;
                cmp2.Parameters.Add("@dok_JestZmianaDatyDokKas", System.Data.SqlDbType.Bit).Value = dok_JestZmianaDatyDokKas;
                cmp2.Parameters.Add("@dok_JestHOP", System.Data.SqlDbType.Bit).Value = dok_JestHOP;
                cmp2.Parameters.Add("@dok_JestVatNaEksport", System.Data.SqlDbType.Bit).Value = dok_JestVatNaEksport;
                cmp2.Parameters.Add("@dok_JestVatAuto", System.Data.SqlDbType.Bit).Value = dok_JestVatAuto;
                cmp2.Parameters.Add("@dok_Algorytm", System.Data.SqlDbType.Int).Value = dok_Algorytm;
                cmp2.Parameters.Add("@dok_KartaId", System.Data.SqlDbType.Int).Value = dok_KartaId;
                cmp2.Parameters.Add("@dok_KredytId", System.Data.SqlDbType.Int).Value = dok_KredytId;
                cmp2.Parameters.Add("@dok_RodzajOperacjiVat", System.Data.SqlDbType.Int).Value = dok_RodzajOperacjiVat;
                // A null field becomes 0 here. The CASE in the VALUES list then stores 0 as NULL.
                cmp2.Parameters.Add("@dok_KodRodzajuTransakcji", System.Data.SqlDbType.Int).Value = dok_KodRodzajuTransakcji ?? 0;
                cmp2.Parameters.Add("@dok_StatusEx", System.Data.SqlDbType.Int).Value = dok_StatusEx;
                cmp2.Parameters.Add("@dok_ObiektGT", System.Data.SqlDbType.Int).Value = dok_ObiektGT;
                cmp2.Parameters.Add("@dok_Rozliczony", System.Data.SqlDbType.Bit).Value = dok_Rozliczony;
                cmp2.Parameters.Add("@dok_TerminRealizacji", System.Data.SqlDbType.DateTime).Value = dok_TerminRealizacji;

                cmp2.Parameters.Add("@dok_CenyRodzajKursu", System.Data.SqlDbType.Int).Value = dok_CenyRodzajKursu;
                cmp2.Parameters.Add("@dok_WalutaRodzajKursu", System.Data.SqlDbType.Int).Value = dok_WalutaRodzajKursu;
                cmp2.Parameters.Add("@dok_WalutaLiczbaJednostek", System.Data.SqlDbType.Int).Value = dok_WalutaLiczbaJednostek;
                // AddWithValue with DBNull.Value is used only for the null case. A non-null value
                // gets an explicit DateTime parameter, and the CASE in the SQL passes either
                // through unchanged.
                if (!this.dok_WalutaDataKursu.HasValue)
                {
                    cmp2.Parameters.AddWithValue("@dok_WalutaDataKursu", DBNull.Value);
                }
                else
                {
                    cmp2.Parameters.Add("@dok_WalutaDataKursu", System.Data.SqlDbType.DateTime).Value = dok_WalutaDataKursu;
                }
                cmp2.Parameters.Add("@dok_WalutaIdBanku", System.Data.SqlDbType.Int).Value = dok_WalutaIdBanku;
                // The delivery address ids follow the same null-to-DBNull pattern. Both parameters
                // must exist in every case, because the fixed VALUES list always refers to them.
                if (!this.dok_AdresDostawyId.HasValue)
                {
                    cmp2.Parameters.AddWithValue("@dok_AdresDostawyId", DBNull.Value);
                }
                else
                {
                    cmp2.Parameters.Add("@dok_AdresDostawyId", System.Data.SqlDbType.Int).Value = dok_AdresDostawyId;
                }
                if (!this.dok_AdresDostawyAdreshId.HasValue)
                {
                    cmp2.Parameters.AddWithValue("@dok_AdresDostawyAdreshId", DBNull.Value);
                }
                else
                {
                    cmp2.Parameters.Add("@dok_AdresDostawyAdreshId", System.Data.SqlDbType.Int).Value = dok_AdresDostawyAdreshId;
                }
                // Repeats the exact conditions used to build t_Dod and v_Dod. Changing one place
                // without the other leaves the SQL naming a parameter that is never bound, or
                // binding one it does not use.
                if (jest_kon_UE)
                {
                    if (dok_IdPanstwaKonsumenta != null)
                    {
                        if (dok_IdPanstwaRozpoczeciaWysylki > 0)
                        {
                            cmp2.Parameters.Add("@dok_IdPanstwaKonsumenta", System.Data.SqlDbType.Int).Value = dok_IdPanstwaKonsumenta;
                            cmp2.Parameters.Add("@dok_IdPanstwaRozpoczeciaWysylki", System.Data.SqlDbType.Int).Value = dok_IdPanstwaRozpoczeciaWysylki ?? 1;
                        }
                    }
                }
                if (Dok_NrRachunkuBankowegoPdm > 0)
                {
                    cmp2.Parameters.Add("@Dok_NrRachunkuBankowegoPdm", System.Data.SqlDbType.Int).Value = Dok_NrRachunkuBankowegoPdm;
                }
                // Bound under the same flag that added the column name, so the optional lists and
                // parameters match.
                if (jest_sposob_doc)
                {
                    cmp2.Parameters.Add("@dok_FormaDokumentowania", System.Data.SqlDbType.Int).Value = Dok_FormaDokumentowania;
                }

                // Runs the single INSERT. Nothing is read back, so dok_Id must already be a value
                // the caller has chosen.
                cmp2.ExecuteNonQuery();

                // The extra-field step runs only for type 16. The -8 passed here is the same
                // object type that DodajPola's pw_Pole lookups filter on. Without update set,
                // DodajPola creates a new pw_Dane row.
                if (dok_Typ == 16)
                {
                    if (this.DodajPola(dok_Id, -8))
                    {
                        result = true;
                    }
                    else
                    {
                        // DodajPola has already put its own message in errMsg. This line puts a
                        // prefix in front of it, so the caller sees both which step failed and
                        // why.
                        this.errMsg = "Błąd przy dodawaniu pól rozszerzonych do zamówienia. Opis: " + this.errMsg;
                        result = false;
                    }
                }
                else
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                // Covers the column checks, command building and the INSERT. The message
                // overwrites errMsg and the method returns false.
                errMsg = ex.Message;
                result = false;
            }

            return result;
        }

       /// <summary>
       /// Writes the extra fields in PolaDodatkowe for one object. With update false, it takes a
       /// new pw_Dane id from sys.Identity and inserts the row. With update true, it looks up the
       /// existing row's id. Each field is then written by a separate UPDATE. It returns true when
       /// every command succeeded, even if no field was written. It returns false with the failing
       /// step and message in errMsg.
       /// </summary>
       public bool DodajPola(int dokId,int typ, bool update = false)
        {
            bool result = false;

            // Names the step in progress. The catch block puts it in front of the exception text,
            // so a failure on one field reports that field's name and value.
            string queryAct = "Dodawanie do tabeli pw_Dane. ";
            try
            {
                int pw_Id = 0;
                string comStr = string.Empty;
                // Update mode never inserts. If the object has no pw_Dane row yet, nothing is
                // created, and no field values are written.
                if (update)
                {
                    // If pw_Pole defines fields for this object type, @pwd_Id receives the first
                    // pw_Dane id for the object. Otherwise it is set to -1. If fields are defined
                    // but there is no pw_Dane row, the subquery gives NULL.
                    comStr = "if exists (Select * from pw_Pole Where pwp_TypObiektu=@pwd_TypObiektu) Begin"
                    + "     Set @pwd_Id = (Select TOP 1 pwd_Id from pw_Dane Where pwd_TypObiektu=@pwd_TypObiektu and pwd_IdObiektu=@pwd_IdObiektu); End else "
                    + " Set @pwd_Id = -1";
                    using (SqlCommand cmd = new SqlCommand(comStr, conn))
                    {
                        cmd.Transaction = trans;
                        cmd.Parameters.Add("@pwd_Id", System.Data.SqlDbType.Int).Value = 0;
                        cmd.Parameters["@pwd_Id"].Direction = ParameterDirection.InputOutput;
                        cmd.Parameters.Add("@pwd_TypObiektu", System.Data.SqlDbType.Int).Value = typ;
                        cmd.Parameters.Add("@pwd_IdObiektu", System.Data.SqlDbType.Int).Value = dokId;
                        cmd.ExecuteNonQuery();
                        // NULL comes back as DBNull, whose ToString is empty. The parse fails and
                        // pw_Id stays 0. Both 0 and -1 then fail the pw_Id > 0 check, so the field
                        // loop is skipped without any error.
                        int.TryParse(cmd.Parameters["@pwd_Id"].Value.ToString(), out pw_Id);
                    }
                }
                else
                {
                    // The insert runs only when pw_Pole has definitions for this object type. An
                    // object type without defined fields gets no pw_Dane row.
                    comStr = "if exists (Select * from pw_Pole Where pwp_TypObiektu=@pwd_TypObiektu) Begin"
                    + "     Insert INTO pw_Dane (pwd_Id, pwd_TypObiektu, pwd_IdObiektu) VALUES (@pwd_Id, @pwd_TypObiektu, @pwd_IdObiektu); End";
                    // The id is taken before the conditional insert and kept even when that insert
                    // is skipped. The later per-field statements then find no matching pw_Pole
                    // row, because they look up the same definitions, and change nothing.
                    pw_Id = sys.Identity("pw_Dane", conn, trans);

                    using (SqlCommand cmd = new SqlCommand(comStr, conn))
                    {
                        cmd.Transaction = trans;
                        cmd.Parameters.Add("@pwd_Id", System.Data.SqlDbType.Int).Value = pw_Id;
                        cmd.Parameters.Add("@pwd_TypObiektu", System.Data.SqlDbType.Int).Value = typ;
                        cmd.Parameters.Add("@pwd_IdObiektu", System.Data.SqlDbType.Int).Value = dokId;
                        cmd.ExecuteNonQuery();
                    }
                }

                // Requires at least one field and a positive pw_Id. In update mode, a missing row
                // or undefined fields skip the loop, as traced above.
                if (PolaDodatkowe != null && PolaDodatkowe.Count > 0 && pw_Id > 0)
                {
                    foreach (PolaWlasne p in PolaDodatkowe)
                    {
                        // A field with a non-empty Field is matched by its column name in
                        // pwp_Pole. A field with an empty Field is matched by its display name in
                        // pwp_Nazwa, using p.Name. Both branches look up only object type -8, not
                        // the typ argument.
                        if (!string.IsNullOrEmpty(p.Field))
                        {
                            // Finds the real column name and its pwp_Typ. If the field exists, it
                            // builds an UPDATE of pw_Dane by concatenation and runs it with
                            // execute. Type 4 writes the decimal parameter, type 2 writes the int
                            // parameter, and any other type writes @ValueField inside single
                            // quotes. When no definition matches, @pole stays NULL and the
                            // statement does nothing.
                            comStr = "Declare @pole nvarchar(50), @typ int ; Select TOP 1 @pole = pwp_Pole, @typ= pwp_Typ from pw_Pole"
                            + " Where pwp_TypObiektu=-8 and pwp_Pole=@Field; if(@pole is not null) Begin "
                            + "       if(@typ=4 ) "
                            + "          execute('Update pw_Dane set '+ @pole +'=  ' + CAST(@ValueDecimal AS nvarchar(50)) + ' Where pwd_Id=' + CAST(@pwd_Id AS nvarchar(20)));"
                            + "              else if(@typ=2 ) "
                            + "          execute('Update pw_Dane set '+ @pole +'=  ' + CAST(@ValueInt AS nvarchar(20)) + ' Where pwd_Id=' + CAST(@pwd_Id AS nvarchar(20)));"
                            + "              else "
                            + "          execute('Update pw_Dane set '+ @pole +'= ''' + @ValueField + ''' Where pwd_Id=' + CAST(@pwd_Id AS nvarchar(20)));"
                            + "End ";
                        }
                        else
                        {
                            // Same statement as the branch above, except that the lookup matches
                            // the display name pwp_Nazwa against @NameField.
                            comStr = "Declare @pole nvarchar(50), @typ int ; Select TOP 1 @pole = pwp_Pole, @typ= pwp_Typ from pw_Pole "
                            + "Where pwp_TypObiektu=-8 and pwp_Nazwa=@NameField; if(@pole is not null) Begin "
                            + "       if(@typ=4 ) "
                            + "          execute('Update pw_Dane set '+ @pole +'=  ' + CAST(@ValueDecimal AS nvarchar(50)) + ' Where pwd_Id=' + CAST(@pwd_Id AS nvarchar(20)));"
                            + "              else if(@typ=2 ) "
                            + "          execute('Update pw_Dane set '+ @pole +'=  ' + CAST(@ValueInt AS nvarchar(20)) + ' Where pwd_Id=' + CAST(@pwd_Id AS nvarchar(20)));"
                            + "              else "
                            + "          execute('Update pw_Dane set '+ @pole +'= ''' + @ValueField + ''' Where pwd_Id=' + CAST(@pwd_Id AS nvarchar(20)));"
                            + "End ";
                        }
                        // Updated before each command so that a failure reports the name and value
                        // of the field being written.
                        queryAct = string.Format("Aktualizacja wartości {1} dla pola {0}.", p.Name, p.Value);
                        using (SqlCommand cmd = new SqlCommand(comStr, conn))
                        {
                            decimal Value;
                            Value = 0;
                            // Both parses run on every value, and a failed parse leaves 0. For
                            // example, "12.5" can fill the decimal but fails int.TryParse, so a
                            // type-2 field would receive 0. Which field is used depends on
                            // pwp_Typ, not on the text.
                            decimal.TryParse(p.Value, out Value);
                            int intVal = 0;
                            int.TryParse(p.Value, out intVal);
                            // Only positive values are rounded to two places. Math.Round uses
                            // banker's rounding by default: 2.345 becomes 2.34, 2.347 becomes
                            // 2.35, and -2.347 is left as is.
                            if (Value > 0)
                            {
                                Value = Math.Round(Value, 2);
                            }
                            cmd.Transaction = trans;
                            cmd.Parameters.Add("@pwd_Id", System.Data.SqlDbType.Int).Value = pw_Id;
                            cmd.Parameters.Add("@NameField", System.Data.SqlDbType.NVarChar, 255).Value = p.Name;
                            cmd.Parameters.Add("@Field", System.Data.SqlDbType.NVarChar, 255).Value = p.Field;
                            // Apostrophes are doubled because the SQL copies this text between
                            // quotes inside the execute string. O'Neil is sent as O''Neil and
                            // stored as O'Neil. The code calls Replace on p.Value directly, so the
                            // value must be non-null.
                            cmd.Parameters.Add("@ValueField", System.Data.SqlDbType.NVarChar, 255).Value = (p.Value).Replace("'", "''");
                            cmd.Parameters.Add("@ValueDecimal", System.Data.SqlDbType.Decimal, 15).Value = Value;
                            cmd.Parameters.Add("@ValueInt", System.Data.SqlDbType.Int).Value = intVal;
                            // One round trip per field. Any exception ends the loop, so fields
                            // already written stay in the transaction while later ones are not
                            // attempted.
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                // Reached only when no command threw, including when nothing was written because
                // pw_Id was not positive or no fields were given.
                result = true;
            }
            catch (Exception ex)
            {
                // queryAct says which step was running, such as the initial insert or a named
                // field.
                errMsg = queryAct + ex.Message;
                result = false;
            }
            return result;
        
       }


        /// <summary>
        /// Updates the existing dok__Dokument row that has this object's dok_Id. For type 16 it
        /// then writes the extra fields in update mode. The SET list omits dok_Nr, dok_NrPelny,
        /// dok_DoDokId, dok_DoDokDataWyst and dok_DataOtrzym, so those keep their stored values. A
        /// dok_Id that matches no row changes nothing and still returns true.
        /// </summary>
        public virtual bool Zmien()
        {
            bool result = true;
            try
            {
                // Collects optional assignments. Each one ends with a comma because it is placed
                // before the first fixed assignment in the SET list.
                string any = string.Empty;

                bool jest_kon_UE = sys.ExistColums("dok_IdPanstwaKonsumenta", "dok__Dokument", this.conn, this.trans);
                if (jest_kon_UE)
                {
                    if (dok_IdPanstwaKonsumenta != null)
                    {
                        if (dok_IdPanstwaRozpoczeciaWysylki > 0)
                        {
                            // Uses the same three conditions as Dodaj. A null or non-positive
                            // start country leaves both country columns unchanged.
                            any = " dok_IdPanstwaRozpoczeciaWysylki=@dok_IdPanstwaRozpoczeciaWysylki, dok_IdPanstwaKonsumenta=@dok_IdPanstwaKonsumenta, ";
                        }
                    }
                }
                bool jest_sposob_doc = sys.ExistColums("dok_FormaDokumentowania", "dok__Dokument", this.conn, this.trans);

                if (jest_sposob_doc)
                {
                    any += " dok_FormaDokumentowania=@dok_FormaDokumentowania, ";
                }
                // The card, credit and payment ids use 0 to mean "keep the stored value", whereas
                // Dodaj stores 0 as NULL. For example, dok_PlatId 0 leaves the existing payment id
                // in place. A unit count of 0 is stored as 1, while a bank id of 0 is stored as
                // NULL. dok_KodRodzajuTransakcji, dok_KwReszta and dok_RejId are always set to
                // NULL.
                SqlCommand cmp3 = new SqlCommand(string.Format(
                    "Update[dok__Dokument] SET {0} [dok_KredytId]=case when @dok_KredytId=0 then dok_KredytId else @dok_KredytId end,[dok_PlatId]=case when @dok_PlatId=0 then [dok_PlatId] else @dok_PlatId end,[dok_KartaId]=case when @dok_KartaId=0 then dok_KartaId else @dok_KartaId end, [dok_Typ]=@dok_Typ,[dok_Podtyp]=@dok_Podtyp,[dok_MagId]=@dok_MagId, [dok_NrRoz]=@dok_NrRoz,[dok_NrPelnyOryg]=@dok_NrPelnyOryg,[dok_DoDokNrPelny]=@dok_DoDokNrPelny, [dok_MscWyst]=@dok_MscWyst,[dok_DataWyst]=@dok_DataWyst,[dok_DataMag]=@dok_DataMag,[dok_PlatnikId]=@dok_PlatnikId,[dok_PlatnikAdreshId]=@dok_PlatnikAdreshId, [dok_OdbiorcaId]=@dok_OdbiorcaId,[dok_OdbiorcaAdreshId]=@dok_OdbiorcaAdreshId,[dok_PlatTermin]=@dok_PlatTermin,[dok_Wystawil]=@dok_Wystawil,[dok_Odebral]=@dok_Odebral, [dok_PersonelId]=@dok_PersonelId,[dok_CenyPoziom]=@dok_CenyPoziom,[dok_CenyTyp]=@dok_CenyTyp,[dok_CenyKurs]=@dok_CenyKurs,[dok_CenyNarzut]=@dok_CenyNarzut,[dok_RabatProc]=@dok_RabatProc, [dok_WartUsNetto]=@dok_WartUsNetto,[dok_WartUsBrutto]=@dok_WartUsBrutto,[dok_WartTwNetto]=@dok_WartTwNetto,[dok_WartTwBrutto]=@dok_WartTwBrutto,[dok_WartOpZwr]=@dok_WartOpZwr,[dok_WartOpWyd]=@dok_WartOpWyd, [dok_WartMag]=@dok_WartMag,[dok_WartMagP]=@dok_WartMagP,[dok_WartMagR]=@dok_WartMagR,[dok_WartNetto]=@dok_WartNetto,[dok_WartVat]=@dok_WartVat,[dok_WartBrutto]=@dok_WartBrutto,[dok_KwWartosc]=@dok_KwWartosc, [dok_KwGotowka]=@dok_KwGotowka, [dok_KwPrzelew]=@dok_KwPrzelew, [dok_KwKarta]=@dok_KwKarta,[dok_KwDoZaplaty]=@dok_KwDoZaplaty,[dok_KwKredyt]=@dok_KwKredyt,[dok_KwReszta]=NULL,[dok_Waluta]=@dok_Waluta,[dok_WalutaKurs]=@dok_WalutaKurs, [dok_Uwagi]=@dok_Uwagi,[dok_KatId]=@dok_KatId,[dok_Tytul]=@dok_Tytul,[dok_Podtytul]=@dok_Podtytul,[dok_Status]=@dok_Status,[dok_StatusKsieg]=@dok_StatusKsieg,[dok_StatusFiskal]=@dok_StatusFiskal,[dok_StatusBlok]=@dok_StatusBlok, [dok_JestTylkoDoOdczytu]=@dok_JestTylkoDoOdczytu,[dok_JestRuchMag]=@dok_JestRuchMag,[dok_JestZmianaDatyDokKas]=@dok_JestZmianaDatyDokKas,[dok_JestHOP]=@dok_JestHOP,[dok_JestVatNaEksport]=@dok_JestVatNaEksport, [dok_JestVatAuto]=@dok_JestVatAuto,[dok_Algorytm]=@dok_Algorytm,[dok_RodzajOperacjiVat]=@dok_RodzajOperacjiVat,[dok_KodRodzajuTransakcji]=NULL,  [dok_StatusEx]=@dok_StatusEx,[dok_ObiektGT]=@dok_ObiektGT,[dok_Rozliczony]=@dok_Rozliczony,[dok_RejId]=NULL,[dok_TerminRealizacji] = @dok_TerminRealizacji, [dok_CenyRodzajKursu]=@dok_CenyRodzajKursu, [dok_WalutaRodzajKursu]=@dok_WalutaRodzajKursu,  [dok_WalutaLiczbaJednostek] = case when @dok_WalutaLiczbaJednostek =0 then 1 else @dok_WalutaLiczbaJednostek end, [dok_WalutaDataKursu]=case when @dok_WalutaDataKursu is null then null else @dok_WalutaDataKursu end, [dok_WalutaIdBanku]=case when @dok_WalutaIdBanku=0 then null else @dok_WalutaIdBanku end, [dok_AdresDostawyId]=case when @dok_AdresDostawyId is null then null else @dok_AdresDostawyId end,[dok_AdresDostawyAdreshId]=case when @dok_AdresDostawyAdreshId is null then null else @dok_AdresDostawyAdreshId end  Where [dok_Id]=@dok_Id", (object)any), conn);
                cmp3.Transaction = trans;
                cmp3.Parameters.Add("@dok_Id", System.Data.SqlDbType.Int).Value = dok_Id;
                cmp3.Parameters.Add("@dok_Typ", System.Data.SqlDbType.Int).Value = dok_Typ;
                cmp3.Parameters.Add("@dok_Podtyp", System.Data.SqlDbType.Int).Value = dok_Podtyp;
                cmp3.Parameters.Add("@dok_MagId", System.Data.SqlDbType.Int).Value = dok_MagId;
                cmp3.Parameters.Add("@dok_NrRoz", System.Data.SqlDbType.Char, 3).Value = dok_NrRoz;
                cmp3.Parameters.Add("@dok_NrPelnyOryg", System.Data.SqlDbType.VarChar, 30).Value = dok_NrPelnyOryg;
                cmp3.Parameters.Add("@dok_DoDokNrPelny", System.Data.SqlDbType.VarChar, 30).Value = dok_DoDokNrPelny;
                cmp3.Parameters.Add("@dok_MscWyst", System.Data.SqlDbType.VarChar, 40).Value = dok_MscWyst;
                // As in Dodaj, the issue and warehouse dates lose their time of day. Payment and
                // completion dates are sent in full.
                cmp3.Parameters.Add("@dok_DataWyst", System.Data.SqlDbType.DateTime).Value = new DateTime(dok_DataWyst.Year, dok_DataWyst.Month, dok_DataWyst.Day);
                cmp3.Parameters.Add("@dok_DataMag", System.Data.SqlDbType.DateTime).Value = new DateTime(dok_DataMag.Year, dok_DataMag.Month, dok_DataMag.Day);
                cmp3.Parameters.Add("@dok_PlatnikId", System.Data.SqlDbType.Int).Value = dok_PlatnikId;
                cmp3.Parameters.Add("@dok_PlatnikAdreshId", System.Data.SqlDbType.Int).Value = dok_PlatnikAdreshId;
                cmp3.Parameters.Add("@dok_OdbiorcaId", System.Data.SqlDbType.Int).Value = dok_OdbiorcaId;
                cmp3.Parameters.Add("@dok_OdbiorcaAdreshId", System.Data.SqlDbType.Int).Value = dok_OdbiorcaAdreshId;
                cmp3.Parameters.Add("@dok_PlatId", System.Data.SqlDbType.Int).Value = dok_PlatId;
                cmp3.Parameters.Add("@dok_PlatTermin", System.Data.SqlDbType.DateTime).Value = dok_PlatTermin;
                cmp3.Parameters.Add("@dok_Wystawil", System.Data.SqlDbType.VarChar, 40).Value = dok_Wystawil;
                cmp3.Parameters.Add("@dok_Odebral", System.Data.SqlDbType.VarChar, 40).Value = dok_Odebral;
                cmp3.Parameters.Add("@dok_PersonelId", System.Data.SqlDbType.Int).Value = dok_PersonelId;
                cmp3.Parameters.Add("@dok_CenyPoziom", System.Data.SqlDbType.Int).Value = dok_CenyPoziom;
                cmp3.Parameters.Add("@dok_CenyTyp", System.Data.SqlDbType.Int).Value = dok_CenyTyp;
                cmp3.Parameters.Add("@dok_CenyKurs", System.Data.SqlDbType.Money).Value = dok_CenyKurs;
                cmp3.Parameters.Add("@dok_CenyNarzut", System.Data.SqlDbType.Money).Value = dok_CenyNarzut;
                cmp3.Parameters.Add("@dok_RabatProc", System.Data.SqlDbType.Money).Value = dok_RabatProc;
                cmp3.Parameters.Add("@dok_WartUsNetto", System.Data.SqlDbType.Money).Value = dok_WartUsNetto;
                cmp3.Parameters.Add("@dok_WartUsBrutto", System.Data.SqlDbType.Money).Value = dok_WartUsBrutto;
                cmp3.Parameters.Add("@dok_WartTwNetto", System.Data.SqlDbType.Money).Value = dok_WartTwNetto;
                cmp3.Parameters.Add("@dok_WartTwBrutto", System.Data.SqlDbType.Money).Value = dok_WartTwBrutto;
                cmp3.Parameters.Add("@dok_WartOpZwr", System.Data.SqlDbType.Money).Value = dok_WartOpZwr;
                cmp3.Parameters.Add("@dok_WartOpWyd", System.Data.SqlDbType.Money).Value = dok_WartOpWyd;
                cmp3.Parameters.Add("@dok_WartMag", System.Data.SqlDbType.Money).Value = dok_WartMag;
                cmp3.Parameters.Add("@dok_WartMagP", System.Data.SqlDbType.Money).Value = dok_WartMagP;
                cmp3.Parameters.Add("@dok_WartMagR", System.Data.SqlDbType.Money).Value = dok_WartMagR;
                cmp3.Parameters.Add("@dok_WartNetto", System.Data.SqlDbType.Money).Value = dok_WartNetto;
                cmp3.Parameters.Add("@dok_WartVat", System.Data.SqlDbType.Money).Value = dok_WartVat;
                cmp3.Parameters.Add("@dok_WartBrutto", System.Data.SqlDbType.Money).Value = dok_WartBrutto;
                cmp3.Parameters.Add("@dok_KwWartosc", System.Data.SqlDbType.Money).Value = dok_KwWartosc;
                cmp3.Parameters.Add("@dok_KwGotowka", System.Data.SqlDbType.Money).Value = dok_KwGotowka;
                cmp3.Parameters.Add("@dok_KwPrzelew", System.Data.SqlDbType.Money).Value = dok_KwPrzelew;
                cmp3.Parameters.Add("@dok_KwKarta", System.Data.SqlDbType.Money).Value = dok_KwKarta;
                cmp3.Parameters.Add("@dok_KwDoZaplaty", System.Data.SqlDbType.Money).Value = dok_KwDoZaplaty;
                cmp3.Parameters.Add("@dok_KwKredyt", System.Data.SqlDbType.Money).Value = dok_KwKredyt;
                cmp3.Parameters.Add("@dok_Waluta", System.Data.SqlDbType.Char, 3).Value = dok_Waluta;
                cmp3.Parameters.Add("@dok_WalutaKurs", System.Data.SqlDbType.Money).Value = dok_WalutaKurs;
                cmp3.Parameters.Add("@dok_Uwagi", System.Data.SqlDbType.VarChar, 500).Value = dok_Uwagi;
                cmp3.Parameters.Add("@dok_KatId", System.Data.SqlDbType.Int).Value = dok_KatId;
                cmp3.Parameters.Add("@dok_Tytul", System.Data.SqlDbType.VarChar, 50).Value = dok_Tytul;
                cmp3.Parameters.Add("@dok_Podtytul", System.Data.SqlDbType.VarChar, 50).Value = dok_Podtytul;
                cmp3.Parameters.Add("@dok_Status", System.Data.SqlDbType.Int).Value = dok_Status;
                cmp3.Parameters.Add("@dok_StatusKsieg", System.Data.SqlDbType.Int).Value = dok_StatusKsieg;
                cmp3.Parameters.Add("@dok_StatusFiskal", System.Data.SqlDbType.Int).Value = dok_StatusFiskal;
                cmp3.Parameters.Add("@dok_StatusBlok", System.Data.SqlDbType.Bit).Value = dok_StatusBlok;
                cmp3.Parameters.Add("@dok_JestTylkoDoOdczytu", System.Data.SqlDbType.Bit).Value = dok_JestTylkoDoOdczytu;
                cmp3.Parameters.Add("@dok_JestRuchMag", System.Data.SqlDbType.Bit).Value = dok_JestRuchMag;
                cmp3.Parameters.Add("@dok_JestZmianaDatyDokKas", System.Data.SqlDbType.Bit).Value = dok_JestZmianaDatyDokKas;
                cmp3.Parameters.Add("@dok_JestHOP", System.Data.SqlDbType.Bit).Value = dok_JestHOP;
                cmp3.Parameters.Add("@dok_JestVatNaEksport", System.Data.SqlDbType.Bit).Value = dok_JestVatNaEksport;
                cmp3.Parameters.Add("@dok_JestVatAuto", System.Data.SqlDbType.Bit).Value = dok_JestVatAuto;
                cmp3.Parameters.Add("@dok_Algorytm", System.Data.SqlDbType.Int).Value = dok_Algorytm;
                cmp3.Parameters.Add("@dok_KartaId", System.Data.SqlDbType.Int).Value = dok_KartaId;
                cmp3.Parameters.Add("@dok_KredytId", System.Data.SqlDbType.Int).Value = dok_KredytId;
                cmp3.Parameters.Add("@dok_RodzajOperacjiVat", System.Data.SqlDbType.Int).Value = dok_RodzajOperacjiVat;
                cmp3.Parameters.Add("@dok_StatusEx", System.Data.SqlDbType.Int).Value = dok_StatusEx;
                cmp3.Parameters.Add("@dok_ObiektGT", System.Data.SqlDbType.Int).Value = dok_ObiektGT;
                cmp3.Parameters.Add("@dok_Rozliczony", System.Data.SqlDbType.Bit).Value = dok_Rozliczony;
                cmp3.Parameters.Add("@dok_TerminRealizacji", System.Data.SqlDbType.DateTime).Value = dok_TerminRealizacji;
                cmp3.Parameters.Add("@dok_CenyRodzajKursu", System.Data.SqlDbType.Int).Value = dok_CenyRodzajKursu;
                cmp3.Parameters.Add("@dok_WalutaRodzajKursu", System.Data.SqlDbType.Int).Value = dok_WalutaRodzajKursu;
                // Sent as is. The SQL maps 0 to 1, so a cleared unit count still stores a usable
                // divisor.
                cmp3.Parameters.Add("@dok_WalutaLiczbaJednostek", System.Data.SqlDbType.Int).Value = dok_WalutaLiczbaJednostek;
                if (!this.dok_WalutaDataKursu.HasValue)
                {
                    cmp3.Parameters.AddWithValue("@dok_WalutaDataKursu", DBNull.Value);
                }
                else
                {
                    cmp3.Parameters.Add("@dok_WalutaDataKursu", System.Data.SqlDbType.DateTime).Value = dok_WalutaDataKursu;
                }
                cmp3.Parameters.Add("@dok_WalutaIdBanku", System.Data.SqlDbType.Int).Value = dok_WalutaIdBanku;
                if (!this.dok_AdresDostawyId.HasValue)
                {
                    cmp3.Parameters.AddWithValue("@dok_AdresDostawyId", DBNull.Value);
                }
                else
                {
                    cmp3.Parameters.Add("@dok_AdresDostawyId", System.Data.SqlDbType.Int).Value = dok_AdresDostawyId;
                }
                if (!this.dok_AdresDostawyAdreshId.HasValue)
                {
                    cmp3.Parameters.AddWithValue("@dok_AdresDostawyAdreshId", DBNull.Value);
                }
                else
                {
                    cmp3.Parameters.Add("@dok_AdresDostawyAdreshId", System.Data.SqlDbType.Int).Value = dok_AdresDostawyAdreshId;
                }
                // Must repeat the conditions used to build any, or the statement names parameters
                // that are not bound.
                if (jest_kon_UE)
                {
                    if (dok_IdPanstwaKonsumenta != null)
                    {
                        if (dok_IdPanstwaRozpoczeciaWysylki > 0)
                        {
                            cmp3.Parameters.Add("@dok_IdPanstwaKonsumenta", System.Data.SqlDbType.Int).Value = dok_IdPanstwaKonsumenta;
                            cmp3.Parameters.Add("@dok_IdPanstwaRozpoczeciaWysylki", System.Data.SqlDbType.Int).Value = dok_IdPanstwaRozpoczeciaWysylki ?? 1;
                        }
                    }
                }
                if (jest_sposob_doc)
                {
                    cmp3.Parameters.Add("@dok_FormaDokumentowania", System.Data.SqlDbType.Int).Value = Dok_FormaDokumentowania;
                }

                // Zero matched rows are not treated as an error. The result depends only on
                // exceptions and on DodajPola.
                cmp3.ExecuteNonQuery();

                if (dok_Typ == 16)
                {
                    // Update mode does not create a missing pw_Dane row. A type-16 document saved
                    // without extra fields keeps none after Zmien.
                    if (this.DodajPola(dok_Id, -8, true))
                    {
                        result = true;
                    }
                    else
                    {
                        this.errMsg = "Błąd przy dodawaniu pól rozszerzonych do zamówienia. Opis: " + this.errMsg;
                        result = false;
                    }
                }
                else
                {
                    result = true;
                }


            }
            catch (Exception ex)
            {
                this.errMsg = ex.Message;
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Rewrites only the value and payment amount columns of document Id from the given
        /// Wartosci. It works without an instance, so it can run after positions change. Warehouse
        /// values are not touched. It returns false on any exception and does not record the
        /// message anywhere.
        /// </summary>
        public static bool ZmienKwoty(int Id,Wartosci kwoty, SqlConnection Conn, SqlTransaction trans)
        {
            bool result = false;
            try
            {
                using (SqlCommand cmp3 = new SqlCommand("Update[dok__Dokument] SET [dok_WartTwNetto]=@dok_WartTwNetto, [dok_WartTwBrutto]=@dok_WartTwBrutto, [dok_WartUsNetto]=@dok_WartUsNetto"
                    + ", [dok_WartUsBrutto]=@dok_WartUsBrutto, [dok_WartNetto]=@dok_WartNetto, [dok_WartVat]=@dok_WartVat, [dok_WartBrutto]=@dok_WartBrutto, [dok_KwWartosc]=@dok_KwWartosc"
                    + ", [dok_KwGotowka]=@dok_KwGotowka, [dok_KwPrzelew]=@dok_KwPrzelew, [dok_KwKarta]=@dok_KwKarta, [dok_KwDoZaplaty]=@dok_KwDoZaplaty, [dok_KwKredyt]=@dok_KwKredyt"
                    + " Where [dok_Id]=@dok_Id", Conn))
                {
                    cmp3.Transaction = trans;
                    cmp3.Parameters.Add("@dok_Id", System.Data.SqlDbType.Int).Value = Id;
                    // Each Wartosci property maps to the column of the same name. The order of the
                    // Add calls does not matter, because parameters are bound by name.
                    cmp3.Parameters.Add("@dok_WartTwNetto", System.Data.SqlDbType.Money).Value = kwoty.dok_WartTwNetto;
                    cmp3.Parameters.Add("@dok_WartTwBrutto", System.Data.SqlDbType.Money).Value = kwoty.dok_WartTwBrutto;
                    cmp3.Parameters.Add("@dok_WartNetto", System.Data.SqlDbType.Money).Value = kwoty.dok_WartNetto;
                    cmp3.Parameters.Add("@dok_WartVat", System.Data.SqlDbType.Money).Value = kwoty.dok_WartVat;
                    cmp3.Parameters.Add("@dok_WartBrutto", System.Data.SqlDbType.Money).Value = kwoty.dok_WartBrutto;
                    cmp3.Parameters.Add("@dok_KwWartosc", System.Data.SqlDbType.Money).Value = kwoty.dok_KwWartosc;
                    cmp3.Parameters.Add("@dok_KwGotowka", System.Data.SqlDbType.Money).Value = kwoty.dok_KwGotowka;
                    cmp3.Parameters.Add("@dok_KwPrzelew", System.Data.SqlDbType.Money).Value = kwoty.dok_KwPrzelew;
                    cmp3.Parameters.Add("@dok_KwKarta", System.Data.SqlDbType.Money).Value = kwoty.dok_KwKarta;
                    cmp3.Parameters.Add("@dok_KwDoZaplaty", System.Data.SqlDbType.Money).Value = kwoty.dok_KwDoZaplaty;
                    cmp3.Parameters.Add("@dok_KwKredyt", System.Data.SqlDbType.Money).Value = kwoty.dok_KwKredyt;
                    cmp3.Parameters.Add("@dok_WartUsNetto", System.Data.SqlDbType.Money).Value = kwoty.dok_WartUsNetto;
                    cmp3.Parameters.Add("@dok_WartUsBrutto", System.Data.SqlDbType.Money).Value = kwoty.dok_WartUsBrutto;
                    cmp3.ExecuteNonQuery();
                    result = true;
                }
            }
            catch
            {
                // The exception is discarded. A caller gets only false, with no message.
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Returns how many rows have this dok_Id, which is 0 or more. It returns -1 on error, with
        /// the message in ErrMsg.
        /// </summary>
        public int Sprawdz(int _id)
        {
            int result = 0;
            string query = " Select Count(*) from [dok__Dokument] Where [dok_Id]=@dok_Id";
            try
            {

                var oCmd = new SqlCommand(query, conn); oCmd.Transaction = trans;
                oCmd.Parameters.Add("@dok_Id", SqlDbType.Int).Value = _id;

                // COUNT always returns one row, so ExecuteScalar is never null here.
                int.TryParse(oCmd.ExecuteScalar().ToString(),out result);
            }
            catch (Exception ex)
            {
                result = -1;
                errMsg = ex.Message;
            }
            finally { }

            return result;
        }

        /// <summary>
        /// Finds the id of a type-16 document whose dok_NrPelnyOryg equals the first 30 characters
        /// of the number given. It returns 0 when none exists and -1 on error.
        /// </summary>
        public int SprawdzNumer(string numer)
        {
            int result = 0;
            // LEFT trims longer input to 30 characters so it can match the stored column. With TOP
            // 1, duplicate numbers give an unspecified one of the matching ids.
            string query = "Select TOP 1 dok_Id from [dok__Dokument] Where dok_Typ=16 and [dok_NrPelnyOryg]=LEFT(@Numer,30)";
            try
            {

                var oCmd = new SqlCommand(query, conn);
                oCmd.Transaction = trans;
                oCmd.Parameters.Add("@Numer", SqlDbType.NVarChar, 255).Value = numer;
                // ExecuteScalar returns null when no row matches. result then keeps 0. When a row
                // is found, the query runs a second time to read the id.
                if (oCmd.ExecuteScalar() != null)
                {
                    int.TryParse(oCmd.ExecuteScalar().ToString(), out result);
                }
            }
            catch (Exception ex)
            {
                result = -1;
                errMsg = ex.Message;
            }
            finally { }

            return result;
        }

        /// <summary>
        /// Looks up a document id by its original full number across all types, with no length
        /// trimming. It returns -1 on error.
        /// </summary>
        public int Sprawdz(string _NrPelnyOryg)
        {
            int result = 0;
            // No TOP or ORDER BY: if several rows share the number, ExecuteScalar takes the first
            // column of whichever row comes first.
            string query = " Select IsNULL(dok_Id,0) from [dok__Dokument] Where [dok_NrPelnyOryg]=@dok_NrPelnyOryg";
            try
            {
                
                var oCmd = new SqlCommand(query, conn); oCmd.Transaction = trans;
                oCmd.Parameters.Add("@dok_NrPelnyOryg", SqlDbType.VarChar, 30).Value = _NrPelnyOryg;

                int.TryParse(oCmd.ExecuteScalar().ToString(), out result);
            }
            catch (Exception ex)
            {
                result = -1;
                errMsg = ex.Message;
            }
            finally { }

            return result;
        }

        /// <summary>
        /// Deletes every position of document _id. First, for products whose tw_Rodzaj is neither 0
        /// nor 2, it decreases the stock reservation by the position's quantity when rezerwacja is
        /// above 0. whatIsSKU is a column expression for the SKU value. A failure on one position
        /// is appended to errMsg and the loop continues, so the method can return false after
        /// deleting the other positions.
        /// </summary>
        public virtual bool UsunPozycje(int _id, int rezerwacja, string whatIsSKU, ref List<RemoveItem> items)
        {
            bool result = true;
            this.errMsg = string.Empty;
            // whatIsSKU is placed into the SQL text rather than passed as a parameter. Only
            // letters, digits, underscores, square brackets and dots are accepted. For example,
            // tw_Symbol passes, while tw_Symbol + '' is rejected and no query runs.
            if (string.IsNullOrEmpty(whatIsSKU) || !Regex.IsMatch(whatIsSKU, @"^[\w\[\]\.]+$"))
            {
                errMsg = "Nieprawidłowa nazwa kolumny SKU.";
                return false;
            }
            // The LEFT JOIN keeps positions with no matching product. Their SKU becomes '0', their
            // EAN becomes empty and their tw_Rodzaj becomes 0, so no reservation change is made
            // for them.
            string query = string.Format("Select ob_Id, ob_DokHanLp, ob_TowId, ob_Ilosc, ob_MagId, ISNULL({0}, '0') as SKU, ISNULL(tw_Rodzaj,0) as tw_Rodzaj, ISNULL([tw_PodstKodKresk],'')  as EAN from [dok_Pozycja]"
                + " Left JOIN tw__Towar on (tw_Id = ob_TowId)" 
                + " Where [ob_DokHanId]=@dok_Id", whatIsSKU);
            try
            {

                var oCmd = new SqlCommand(query, conn); oCmd.Transaction = trans;
                oCmd.Parameters.Add("@dok_Id", SqlDbType.Int).Value = _id;
                DataTable ds = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(oCmd);
                adapter.Fill(ds);

                // All positions are read into memory first, so the deletes inside the loop do not
                // affect the rows being iterated.
                foreach (DataRow row in ds.Rows)
                {
                    string SKU = row["SKU"].ToString();
                    string EAN = row["EAN"].ToString() ;
                    int lp = 0;
                    int tw_Rodzaj = 0;
                    int ob_Id = 0;
                    // A failed parse leaves 0. With ob_Id 0, the later DELETE matches no position.
                    int.TryParse(row["ob_DokHanLp"].ToString(), out lp);
                    int.TryParse(row["tw_Rodzaj"].ToString(), out tw_Rodzaj);
                    int.TryParse(row["ob_Id"].ToString(), out ob_Id);
                    decimal Ilosc = 0;
                    decimal.TryParse(row["ob_Ilosc"].ToString(), out Ilosc);
                    var check = items.Where(a => a.Order == lp && (a.SKU == SKU || (!string.IsNullOrEmpty(EAN) && !string.IsNullOrWhiteSpace(a.EAN) && a.EAN == EAN))).FirstOrDefault();
                    try
                    {
                        // Only product kinds other than 0 and 2 reach the stored procedure. A
                        // position without a product, or with kind 0 or 2, is deleted without any
                        // reservation change.
                        if (tw_Rodzaj != 2)
                        {
                            if (tw_Rodzaj != 0)
                            {
                                if (rezerwacja > 0)
                                {
                                    // spSub_DokRezerwZmniejsz receives the warehouse id, the
                                    // product id and the position quantity as @Delta. The casts
                                    // require ob_MagId and ob_TowId to be non-null ints, otherwise
                                    // the row fails into the per-row catch.
                                    SqlCommand cm = new SqlCommand("spSub_DokRezerwZmniejsz", conn);
                                    cm.CommandType = CommandType.StoredProcedure;
                                    cm.Transaction = trans;
                                    cm.Parameters.Add("@MagId", SqlDbType.Int).Value = (int)row["ob_MagId"];
                                    cm.Parameters.Add("@TowId", SqlDbType.Int).Value = (int)row["ob_TowId"];
                                    cm.Parameters.Add("@Delta", SqlDbType.Money).Value = Ilosc;
                                    cm.ExecuteNonQuery();
                                }
                            }
                        }
                        // Deleting by both the position id and the document id means an ob_Id from
                        // another document is never removed.
                        SqlCommand cmdd = new SqlCommand("Delete from [dok_Pozycja] Where ob_Id = @id and [ob_DokHanId]=@dok_Id", conn);
                        cmdd.CommandType = CommandType.Text;
                        cmdd.Transaction = trans;
                        cmdd.Parameters.Add("@dok_Id", SqlDbType.Int).Value = _id;
                        cmdd.Parameters.Add("@id", SqlDbType.Int).Value = ob_Id;
                        cmdd.ExecuteNonQuery();
                    }
                    catch (Exception exx)
                    {
                        result = false;
                        errMsg += $"Błąd przy usuwaniu rezerwacji z dokumentu ID: {_id} i produktu id: {row["ob_TowId"]}, symbol: {row["SKU"]} {exx.Message}{Environment.NewLine}";
                    }
                }
               

            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Returns dok_Status of the document. It returns -1 on error, with the message in ErrMsg.
        /// </summary>
        public int SprawdzStatus(int _id)
        {
            int result = 0;
            string query = "Select dok_Status from [dok__Dokument] Where [dok_Id]=@dok_Id";
            try
            {

                var oCmd = new SqlCommand(query, conn); oCmd.Transaction = trans;
                oCmd.Parameters.Add("@dok_Id", SqlDbType.Int).Value = _id;

                int.TryParse(oCmd.ExecuteScalar().ToString(), out result);

            }
            catch (Exception ex)
            {
                result = -1;
                errMsg = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Same count as Sprawdz(int), written with Count(1). It returns 0 when the id is absent
        /// and -1 on error.
        /// </summary>
        public int Exists(int _id)
        {
            int result = 0;
            string query = "Select Count(1) from [dok__Dokument] Where [dok_Id]=@dok_Id";
            try
            {

                var oCmd = new SqlCommand(query, conn); oCmd.Transaction = trans;
                oCmd.Parameters.Add("@dok_Id", SqlDbType.Int).Value = _id;

                int.TryParse(oCmd.ExecuteScalar().ToString(), out result);

            }
            catch (Exception ex)
            {
                result = -1;
                errMsg = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Reads dok_StatusEx for one document in the same way SprawdzStatus reads dok_Status.
        /// </summary>
        public int SprawdzStatusEx(int _id)
        {
            int result = 0;
            string query = "Select dok_StatusEx from [dok__Dokument] Where [dok_Id]=@dok_Id";
            try
            {

                var oCmd = new SqlCommand(query, conn); oCmd.Transaction = trans;
                oCmd.Parameters.Add("@dok_Id", SqlDbType.Int).Value = _id;

                int.TryParse(oCmd.ExecuteScalar().ToString(), out result);

            }
            catch (Exception ex)
            {
                result = -1;
                errMsg = ex.Message;
            }

            return result;

        }

        /// <summary>
        /// Writes this instance's value totals, plus dok_WartMag and dok_WartMagR, to the row with
        /// dok_Id. Unlike ZmienKwoty, it leaves the payment amounts and the dok_WartUs pair
        /// unchanged, and it records failures in ErrMsg.
        /// </summary>
        public bool AktualizujKwoty()
        {
            bool result = true;
            string query = "Update dok__Dokument set dok_WartTwNetto=@dok_WartTwNetto, dok_WartTwBrutto=@dok_WartTwBrutto, dok_WartNetto=@dok_WartNetto, dok_WartBrutto=@dok_WartBrutto"
                + ", dok_WartVat=@dok_WartVat, dok_KwWartosc=@dok_KwWartosc, dok_WartMag=@dok_WartMag, dok_WartMagR=@dok_WartMagR Where dok_Id=@dok_Id";
            try
            {

                var oCmd = new SqlCommand(query, conn); oCmd.Transaction = trans;
                oCmd.Parameters.Add("@dok_Id", SqlDbType.Int).Value = dok_Id;
                oCmd.Parameters.Add("@dok_WartTwNetto", SqlDbType.Money).Value = dok_WartTwNetto;
                oCmd.Parameters.Add("@dok_WartTwBrutto", SqlDbType.Money).Value = dok_WartTwBrutto;
                oCmd.Parameters.Add("@dok_WartNetto", SqlDbType.Money).Value = dok_WartNetto;
                oCmd.Parameters.Add("@dok_WartBrutto", SqlDbType.Money).Value = dok_WartBrutto;
                oCmd.Parameters.Add("@dok_WartVat", SqlDbType.Money).Value = dok_WartVat;
                oCmd.Parameters.Add("@dok_KwWartosc", SqlDbType.Money).Value = dok_KwWartosc;
                oCmd.Parameters.Add("@dok_WartMag", SqlDbType.Money).Value = dok_WartMag;
                oCmd.Parameters.Add("@dok_WartMagR", SqlDbType.Money).Value = dok_WartMagR;
                oCmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                this.errMsg = ex.Message;
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Adds one dok_Vat row for this document, using vt_Id, vt_VatId and vt_VatProc. The
        /// amounts come from the document totals, so it fits a document with a single VAT rate.
        /// vt_Id must be chosen by the caller.
        /// </summary>
        public bool DodajVAT()
        {
            bool result = true;
            string query = "INSERT INTO [dok_Vat] ([vt_Id],[vt_DokId],[vt_VatId],[vt_VatProc],[vt_WartNetto],[vt_WartVat],[vt_WartBrutto])"
                + "  VALUES (@vt_Id, @vt_DokId, @vt_VatId, @vt_VatProc, @vt_WartNetto, @vt_WartVat, @vt_WartBrutto)";
            try
            {

                var oCmd = new SqlCommand(query, conn); oCmd.Transaction = trans;
                oCmd.Parameters.Add("@vt_Id", SqlDbType.Int).Value = vt_Id;
                oCmd.Parameters.Add("@vt_DokId", SqlDbType.Int).Value = dok_Id;
                oCmd.Parameters.Add("@vt_VatId", SqlDbType.Int).Value = vt_VatId;
                oCmd.Parameters.Add("@vt_VatProc", SqlDbType.Money).Value = vt_VatProc;
                // The net and gross amounts come from the dok_WartTw pair, while the VAT amount
                // comes from dok_WartVat. These fields must be set consistently before this call.
                oCmd.Parameters.Add("@vt_WartNetto", SqlDbType.Money).Value = dok_WartTwNetto;
                oCmd.Parameters.Add("@vt_WartVat", SqlDbType.Money).Value = dok_WartVat;
                oCmd.Parameters.Add("@vt_WartBrutto", SqlDbType.Money).Value = dok_WartTwBrutto;
                oCmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                this.errMsg = ex.Message;
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Decreases the stock reservation by each position's quantity through
        /// spSub_DokRezerwZmniejsz. Unlike UsunPozycje, it does this for every position regardless
        /// of product kind, and it deletes nothing. Per-row failures are appended to errMsg.
        /// </summary>
        public virtual bool UsunRezerwacje(int _id)
        {
            bool result = true;
            DataSet ds = new DataSet();

            string query = "Select ob_TowId, ob_Ilosc, ob_MagId from [dok_Pozycja] Where [ob_DokHanId]=@dok_Id";
            try
            {
                
                var oCmd = new SqlCommand(query, conn); oCmd.Transaction = trans;
                oCmd.Parameters.Add("@dok_Id", SqlDbType.Int).Value = _id;

                SqlDataAdapter adapter = new SqlDataAdapter(oCmd);
                adapter.Fill(ds, "prod");
                // The adapter named the table "prod", but it is the only table in the DataSet, so
                // index 0 reads it.
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    
                    try
                    {
                        SqlCommand cm = new SqlCommand("spSub_DokRezerwZmniejsz", conn);
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.Transaction = trans;
                        cm.Parameters.Add("@MagId", SqlDbType.Int).Value = (int)row["ob_MagId"];
                        cm.Parameters.Add("@TowId", SqlDbType.Int).Value = (int)row["ob_TowId"];
                        // Unboxing with (decimal) needs the column to come back as a decimal
                        // value. A NULL quantity or a different type throws, and that row's
                        // failure is recorded.
                        cm.Parameters.Add("@Delta", SqlDbType.Money).Value = (decimal)row["ob_Ilosc"];
                        cm.ExecuteNonQuery();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        result = false;
                        // Appended rather than assigned, so one call can report several products.
                        errMsg += $"Błąd przy usuwaniu rezerwacji z dokumentu ID: {_id} i produktu  ID: {row["ob_TowId"]} {ex.Message}{Environment.NewLine}";
                    }

                }
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Carries the amounts that ZmienKwoty writes, with property names that match the
        /// dok__Dokument columns they go to.
        /// </summary>
        public class Wartosci
        {
            public decimal dok_WartNetto { get; set; }
            public decimal dok_WartVat { get; set; }
            public decimal dok_WartBrutto { get; set; }
            public decimal dok_KwWartosc { get; set; }
            public decimal dok_KwGotowka { get; set; }
            public decimal dok_KwPrzelew { get; set; }
            public decimal dok_KwKarta { get; set; }
            public decimal dok_KwDoZaplaty { get; set; }
            public decimal dok_KwKredyt { get; set; }
            public decimal dok_WartTwNetto { get; set; }
            public decimal dok_WartTwBrutto { get; set; }
            public decimal dok_WartUsNetto { get; set; }
            public decimal dok_WartUsBrutto { get; set; }
        }

        /// <summary>
        /// Describes a position in the list that UsunPozycje receives by ref. The shown code only
        /// reads this list, matching on Order and SKU or EAN.
        /// </summary>
        public class RemoveItem {
            /// <summary>
            /// Compared with the position's ob_DokHanLp.
            /// </summary>
            public int Order { get; set; }
            public string SKU { get; set; }
            public string EAN { get; set; }
            public decimal Qty { get; set; }
        }
    }
}
