/*
 * Maintains tw_CechaTw rows, each pairing a cht_IdTowar value with a cht_IdCecha value, and finds
 * sl_CechaTw ids whose ctw_Nazwa starts with a built prefix. Callers set Conn and Transaction,
 * fill Id, IdTowar and IdCecha, then call an operation, which reads those fields as parameters.
 * Insert, update and the pair check each come in two forms: one builds a new command per call, the
 * other reuses a command built once by Prepare. Operations catch every exception and report it as
 * false or 0, keeping the message in ErrMsg.
 */
using System.Data;
using System.Data.SqlClient;

namespace subiekt_api.pro
{
    public class Cecha
    {
        #region Klasy prywatne
        /// <summary>
        /// A bare connection object; no command can run until Conn is replaced or this one is
        /// configured and opened.
        /// </summary>
        private SqlConnection conn = new SqlConnection();
        /// <summary>
        /// Null unless set; each command is enlisted in whatever this holds at the moment the
        /// command is built.
        /// </summary>
        private SqlTransaction transaction;
        /// <summary>
        /// Holds the last failure message; nothing clears it, so after a success it may still show
        /// an earlier error.
        /// </summary>
        private string errMsg = string.Empty;
        private int cht_id = 0;
        private int cht_idtowar = 0;
        private int cht_idcecha = 0;
        /// <summary>
        /// These four start empty and are rebuilt by Prepare; the ...Prepare methods look their
        /// parameters up by name, so calling them before Prepare fails the lookup and returns false
        /// or 0.
        /// </summary>
        private SqlCommand addCmd = new SqlCommand();
        private SqlCommand updCmd = new SqlCommand();
        private SqlCommand sprCmd = new SqlCommand();
        private SqlCommand szukajCmd = new SqlCommand();
        #endregion Klasy prywatne
        public SqlConnection Conn
        {
            get { return conn; }
            set { conn = value; }
        }
        public SqlTransaction Transaction { get { return transaction; } set { transaction = value; } }
        public string ErrMsg
        {
            get { return errMsg; }
        }
        public int Id
        {
            get { return cht_id; }
            set { cht_id = value; }
        }
        public int IdTowar
        {
            get { return cht_idtowar; }
            set { cht_idtowar = value; }
        }
        public int IdCecha
        {
            get { return cht_idcecha; }
            set { cht_idcecha = value; }
        }
        /// <summary>
        /// Builds and prepares the insert, update, count and lookup commands on the current Conn,
        /// which has to be open for Prepare to succeed. The commands keep the Transaction set at
        /// this moment, so set it first; a later change does not reach them. Each block catches its
        /// own error, so one failing command does not stop the rest, and ErrMsg keeps only the last
        /// message.
        /// </summary>
        public void Prepare()
        {
            string zapytanieSql = @"Insert tw_CechaTw (cht_Id,cht_IdTowar,cht_IdCecha) Values (@cht_id,@cht_idtowar,@cht_idcecha)";
            try
            {
                this.addCmd = new SqlCommand(zapytanieSql, this.Conn);
                this.addCmd.Parameters.Add("@cht_id", SqlDbType.Int);
                this.addCmd.Parameters.Add("@cht_idtowar", SqlDbType.Int);
                this.addCmd.Parameters.Add("@cht_idcecha", SqlDbType.Int);
                this.addCmd.Transaction = transaction;
                this.addCmd.Prepare();
            }
            catch (System.Exception msg)
            {
                this.errMsg = msg.Message;
            }
            zapytanieSql = @"Update tw_CechaTw set cht_idtowar=@cht_idtowar,cht_idcecha=@cht_idcecha Where cht_id=@cht_id";
            try
            {
                this.updCmd = new SqlCommand(zapytanieSql, this.Conn);
                this.updCmd.Parameters.Add("@cht_id", SqlDbType.Int);
                this.updCmd.Parameters.Add("@cht_idtowar", SqlDbType.Int);
                this.updCmd.Parameters.Add("@cht_idcecha", SqlDbType.Int);
                this.updCmd.Transaction = transaction;
                this.updCmd.Prepare();
            }
            catch (System.Exception msg)
            {
                this.errMsg = msg.Message;
            }
            zapytanieSql = "Select Count(*) from tw_CechaTw Where cht_idtowar=@cht_idtowar and cht_idcecha=@cht_idcecha";
            try
            {
                this.sprCmd = new SqlCommand(zapytanieSql, this.Conn);
                this.sprCmd.Transaction = transaction;
                this.sprCmd.Parameters.Add("@cht_idtowar", System.Data.SqlDbType.BigInt);
                this.sprCmd.Parameters.Add("@cht_idcecha", System.Data.SqlDbType.BigInt);
                this.sprCmd.Prepare();
            }
            catch (System.Exception msg)
            {
                this.errMsg = msg.Message;
            }

            // @ile must equal the length of @Nazwa so that Left cuts exactly the compared number
            // of leading characters; the Znajdz methods always set both together.
            zapytanieSql = "Select ctw_Id from sl_CechaTw Where Left(ctw_Nazwa,@ile)=@Nazwa";
            try
            {
                this.szukajCmd = new SqlCommand(zapytanieSql, this.Conn);
                this.szukajCmd.Parameters.Add("@ile", SqlDbType.Int);
                this.szukajCmd.Parameters.Add("@Nazwa", SqlDbType.VarChar, 255);
                this.szukajCmd.Transaction = transaction;
                this.szukajCmd.Prepare();
            }
            catch (System.Exception msg)
            {
                this.errMsg = msg.Message;
            }
        }
        /// <summary>
        /// Inserts one row through a new command built on each call, so it needs no Prepare and
        /// uses the Transaction in effect now. The local addCmd hides the field, which stays
        /// untouched. Any exception returns false with its message in ErrMsg.
        /// </summary>
        public bool Dodaj()
        {
            bool rs = true;
            string zapytanieSql = @"Insert tw_CechaTw (cht_Id,cht_IdTowar,cht_IdCecha) Values (@cht_id,@cht_idtowar,@cht_idcecha)";
            try
            {
                SqlCommand addCmd = new SqlCommand(zapytanieSql, this.Conn);
                addCmd.Parameters.Add("@cht_id", SqlDbType.Int).Value = cht_id;
                addCmd.Parameters.Add("@cht_idtowar", SqlDbType.Int).Value = cht_idtowar;
                addCmd.Parameters.Add("@cht_idcecha", SqlDbType.Int).Value = cht_idcecha;
                addCmd.Transaction = transaction;
                addCmd.ExecuteNonQuery();
                rs = true;
            }
            catch (System.Exception msg)
            {
                errMsg = msg.Message;
                rs = false;
            }
            return rs;
        }
        /// <summary>
        /// Same insert as Dodaj, but only the parameter values are refreshed on the prepared
        /// command, which runs in the transaction bound when Prepare was called.
        /// </summary>
        public bool DodajPrepare()
        {
            bool rs = true;
            try
            {
                this.addCmd.Parameters["@cht_id"].Value = cht_id;
                this.addCmd.Parameters["@cht_idtowar"].Value = cht_idtowar;
                this.addCmd.Parameters["@cht_idcecha"].Value = cht_idcecha;
                this.addCmd.ExecuteNonQuery();
                rs = true;
            }
            catch (System.Exception msg)
            {
                errMsg = msg.Message;
                rs = false;
            }
            return rs;
        }
        /// <summary>
        /// Sets cht_idtowar and cht_idcecha on the row whose cht_id equals Id; when no row matches,
        /// nothing changes and true is still returned, since the affected row count is not read.
        /// </summary>
        public bool ZmienPrepare()
        {
            bool rs = true;
            try
            {
                this.updCmd.Parameters["@cht_id"].Value = cht_id;
                this.updCmd.Parameters["@cht_idtowar"].Value = cht_idtowar;
                this.updCmd.Parameters["@cht_idcecha"].Value = cht_idcecha;
                this.updCmd.ExecuteNonQuery();
                rs = true;
            }
            catch (System.Exception msg)
            {
                errMsg = msg.Message;
                rs = false;
            }
            return rs;
        }
        /// <summary>
        /// Per-call counterpart of ZmienPrepare with the same result, true whenever no exception
        /// occurs.
        /// </summary>
        public bool Zmien()
        {
            bool rs = true;
            string zapytanieSql = @"Update tw_CechaTw set cht_idtowar=@cht_idtowar,cht_idcecha=@cht_idcecha Where cht_id=@cht_id";
            try
            {
                SqlCommand updCmd = new SqlCommand(zapytanieSql, this.Conn);
                updCmd.Parameters.Add("@cht_id", SqlDbType.Int).Value = cht_id;
                updCmd.Parameters.Add("@cht_idtowar", SqlDbType.Int).Value = cht_idtowar;
                updCmd.Parameters.Add("@cht_idcecha", SqlDbType.Int).Value = cht_idcecha;
                updCmd.Transaction = transaction;
                updCmd.ExecuteNonQuery();
                rs = true;
            }
            catch (System.Exception msg)
            {
                errMsg = msg.Message;
                rs = false;
            }
            return rs;
        }
        /// <summary>
        /// True when at least one row pairs IdTowar with IdCecha; Id is not used. The count is
        /// turned into text and parsed as long. False means either no such row or an error, so a
        /// caller must check ErrMsg to tell them apart.
        /// </summary>
        public bool Sprawdz()
        {
            bool rs = true;
            string zapytanieSql = "Select Count(*) from tw_CechaTw Where cht_idtowar=@cht_idtowar and cht_idcecha=@cht_idcecha  ";
            try
            {
                SqlCommand sprCmd = new SqlCommand(zapytanieSql, this.Conn);
                sprCmd.Transaction = transaction;
                sprCmd.Parameters.Add("@cht_idtowar", System.Data.SqlDbType.BigInt).Value = cht_idtowar;
                sprCmd.Parameters.Add("@cht_idcecha", System.Data.SqlDbType.BigInt).Value = cht_idcecha;
                if (long.Parse(sprCmd.ExecuteScalar().ToString()) > 0)
                    rs = true;
                else rs = false;
            }
            catch (System.Exception msg)
            {
                errMsg = msg.Message;
                rs = false;
            }
            return rs;
        }
        /// <summary>
        /// Same test as Sprawdz, run on the command built by Prepare.
        /// </summary>
        public bool SprawdzPrepare()
        {
            bool rs = true;
            try
            {
                this.sprCmd.Parameters["@cht_idtowar"].Value = cht_idtowar;
                this.sprCmd.Parameters["@cht_idcecha"].Value = cht_idcecha;
                if (long.Parse(this.sprCmd.ExecuteScalar().ToString()) > 0)
                    rs = true;
                else rs = false;
            }
            catch (System.Exception msg)
            {
                errMsg = msg.Message;
                rs = false;
            }
            return rs;
        }
        public int ZnajdzPrepare(int _kategoria)
        {
            int rs = 0;
            try
            {
                this.szukajCmd.Parameters["@ile"].Value = _kategoria.ToString().Length + 5;
                this.szukajCmd.Parameters["@Nazwa"].Value = string.Format("kat:{0}:", _kategoria.ToString());
                object ret = this.szukajCmd.ExecuteScalar();
                if (ret != null)
                    rs = int.Parse(ret.ToString());
                else rs = 0;
            }
            catch (System.Exception msg)
            {
                errMsg = msg.Message;
                rs = 0;
            }
            return rs;
        }
        public int ZnajdzPrepare2(int _identyfikator, string _prefix)
        {
            int rs = 0;
            try
            {
                this.szukajCmd.Parameters["@ile"].Value = _identyfikator.ToString().Length + _prefix.Length + 2;
                this.szukajCmd.Parameters["@Nazwa"].Value = string.Format("{0}:{1}:", _prefix, _identyfikator.ToString());
                rs = int.Parse(this.szukajCmd.ExecuteScalar().ToString());

            }
            catch (System.Exception msg)
            {
                errMsg = msg.Message;
                rs = 0;
            }
            return rs;
        }
        public int ZnajdzPrepare2(string _wartosc, string _prefix, string _parametr)
        {
            int rs = 0;
            try
            {
                this.szukajCmd.Parameters["@ile"].Value = _wartosc.Length + _prefix.Length + _parametr.Length + 2;
                this.szukajCmd.Parameters["@Nazwa"].Value = string.Format("{0}:{2}:{1}", _prefix, _wartosc, _parametr);
                rs = int.Parse(this.szukajCmd.ExecuteScalar().ToString());

            }
            catch (System.Exception msg)
            {
                errMsg = msg.Message;
                rs = 0;
            }
            return rs;
        }
        public int ZnajdzPrepare(int _kategoria, string _cyfra)
        {
            int rs = 0;
            try
            {
                this.szukajCmd.Parameters["@ile"].Value = _kategoria.ToString().Length + _cyfra.Length + 5;
                this.szukajCmd.Parameters["@Nazwa"].Value = string.Format("kat{1}:{0}:", _kategoria.ToString(), _cyfra);
                rs = int.Parse(this.szukajCmd.ExecuteScalar().ToString());

            }
            catch (System.Exception msg)
            {
                errMsg = msg.Message;
                rs = 0;
            }
            return rs;
        }
        /// <summary>
        /// Matches by the IdTowar and IdCecha pair, not by Id, so every row with that pair goes;
        /// deleting nothing still returns true.
        /// </summary>
        public bool Usun()
        {
            bool rs = true;
            string zapytanieSql = "Delete from tw_CechaTw Where cht_idtowar=@cht_idtowar and cht_idcecha=@cht_idcecha  ";
            try
            {
                using (SqlCommand addCmd = new SqlCommand(zapytanieSql, this.Conn))
                {
                    addCmd.Transaction = transaction;
                    addCmd.Parameters.Add("@cht_idtowar", System.Data.SqlDbType.BigInt).Value = cht_idtowar;
                    addCmd.Parameters.Add("@cht_idcecha", System.Data.SqlDbType.BigInt).Value = cht_idcecha;
                    addCmd.ExecuteNonQuery();
                    rs = true;
                }
            }
            catch (System.Exception msg)
            {
                errMsg = msg.Message;
                rs = false;
            }
            return rs;
        }
        /// <summary>
        /// Ignores the fields and removes, for every cht_IdTowar, the rows whose cht_idcecha points
        /// at an sl_CechaTw name beginning with "kat:"; the sl_CechaTw entries stay. Same effect as
        /// UsunMasowo("kat").
        /// </summary>
        public bool UsunMasowo()
        {
            bool rs = true;
            string zapytanieSql = "Delete from tw_CechaTw Where cht_idcecha in (Select ctw_Id from sl_CechaTw Where Left(ctw_Nazwa,4)='kat:')";
            try
            {
                using (SqlCommand addCmd = new SqlCommand(zapytanieSql, this.Conn))
                {
                    addCmd.Transaction = transaction;
                    addCmd.ExecuteNonQuery();
                    rs = true;
                }
            }
            catch (System.Exception msg)
            {
                errMsg = msg.Message;
                rs = false;
            }
            return rs;
        }

        public bool UsunMasowo(string _prefix)
        {
            bool rs = true;
            string zapytanieSql = "Delete from tw_CechaTw Where cht_idcecha in (Select ctw_Id from sl_CechaTw Where Left(ctw_Nazwa,@ile)=@cecha)";
            string prefix = string.Format("{0}:", _prefix);
            try
            {
                using (SqlCommand addCmd = new SqlCommand(zapytanieSql, this.Conn))
                {
                    addCmd.Transaction = transaction;
                    addCmd.Parameters.Add("@cecha", SqlDbType.NVarChar, 50).Value = prefix;
                    addCmd.Parameters.Add("@ile", SqlDbType.Int).Value = prefix.Length;
                    addCmd.ExecuteNonQuery();
                    rs = true;
                }
            }
            catch (System.Exception msg)
            {
                errMsg = msg.Message;
                rs = false;
            }
            return rs;
        }
        /// <summary>
        /// Deletes the tw_CechaTw rows first and the sl_CechaTw entry second, so no row is left
        /// pointing at a removed id. If the first statement throws, the second never runs; if the
        /// second throws, the first has already run and is undone only if the caller rolls back
        /// Transaction. True only when both ran.
        /// </summary>
        public bool UsunCeche(int cecha)
        {
            bool rs = false;
            string[] zapytanie =
            {
                "Delete from tw_CechaTw Where cht_idcecha=@cecha" ,
                "Delete from [sl_CechaTw] Where ctw_Id=@cecha"  
            };
            try
            {
                foreach (string zap in zapytanie)
                {
                    using (SqlCommand addCmd = new SqlCommand(zap, this.Conn))
                    {
                        addCmd.Transaction = transaction;
                        addCmd.Parameters.Add("@cecha", SqlDbType.NVarChar, 50).Value = cecha;
                        addCmd.ExecuteNonQuery();
                        rs = true;
                    }
                }
            }
            catch (System.Exception msg)
            {
                errMsg = msg.Message;
                rs = false;
            }
            return rs;
        }
        /// <summary>
        /// Same as UsunMasowo(string) but limited to rows whose cht_IdTowar equals _produkt; the
        /// IdTowar field is not used.
        /// </summary>
        public bool UsunMasowoProdukt(string _prefix, int _produkt)
        {
            bool rs = true;
            string zapytanieSql = "Delete from tw_CechaTw Where cht_IdTowar=@produkt and cht_idcecha in (Select ctw_Id from sl_CechaTw Where Left(ctw_Nazwa,@ile)=@cecha)";
            string prefix = string.Format("{0}:", _prefix);
            try
            {
                using (SqlCommand addCmd = new SqlCommand(zapytanieSql, this.Conn))
                {
                    addCmd.Transaction = transaction;
                    addCmd.Parameters.Add("@cecha", SqlDbType.NVarChar, 50).Value = prefix;
                    addCmd.Parameters.Add("@ile", SqlDbType.Int).Value = prefix.Length;
                    addCmd.Parameters.Add("@produkt", SqlDbType.Int).Value = _produkt;
                    addCmd.ExecuteNonQuery();
                    rs = true;
                }
            }
            catch (System.Exception msg)
            {
                errMsg = msg.Message;
                rs = false;
            }
            return rs;
        }
    }
}
