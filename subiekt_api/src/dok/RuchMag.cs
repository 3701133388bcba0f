/*
 * Records warehouse movements for one goods item in SQL Server tables and stored procedures, using
 * one connection and transaction that the caller supplies through Conn and Trans before any method
 * runs. The fields hold one movement row. Dodaj inserts that row into dok_MagRuch and
 * Zwieksz_stany raises stock. Stan_Zmniejsz2 lowers stock, then calls RuchDlaTowaru_pa, which
 * takes quantity from earlier lots in the order the procedure returns them, prices the issue and
 * writes that value to the position and its document. Because RuchDlaTowaru_pa overwrites several
 * movement fields, the order of calls on one instance matters. Each method catches its exception,
 * stores the message in ErrMsg and returns false instead of throwing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Linq;

namespace subiekt_api.dok
{
    /// <summary>
    /// One instance carries a single movement, and every command reads its fields. RuchDlaTowaru_pa
    /// rewrites Mr_Cena, Mr_SeriaId and Mr_DoId while it walks the lots.
    /// </summary>
    public class ruchMag
    {
        /// <summary>
        /// Starts as an unopened, unconfigured connection. The Conn setter replaces it, and each
        /// command uses whatever connection is set at the moment it is built.
        /// </summary>
        SqlConnection conn = new SqlConnection();
        /// <summary>
        /// Attached to every command, so all inserts and procedure calls made by one instance
        /// commit or roll back with the caller's transaction.
        /// </summary>
        SqlTransaction trans;
        /// <summary>
        /// Written only on failure and never cleared, so after a later success it still holds the
        /// last error.
        /// </summary>
        string errMsg = string.Empty;
        int mr_Id;
        int mr_DoId;
        int mr_SeriaId;
        int mr_PozId;
        int mr_TowId;
        /// <summary>
        /// Nullable. Null is sent as DBNull to the insert and to the procedures, and Dodaj also
        /// turns 0 into NULL inside its SQL.
        /// </summary>
        int? mr_MagId;
        DateTime mr_Data = DateTime.Today; //Date Column
        decimal mr_Ilosc;
        decimal mr_Pozostalo;
        decimal mr_Cena;
        /// <summary>
        /// Stays at DateTime.MinValue unless set, and Dodaj stores that as NULL.
        /// </summary>
        DateTime mr_Termin;

		public int TypDokumentu { get; set; }

        private decimal cena_magazynowa;
        /// <summary>
        /// Cena magazynowa na podstawie spSub_RuchDlaTowaru_pa
        /// </summary>
        public decimal Cena_magazynowa
        {
            get { return cena_magazynowa; }
            set { cena_magazynowa = value; }
        }
        private decimal wartosc_magazynowa;
        /// <summary>
        /// Wartosc magazynowa na podstawie spSub_RuchDlaTowaru_pa
        /// </summary>
        public decimal Wartosc_magazynowa
        {
            get { return wartosc_magazynowa; }
            set { wartosc_magazynowa = value; }
        }
        public int PrzeniesDoMagazynu { get; set; }
        /// <summary>
        /// Ustawia polaczenie bazodanowe
        /// </summary>
        public System.Data.SqlClient.SqlConnection Conn { set { conn = value; } }
        /// <summary>
        /// Ustawia transakcje SQL
        /// </summary>
        public System.Data.SqlClient.SqlTransaction Trans { set { trans = value; } }
        /// <summary>
        /// Zwraca informacje o bledzie
        /// </summary>
		public string ErrMsg { get { return errMsg; } }
        /// <summary>
        /// Identyfikator
        /// </summary>
        public int Mr_Id { get { return mr_Id; } set { mr_Id = value; } }
        /// <summary>
        /// Identyfikator
        /// </summary>
		public int Mr_DoId { get { return mr_DoId; } set { mr_DoId = value; } }
        /// <summary>
        /// Identyfikator
        /// </summary>
		public int Mr_SeriaId { get { return mr_SeriaId; } set { mr_SeriaId = value; } }
        /// <summary>
        /// Identyfikator
        /// </summary>
		public int Mr_PozId { get { return mr_PozId; } set { mr_PozId = value; } }
        /// <summary>
        /// Identyfikator
        /// </summary>
		public int Mr_TowId { get { return mr_TowId; } set { mr_TowId = value; } }
        /// <summary>
        /// Identyfikator
        /// </summary>
		public int? Mr_MagId { get { return mr_MagId; } set { mr_MagId = value; } }
        /// <summary>
        /// Data
        /// </summary>
		public DateTime Mr_Data { get { return mr_Data; } set { mr_Data = value; } }
        /// <summary>
        /// Ilosc
        /// </summary>
		public decimal Mr_Ilosc { get { return mr_Ilosc; } set { mr_Ilosc = value; } }
        /// <summary>
        /// Pozostalo
        /// </summary>
		public decimal Mr_Pozostalo { get { return mr_Pozostalo; } set { mr_Pozostalo = value; } }
        /// <summary>
        /// Cena
        /// </summary>
		public decimal Mr_Cena { get { return mr_Cena; } set { mr_Cena = value; } }
        /// <summary>
        /// Termin
        /// </summary>
		public DateTime Mr_Termin { get { return mr_Termin; } set { mr_Termin = value; } }
        /// <summary>
        /// Konstruktor klasy
        /// </summary>
        public ruchMag()
        {
            // Both results start at zero and only RuchDlaTowaru_pa fills them.
            cena_magazynowa = 0;
            wartosc_magazynowa = 0;
        }
        /// <summary>
        /// Dodaje rekord do dok_MagRuch
        /// </summary>
        /// <returns>true - Zapisano</returns>
        public bool Dodaj()
        {
            bool ret = true;
            try
            {
                // The CASE expressions store NULL for a zero document id or warehouse id, so
                // callers can pass 0 to mean none.
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("INSERT INTO [dok_MagRuch] " +
                        "([mr_Id],[mr_DoId],[mr_SeriaId],[mr_PozId],[mr_TowId], " +
                        "[mr_MagId],[mr_Data],[mr_Ilosc],[mr_Pozostalo],[mr_Cena],[mr_Termin]) " +
                        "VALUES (@mr_Id, case when @mr_DoId=0 then NULL else @mr_DoId end ,@mr_SeriaId,@mr_PozId,@mr_TowId,case when @mr_MagId=0 then NULL else @mr_MagId end, @mr_Data,@mr_Ilosc,@mr_Pozostalo,@mr_Cena, @mr_Termin)", conn);

                cmd.Transaction = trans;

                cmd.Parameters.Add("@mr_Id", SqlDbType.Int).Value = Mr_Id;
                cmd.Parameters.Add("@mr_DoId", SqlDbType.Int).Value = Mr_DoId;
                cmd.Parameters.Add("@mr_SeriaId", SqlDbType.Int).Value = Mr_SeriaId;
                cmd.Parameters.Add("@mr_PozId", SqlDbType.Int).Value = Mr_PozId;
                cmd.Parameters.Add("@mr_TowId", SqlDbType.Int).Value = Mr_TowId;
                // A null warehouse id is bound as an untyped DBNull. A value is bound as Int and
                // still becomes NULL through the CASE when it is 0.
                if (Mr_MagId == null)
                {
                    cmd.Parameters.AddWithValue("@mr_MagId", System.DBNull.Value);
                }
                else
                {
                    cmd.Parameters.Add("@mr_MagId", SqlDbType.Int).Value = Mr_MagId;
                }
                cmd.Parameters.Add("@mr_Data", SqlDbType.DateTime).Value = Mr_Data;
                cmd.Parameters.Add("@mr_Ilosc", SqlDbType.Money).Value = Mr_Ilosc;
                cmd.Parameters.Add("@mr_Pozostalo", SqlDbType.Money).Value = Mr_Pozostalo;
                cmd.Parameters.Add("@mr_Cena", SqlDbType.Money).Value = Mr_Cena;
                // SQL Server datetime cannot hold years before 1753, and the unset default is year
                // 1. Any date before 1950 is therefore written as NULL instead of failing the
                // insert.
                if (Mr_Termin.Year >= 1950)
                {
                    cmd.Parameters.Add("@mr_Termin", SqlDbType.DateTime).Value = Mr_Termin;
                }
                else
                {
                    cmd.Parameters.AddWithValue("@mr_Termin", System.DBNull.Value); ;
                }

                // Any failure here, such as a closed connection or a transaction that does not
                // match it, lands in errMsg through the catch below.
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Aktualizuje stany magazynowe
        /// </summary>
        /// <returns>true - Zaktualizowano stany magazynowe</returns>
        public bool Zwieksz_stany()
        {
            bool ret = true;
            try
            {

                // Raises stock for the item in the warehouse by mr_Ilosc. Unlike Stan_Zmniejsz2,
                // it prices no lots afterwards.
                SqlCommand cmd = new SqlCommand("spSub_StanZwieksz", conn);
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.StoredProcedure;

                // A null warehouse id is sent as DBNull in the typed parameter.
                cmd.Parameters.Add("@MagId", SqlDbType.Int).Value = (object)mr_MagId ?? System.DBNull.Value;
                cmd.Parameters.Add("@TowId", SqlDbType.Int).Value = mr_TowId;
                cmd.Parameters.Add("@Delta", SqlDbType.Money).Value = mr_Ilosc;

                cmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Aktualizuje stany magazynowe
        /// </summary>
        /// <returns>true - Zaktualizowano stany magazynowe</returns>
        public bool Stan_Zmniejsz2()
        {
            bool ret = true;
            try
            {

                // Lowers stock first, then prices the issue from lots. Both steps run in the same
                // transaction, so the caller can roll back the stock change if pricing fails.
                SqlCommand cmd = new SqlCommand("spSub_StanZmniejsz2", conn);
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.StoredProcedure;

                if(mr_MagId == null)
                {
                    cmd.Parameters.AddWithValue("@MagId", System.DBNull.Value);
                }
                else
                {
                    cmd.Parameters.Add("@MagId", SqlDbType.Int).Value = mr_MagId;
                }
                cmd.Parameters.Add("@TowId", SqlDbType.Int).Value = mr_TowId;
                cmd.Parameters.Add("@Delta", SqlDbType.Money).Value = mr_Ilosc;
                // @PominRez is sent as 0. @Brak, @Stan and @Rez are in-out parameters seeded with
                // 0 for the procedure to fill.
                cmd.Parameters.Add("@PominRez", SqlDbType.Int).Value = 0;
                cmd.Parameters.Add("@Brak", SqlDbType.Money).Value = 0;
                cmd.Parameters.Add("@Stan", SqlDbType.Money).Value = 0;
                cmd.Parameters.Add("@Rez", SqlDbType.Money).Value = 0;
                cmd.Parameters["@Brak"].Direction = ParameterDirection.InputOutput;
                cmd.Parameters["@Stan"].Direction = ParameterDirection.InputOutput;
                cmd.Parameters["@Rez"].Direction = ParameterDirection.InputOutput;
                cmd.ExecuteNonQuery();

                // The method's result is the pricing step's result, and on failure errMsg holds
                // the pricing error.
                ret = RuchDlaTowaru_pa();

            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Wylicza ruch i wartosc towaru
        /// </summary>
        /// <returns>true - Wyliczono ruch</returns>
        private bool RuchDlaTowaru_pa()
        {
            // Walks the lot rows returned for this item, warehouse and date, taking quantity from
            // each until mr_Ilosc is covered. Example: issuing 10 against lots with 4 left at 2.00
            // and 8 left at 3.00 empties the first lot (value 8, 6 still needed). It then leaves 2
            // in the second lot (value 8 + 18 = 26) and ends with cena_magazynowa at 3.00.
            bool ret = true;
            System.Data.SqlClient.SqlCommand cmd;
            System.Data.DataTable tabela;

            try
            {
                tabela = new System.Data.DataTable("tabela");
                cmd = new System.Data.SqlClient.SqlCommand("spSub_RuchDlaTowaru_pa", conn);
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                if (mr_MagId == null)
                {
                    cmd.Parameters.AddWithValue("@MagId", System.DBNull.Value);
                }
                else
                {
                    cmd.Parameters.Add("@MagId", SqlDbType.Int).Value = mr_MagId;
                }

                cmd.Parameters.Add("@Data", SqlDbType.DateTime).Value = mr_Data;
                cmd.Parameters.Add("@TowId", SqlDbType.Int).Value = mr_TowId;

                System.Data.SqlClient.SqlDataAdapter a = new System.Data.SqlClient.SqlDataAdapter(cmd);
                a.Fill(tabela);

                // Here wartosc is the quantity still to be taken, not a money value.
                decimal wartosc = this.mr_Ilosc;

                // Reset so that repeated calls do not add onto a previous issue's value.
                wartosc_magazynowa = 0;

                foreach (DataRow dr in tabela.Rows)
                {
                    int mrId = 0;
                    decimal ilosc;
                    ilosc = 0;
                    decimal mrPozostalo;
                    mrPozostalo = 0;
                    decimal cena;
                    cena = 0;

                    // TryParse on the text form turns DBNull or unparsable cells into 0. Both
                    // ilosc and mrPozostalo come from mr_Pozostalo, and the price is read by
                    // position from the fourth column.
                    int.TryParse(dr["mr_Id"].ToString(), out mrId);
                    decimal.TryParse(dr["mr_Pozostalo"].ToString(), out ilosc);
                    decimal.TryParse(dr["mr_Pozostalo"].ToString(), out mrPozostalo);
                    decimal.TryParse(dr[3].ToString(), out cena);

                    // These are overwritten on every row, so after the loop they hold the last lot
                    // visited. A later Dodaj or Mag_Wartosc on this instance uses that lot's id
                    // and price.
                    this.cena_magazynowa = cena;
                    this.mr_Cena = cena;
                    this.mr_SeriaId = mrId;
                    this.mr_DoId = mrId;

                    // This lot covers what is still needed, so its remainder drops to mrPozostalo
                    // - wartosc, only the needed quantity is valued, and the loop stops.
                    if (ilosc >= wartosc)
                    {
                        // A failed lot update returns false at once with errMsg set by
                        // RuchZdejmuj, and the position and document updates below do not run.
                        if (!RuchZdejmuj(mrId, (mrPozostalo - wartosc), 0))
                            return false;
                        this.wartosc_magazynowa += (cena * wartosc);
                        wartosc = 0;
                        break;
                    }
                    else
                    {
                        // This lot is too small, so its remainder is set to 0, all of it is
                        // valued, and the shortfall carries to the next row.
                        if (!RuchZdejmuj(mrId, 0, 0))
                            return false;
                        this.wartosc_magazynowa += (cena * mrPozostalo);
                        wartosc -= mrPozostalo;
                    }
                }

                // Stores the last lot's price and the summed issue value on position mr_PozId.
                cmd = new System.Data.SqlClient.SqlCommand("Update dok_Pozycja set ob_CenaMag=@cena, ob_WartMag=@wartosc Where ob_Id=@pozycja", conn);
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Parameters.Add("@pozycja", SqlDbType.Int).Value = mr_PozId;
                cmd.Parameters.Add("@cena", SqlDbType.Money).Value = cena_magazynowa;
                cmd.Parameters.Add("@wartosc", SqlDbType.Money).Value = wartosc_magazynowa;
                cmd.ExecuteNonQuery();

                // Reads the position's ob_DokMagId through an in-out parameter. If the result does
                // not parse as a number, dokument stays 0.
                cmd = new System.Data.SqlClient.SqlCommand("SET @id = (Select TOP 1 ob_DokMagId from dok_Pozycja Where ob_Id=@pozycja)", conn);
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Parameters.Add("@pozycja", SqlDbType.Int).Value = mr_PozId;
                cmd.Parameters.Add("@id", SqlDbType.Int).Value = 0;
                cmd.Parameters["@id"].Direction = ParameterDirection.InputOutput;
                cmd.ExecuteNonQuery();

                int dokument = 0;
                int.TryParse(cmd.Parameters["@id"].Value.ToString(), out dokument);

                // Recomputes both document value columns as the sum of ob_WartMag over all
                // positions linked to the document, which includes the position just written.
                cmd = new System.Data.SqlClient.SqlCommand("Update dok__Dokument set dok_WartMag=(Select SUM(ob_WartMag) from dok_Pozycja Where ob_DokMagId = @dokument), dok_WartMagR=(Select SUM(ob_WartMag) from dok_Pozycja Where ob_DokMagId = @dokument) Where dok_Id = @dokument", conn);
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;

                cmd.Parameters.Add("@dokument", SqlDbType.Int).Value = dokument;
                cmd.ExecuteNonQuery();

                ret = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                ret = false;
            }
            finally
            {
                cmd = null;
                tabela = null;
            }
            return ret;
        }


        /// <summary>
        /// Aktualizuje wartość wycofanej pozycji
        /// </summary>
        /// <param name="_mrId">Identyfikator ruchu</param>
        /// <param name="_mrPozostalo">Pozostala ilosc</param>
        /// <param name="_pozId">Identyfikator pozycji</param>
        /// <returns>true - Zaktualizowano</returns>
        public bool RuchZdejmuj(int _mrId, decimal _mrPozostalo, int _pozId)
        {
            bool ret = true;
            SqlCommand cmd;
            try
            {
                // Passes lot _mrId and the remaining quantity to spSub_RuchZdejmuj.
                // RuchDlaTowaru_pa passes 0 to empty a lot, or the leftover after a partial take.
                cmd = new SqlCommand("spSub_RuchZdejmuj", conn);
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@Id", SqlDbType.Int).Value = _mrId;
                cmd.Parameters.Add("@Ilosc", SqlDbType.Money).Value = _mrPozostalo;
                // Only a positive position id is bound. A value of 0 or less is sent as DBNull,
                // and RuchDlaTowaru_pa always passes 0.
                if (_pozId > 0)
                {
                    cmd.Parameters.Add("@PozId", SqlDbType.Int).Value = _pozId;
                }
                else
                {
                    cmd.Parameters.AddWithValue("@PozId", System.DBNull.Value);
                }

                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                ret = false;
            }
            finally
            {
                cmd = null;
            }
            return ret;
        }
        /// <summary>
        /// Aktualizuje wartość wycofanej pozycji
        /// </summary>
        /// <returns>true - Zaktualizowano</returns>
        public bool RuchZdejmuj()
        {
            bool ret = true;
            SqlCommand cmd;
            try
            {
                // Makes the same procedure call as the overload, built from this instance's mr_Id
                // and mr_Pozostalo, with no position id.
                cmd = new SqlCommand("spSub_RuchZdejmuj", conn);
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@Id", SqlDbType.Int).Value = mr_Id;
                cmd.Parameters.Add("@Ilosc", SqlDbType.Money).Value = mr_Pozostalo;
                cmd.Parameters.AddWithValue("@PozId", System.DBNull.Value);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                ret = false;
            }
            finally
            {
                cmd = null;
            }
            return ret;
        }

        /// <summary>
        /// Dodaje rekord do dok_MagWart
        /// </summary>
        /// <returns>true - Zapisano</returns>
        public bool Mag_Wartosc()
        {
            bool ret = true;
            try
            {
                // Inserts one dok_MagWart row from the current series, position, date and price
                // fields. Once RuchDlaTowaru_pa has visited at least one lot, these fields hold
                // the last lot's id and price.
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("INSERT INTO [dok_MagWart] " +
                        "([mw_SeriaId], [mw_PozId], [mw_Data], [mw_Cena]) " +
                        "VALUES (@mw_SeriaId, @mw_PozId, @mw_Data, @mw_Cena)", conn);
                cmd.Transaction = trans;

                cmd.Parameters.Add("@mw_SeriaId", SqlDbType.Int).Value = Mr_SeriaId;
                cmd.Parameters.Add("@mw_PozId", SqlDbType.Int).Value = Mr_PozId;
                cmd.Parameters.Add("@mw_Data", SqlDbType.DateTime).Value = Mr_Data;
                cmd.Parameters.Add("@mw_Cena", SqlDbType.Money).Value = Mr_Cena;

                cmd.ExecuteNonQuery();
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
