/*
 * Inserts one row into dok_Pozycja on a caller-supplied connection and transaction and can then
 * raise a stock reservation through spSub_DokRezerwZwieksz. The caller sets Conn and Trans, which
 * are write-only, fills the Ob_ properties and calls Dodaj. Neither Dodaj nor Rezerwacja throws:
 * on any exception they return false and leave the message in ErrMsg. Both commands run on the
 * same transaction and nothing here commits or rolls back, so the owner of the transaction decides
 * whether a partly done line is kept. CNnPKWIuCodes selects the insert that also writes the CN and
 * PKWiU codes.
 */
using System;
using System.Linq;
using System.Data.SqlClient;

namespace subiekt_api.dok
{
    public class linie
    {
        
        /// <summary>
        /// Starts with no connection string, so Conn must be set before Dodaj; otherwise the
        /// command fails and the error ends up in ErrMsg.
        /// </summary>
        SqlConnection conn = new SqlConnection();
        /// <summary>
        /// Assigned to every command this class builds; when set, it must belong to the connection
        /// given in Conn.
        /// </summary>
        SqlTransaction trans;
        /// <summary>
        /// Holds the message of the last caught exception; nothing resets it, so an earlier
        /// failure's message remains after a later success.
        /// </summary>
        string errMsg = string.Empty;

        int ob_Id;
        int ob_DokId;

        int ob_Znak = 1;
        int ob_DokHanId;
        int ob_DokMagId;
        int ob_TowId;
        /// <summary>
        /// Kind 1 is one of the two kinds, together with 8, for which Dodaj makes a reservation.
        /// </summary>
        int ob_TowRodzaj = 1;
        string ob_Opis = string.Empty;
        int ob_DokHanLp = 1;


        int ob_DokMagLp;
        decimal ob_Ilosc;
        decimal ob_IloscMag = 1;

        string ob_Jm = "szt.";
        decimal ob_CenaMag;
        decimal ob_CenaWaluta;
        decimal ob_CenaNetto;
        decimal ob_CenaBrutto;
        decimal ob_Rabat;
        decimal ob_WartMag;
        decimal ob_WartNetto;
        decimal ob_WartVat;
        decimal ob_WartBrutto;
        int ob_VatId = 1;
        decimal ob_VatProc = 22;
        DateTime ob_Termin = DateTime.Now;
        int ob_MagId = 1;
        string ob_NumerSeryjny = string.Empty;
        string ob_TowKodCN = string.Empty;
        string ob_TowPkwiu = string.Empty;

        /// <summary>
        /// When true and the kind is 1 or 8, Dodaj calls Rezerwacja after the insert succeeds.
        /// </summary>
        bool rezerwuj;
        /// <summary>
        /// Chooses the insert variant that also fills ob_TowKodCN and ob_TowPkwiu and adds their
        /// parameters.
        /// </summary>
        bool cNnPKWIuCodes;
        #region properties
        
        /// <summary>
        /// Write-only, like Trans, so the connection cannot be read back through this object.
        /// </summary>
        public SqlConnection Conn
        {
            set { conn = value; }
        }
        public SqlTransaction Trans
        {
            set { trans = value; }
        }
        public string ErrMsg
        {
            get { return errMsg; }
        }
        public int Ob_Id
        {
            get { return ob_Id; }
            set { ob_Id = value; }
        }
        public int Ob_DokId
        {
            get { return ob_DokId; }
            set { ob_DokId = value; }
        }
        public int Ob_Znak
        {
            get { return ob_Znak; }
            set { ob_Znak = value; }
        }
        public int Ob_DokHanId
        {
            get { return ob_DokHanId; }
            set { ob_DokHanId = value; }
        }
        public int Ob_DokMagId
        {
            get { return ob_DokMagId; }
            set { ob_DokMagId = value; }
        }
        public int Ob_TowId
        {
            get { return ob_TowId; }
            set { ob_TowId = value; }
        }
        public int Ob_TowRodzaj
        {
            get { return ob_TowRodzaj; }
            set { ob_TowRodzaj = value; }
        }
        public string Ob_Opis
        {
            get { return ob_Opis; }
            set { ob_Opis = value; }
        }
        public int Ob_DokHanLp
        {
            get { return ob_DokHanLp; }
            set { ob_DokHanLp = value; }
        }
        public int Ob_DokMagLp
        {
            get { return ob_DokMagLp; }
            set { ob_DokMagLp = value; }
        }
       public decimal Ob_Ilosc
        {
            get { return ob_Ilosc; }
            set { ob_Ilosc = value; }
        }
       public decimal Ob_IloscMag
       {
           get { return ob_IloscMag; }
           set { ob_IloscMag = value; }
       }
       public string Ob_Jm
        {
            get { return ob_Jm; }
            set { ob_Jm = value; }
        }
       public decimal Ob_CenaMag
        {
            get { return ob_CenaMag; }
            set { ob_CenaMag = value; }
        }
       public decimal Ob_CenaWaluta
        {
            get { return ob_CenaWaluta; }
            set { ob_CenaWaluta = value; }
        }
       public decimal Ob_CenaNetto
        {
            get { return ob_CenaNetto; }
            set { ob_CenaNetto = value; }
        }
       public decimal Ob_CenaBrutto
        {
            get { return ob_CenaBrutto; }
            set { ob_CenaBrutto = value; }
        }
       public decimal Ob_Rabat
        {
            get { return ob_Rabat; }
            set { ob_Rabat = value; }
        }
       public decimal Ob_WartMag
        {
            get { return ob_WartMag; }
            set { ob_WartMag = value; }
        }
       public decimal Ob_WartNetto
        {
            get { return ob_WartNetto; }
            set { ob_WartNetto = value; }
        }
       public decimal Ob_WartVat
        {
            get { return ob_WartVat; }
            set { ob_WartVat = value; }
        }
       public decimal Ob_WartBrutto
        {
            get { return ob_WartBrutto; }
            set { ob_WartBrutto = value; }
        }
       public int Ob_VatId
        {
            get { return ob_VatId; }
            set { ob_VatId = value; }
        }
       public decimal Ob_VatProc
        {
            get { return ob_VatProc; }
            set { ob_VatProc = value; }
        }
       public DateTime Ob_Termin
        {
            get { return ob_Termin; }
            set { ob_Termin = value; }
        }
       public int Ob_MagId
        {
            get { return ob_MagId; }
            set { ob_MagId = value; }
        }
       public string Ob_NumerSeryjny
        {
            get { return ob_NumerSeryjny; }
            set { ob_NumerSeryjny = value; }
        }
       public string Ob_TowKodCN
       {
           get { return ob_TowKodCN; }
           set { ob_TowKodCN = value; }
       }
       public string Ob_TowPkwiu
       {
           get { return ob_TowPkwiu; }
           set { ob_TowPkwiu = value; }
       }
       public bool Rezerwuj
        {
            get { return rezerwuj; }
            set { rezerwuj = value; }
        }
       public bool CNnPKWIuCodes
       {
           get { return cNnPKWIuCodes; }
           set { cNnPKWIuCodes = value; }
       }
        #endregion

        #region Methods

       /// <summary>
       /// Raises the reservation for warehouse ob_MagId and product ob_TowId by ob_Ilosc, not
       /// ob_IloscMag; for example, ob_Ilosc 5 sends Delta 5 and ob_Ilosc -2 sends Delta -2.
       /// </summary>
       private bool Rezerwacja()
       {
           bool aRetVal = false;
           try
           {


               SqlCommand proc = new SqlCommand("spSub_DokRezerwZwieksz", conn);
               proc.CommandType = System.Data.CommandType.StoredProcedure;
               // Runs inside the same transaction as the insert, so rolling it back undoes both.
               proc.Transaction = trans;
               proc.Parameters.Add("@MagId", System.Data.SqlDbType.Int).Value = ob_MagId;
               proc.Parameters.Add("@TowId", System.Data.SqlDbType.Int).Value = ob_TowId;
               proc.Parameters.Add("@Delta", System.Data.SqlDbType.Money).Value = ob_Ilosc;
               proc.ExecuteNonQuery();
               aRetVal = true;
           }
           catch (Exception ex)
           {
               aRetVal = false;
               errMsg = ex.Message;
           }

           return aRetVal;

       }
       /// <summary>
       /// Returns true only when the insert and any required reservation both succeed.
       /// </summary>
       public virtual bool Dodaj()
        {
            bool aRetVal = true;
            try
            {
                string cmd = string.Empty;
                if (CNnPKWIuCodes)
                {
                    // ob_DoId, ob_Status and ob_Termin are written as NULL. The CASE expressions
                    // turn zero ids into NULL (ob_DokMagId 0 gives NULL), and an ob_Opis whose LEN
                    // is 0, which includes an all-space string because LEN ignores trailing
                    // spaces, is stored as ''. ob_KategoriaId is the product's
                    // tw_DomyslnaKategoria, or NULL when no tw__Towar row has that id.
                    cmd =   "INSERT INTO [dok_Pozycja] "
                  + "([ob_Id],[ob_DoId],[ob_Znak],[ob_Status],[ob_DokHanId],"
                 + " [ob_DokMagId],[ob_TowId],[ob_TowRodzaj],[ob_Opis],[ob_DokHanLp],[ob_DokMagLp],[ob_Ilosc],[ob_IloscMag],"
                + " [ob_Jm],[ob_CenaMag],[ob_CenaWaluta],[ob_CenaNetto],[ob_CenaBrutto],[ob_Rabat],[ob_WartMag],[ob_WartNetto],"
                + " [ob_WartVat],[ob_WartBrutto],[ob_VatId],[ob_VatProc],[ob_Termin],[ob_MagId],[ob_NumerSeryjny],[ob_TowKodCN],"
                + " [ob_TowPkwiu], [ob_KategoriaId] "
                + " ) VALUES (@ob_Id,NULL,@ob_Znak,NULL,case when @ob_DokHanId=0 then NULL else @ob_DokHanId end,"
                + " case when @ob_DokMagId=0 then NULL else @ob_DokMagId end, case when @ob_TowId=0 then null else @ob_TowId end "
                + ",@ob_TowRodzaj,case when LEN(@ob_Opis)=0 then '' else @ob_Opis end "
                + ",@ob_DokHanLp,@ob_DokMagLp,@ob_Ilosc,@ob_IloscMag,"
                + " @ob_Jm,@ob_CenaMag,@ob_CenaWaluta,@ob_CenaNetto,@ob_CenaBrutto,@ob_Rabat,@ob_WartMag,@ob_WartNetto,"
                + " @ob_WartVat,@ob_WartBrutto,@ob_VatId,@ob_VatProc,NULL,@ob_MagId,@ob_NumerSeryjny,@ob_TowKodCN,"
                + " @ob_TowPkwiu, (Select TOP 1 tw_DomyslnaKategoria from tw__Towar Where tw_Id=@ob_TowId))";
                }
                else
                {
                    // The same insert without the CN and PKWiU columns, so this variant has no
                    // placeholders for them.
                    cmd = "INSERT INTO [dok_Pozycja] "
                   + "([ob_Id],[ob_DoId],[ob_Znak],[ob_Status],[ob_DokHanId],"
                  + " [ob_DokMagId],[ob_TowId],[ob_TowRodzaj],[ob_Opis],[ob_DokHanLp],[ob_DokMagLp],[ob_Ilosc],[ob_IloscMag],"
                 + " [ob_Jm],[ob_CenaMag],[ob_CenaWaluta],[ob_CenaNetto],[ob_CenaBrutto],[ob_Rabat],[ob_WartMag],[ob_WartNetto],"
                 + " [ob_WartVat],[ob_WartBrutto],[ob_VatId],[ob_VatProc],[ob_Termin],[ob_MagId],[ob_NumerSeryjny], [ob_KategoriaId]) VALUES (@ob_Id,NULL,@ob_Znak,NULL,case when @ob_DokHanId=0 then NULL else @ob_DokHanId end,"
                 + " case when @ob_DokMagId=0 then NULL else @ob_DokMagId end, case when @ob_TowId=0 then null else @ob_TowId end "
                 + ",@ob_TowRodzaj,case when LEN(@ob_Opis)=0 then '' else @ob_Opis end "
                 + ",@ob_DokHanLp,@ob_DokMagLp,@ob_Ilosc,@ob_IloscMag,"
                 + " @ob_Jm,@ob_CenaMag,@ob_CenaWaluta,@ob_CenaNetto,@ob_CenaBrutto,@ob_Rabat,@ob_WartMag,@ob_WartNetto,"
                 + " @ob_WartVat,@ob_WartBrutto,@ob_VatId,@ob_VatProc,NULL,@ob_MagId,@ob_NumerSeryjny, (Select TOP 1 tw_DomyslnaKategoria from tw__Towar Where tw_Id=@ob_TowId))";
                }
                SqlCommand proc = new SqlCommand(cmd, conn);
                proc.Transaction = trans;
                proc.Parameters.Add("@ob_Id", System.Data.SqlDbType.Int).Value = ob_Id; 
                proc.Parameters.Add("@ob_Znak", System.Data.SqlDbType.VarChar).Value = ob_Znak; 
                proc.Parameters.Add("@ob_DokHanId", System.Data.SqlDbType.Int).Value = ob_DokHanId; 
                proc.Parameters.Add("@ob_DokMagId", System.Data.SqlDbType.Int).Value = ob_DokMagId; 
                proc.Parameters.Add("@ob_TowId", System.Data.SqlDbType.Int).Value = ob_TowId; 
                proc.Parameters.Add("@ob_TowRodzaj", System.Data.SqlDbType.Int).Value = ob_TowRodzaj; 
                proc.Parameters.Add("@ob_Opis", System.Data.SqlDbType.VarChar).Value = ob_Opis; 
                proc.Parameters.Add("@ob_DokHanLp", System.Data.SqlDbType.Int).Value = ob_DokHanLp; 
                proc.Parameters.Add("@ob_DokMagLp", System.Data.SqlDbType.Int).Value = ob_DokMagLp; 
                proc.Parameters.Add("@ob_Ilosc", System.Data.SqlDbType.Money).Value = ob_Ilosc;
                proc.Parameters.Add("@ob_IloscMag", System.Data.SqlDbType.Money).Value = ob_IloscMag;
                // The unit is cut to 10 characters to fit the VarChar(10) parameter, so a
                // 12-character unit loses its last two; a null ob_Jm throws here and makes Dodaj
                // return false.
                if(ob_Jm.Length>10)
                    proc.Parameters.Add("@ob_Jm", System.Data.SqlDbType.VarChar,10).Value = ob_Jm.Substring(0,10); 
                else
                    proc.Parameters.Add("@ob_Jm", System.Data.SqlDbType.VarChar, 10).Value = ob_Jm; 
                proc.Parameters.Add("@ob_CenaMag", System.Data.SqlDbType.Money).Value = ob_CenaMag; 
                proc.Parameters.Add("@ob_CenaWaluta", System.Data.SqlDbType.Money).Value = ob_CenaWaluta; 
                proc.Parameters.Add("@ob_CenaNetto", System.Data.SqlDbType.Money).Value = ob_CenaNetto; 
                proc.Parameters.Add("@ob_CenaBrutto", System.Data.SqlDbType.Money).Value = ob_CenaBrutto; 
                proc.Parameters.Add("@ob_Rabat", System.Data.SqlDbType.Money).Value = ob_Rabat; 
                proc.Parameters.Add("@ob_WartMag", System.Data.SqlDbType.Money).Value = ob_WartMag; 
                proc.Parameters.Add("@ob_WartNetto", System.Data.SqlDbType.Money).Value = ob_WartNetto; 
                proc.Parameters.Add("@ob_WartVat", System.Data.SqlDbType.Money).Value = ob_WartVat; 
                proc.Parameters.Add("@ob_WartBrutto", System.Data.SqlDbType.Money).Value = ob_WartBrutto;
                proc.Parameters.Add("@ob_VatId", System.Data.SqlDbType.Int).Value = ob_VatId;
                proc.Parameters.Add("@ob_VatProc", System.Data.SqlDbType.Money).Value = ob_VatProc; 
                proc.Parameters.Add("@ob_MagId", System.Data.SqlDbType.Int).Value = ob_MagId; 
                proc.Parameters.Add("@ob_NumerSeryjny", System.Data.SqlDbType.VarChar).Value = ob_NumerSeryjny;
                // These parameters are added only for the variant whose SQL refers to them.
                if (CNnPKWIuCodes)
                {
                    proc.Parameters.Add("@ob_TowKodCN", System.Data.SqlDbType.VarChar).Value = ob_TowKodCN;
                    proc.Parameters.Add("@ob_TowPkwiu", System.Data.SqlDbType.VarChar).Value = ob_TowPkwiu;
                }
                
                
                // If the insert throws, control goes straight to the catch and no reservation is
                // attempted.
                proc.ExecuteNonQuery();
                // Only kinds 1 and 8 with rezerwuj set get a reservation, and the result then
                // follows Rezerwacja; if it fails, the row is already inserted in the transaction,
                // so a caller that sees false must roll back to remove it.
                if((this.ob_TowRodzaj==1 || this.ob_TowRodzaj==8) &&  rezerwuj)
                {
                    if(Rezerwacja())
                    aRetVal = true;
                    else
                    aRetVal = false;
                }
                else
                    aRetVal = true;

            }
            catch (Exception ex)
            {
                // The exception is swallowed; the caller sees only false and the message in
                // ErrMsg.
                errMsg = ex.Message;
                aRetVal = false;
            }
            return aRetVal;
        }
        #endregion
    }
}
