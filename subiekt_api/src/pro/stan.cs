/*
 * Reads and writes stock rows in tw_Stan, one row per product (st_towid) and warehouse (st_magid),
 * holding the current, minimum, reserved and maximum quantities. The caller fills the St_
 * properties and calls a method that copies them into SQL parameters. Dodaj, Zmien, Sprawdz and
 * the other plain methods build a new command on each call. Prepare instead builds five commands
 * once, and the methods ending in Prepare, PrepareStan or PrepareStanMinimalny reuse them with new
 * values. Conn and Transaction must be set first. Instance methods catch every error and report it
 * as false or 0, with the text in ErrMsg.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Data;

namespace subiekt_api.pro
{
    public class Stan
    {
        /// <summary>
        /// Starts as a connection with no connection string, so commands fail until Conn is
        /// replaced.
        /// </summary>
        SqlConnection conn = new SqlConnection();
        SqlTransaction transaction;
        /// <summary>
        /// Holds the last failure message and is not cleared by later successful calls.
        /// </summary>
        string errMsg = String.Empty;

        /// <summary>
        /// Product id. Together with st_magid it picks the row, except in ZmienStanMinimalny
        /// (product only) and ZerujStanyDostawcy (warehouse only).
        /// </summary>
        int st_towid;
        int st_magid;
        decimal st_stan;
        decimal st_stanmin;
        decimal st_stanrez;
        decimal st_stanmax;

        /// <summary>
        /// Until Prepare runs, these commands have no text and no parameters. Any method that
        /// reuses them therefore throws on the parameter name lookup and returns false or 0.
        /// </summary>
        SqlCommand addCmd = new SqlCommand();
        SqlCommand updCmd = new SqlCommand();
        SqlCommand sprCmd = new SqlCommand();
        SqlCommand updStanCmd = new SqlCommand();
        SqlCommand updStanCmd2 = new SqlCommand();

        public SqlConnection Conn
        {
            set { conn = value; }
            get { return conn; }
        }

        public SqlTransaction Transaction
        {
            set { this.transaction = value; }
            get { return transaction; }
        }

        public String ErrMsg
        {
            get { return errMsg; }
        }

        public int St_towid { get => st_towid; set => st_towid = value; }
        public int St_magid { get => st_magid; set => st_magid = value; }
        public decimal St_stan { get => st_stan; set => st_stan = value; }
        public decimal St_stanmin { get => st_stanmin; set => st_stanmin = value; }
        public decimal St_stanrez { get => st_stanrez; set => st_stanrez = value; }
        public decimal St_stanmax { get => st_stanmax; set => st_stanmax = value; }

        /// <summary>
        /// Builds the five reusable commands and needs an open connection, since SqlCommand.Prepare
        /// sends each statement to the server. The transaction is bound here, so after Transaction
        /// changes, Prepare must run again or the reused commands keep the old one. Each block has
        /// its own try, so one failure does not stop the rest. Nothing is returned: only ErrMsg
        /// shows a failure, and it holds the message of the last failing block. Calling Prepare
        /// again replaces all five commands.
        /// </summary>
        public void Prepare()
        {
            //prepare sprawdzenia, czy istnieje wiersz dla danego towaru i magazynu
            string sprSQL = "Select Count(*) from tw_Stan where st_towid=@st_towid and st_magid=@st_magid";

            try
            {
                sprCmd = new SqlCommand(sprSQL, conn);
                sprCmd.Transaction = this.transaction;
                sprCmd.Parameters.Add("@st_towid", SqlDbType.Int);
                sprCmd.Parameters.Add("@st_magid", SqlDbType.Int);

                sprCmd.Prepare();
            }
            catch (Exception e)
            {
                errMsg = e.Message;
            }

            //dodawanie pustego wiersza
            string addSQL = "Insert tw_Stan (st_TowId,st_MagId,st_Stan,st_StanMin,st_StanRez,st_StanMax) Values (@st_towid,@st_magid,@st_stan,@st_stanmin,@st_stanrez,@st_stanmax)";

            try
            {
                addCmd = new SqlCommand(addSQL, conn);
                addCmd.Transaction = this.transaction;
                addCmd.Parameters.Add("@st_towid", SqlDbType.Int);
                addCmd.Parameters.Add("@st_magid", SqlDbType.Int);
                addCmd.Parameters.Add("@st_stan", SqlDbType.Money);
                addCmd.Parameters.Add("@st_stanmin", SqlDbType.Money);
                addCmd.Parameters.Add("@st_stanrez", SqlDbType.Money);
                addCmd.Parameters.Add("@st_stanmax", SqlDbType.Money);

                addCmd.Prepare();
            }
            catch (Exception e)
            {
                errMsg = e.Message;
            }

            //cmd update
            string updSQL = "Update tw_Stan set st_stan=@st_stan,st_stanmin=@st_stanmin,st_stanrez=@st_stanrez,st_stanmax=@st_stanmax where st_towid=@st_towid and st_magid=@st_magid";
         
            try
            {
                updCmd = new SqlCommand(updSQL, conn);
                updCmd.Transaction = this.transaction;
                updCmd.Parameters.Add("@st_towid", SqlDbType.Int);
                updCmd.Parameters.Add("@st_magid", SqlDbType.Int);
                updCmd.Parameters.Add("@st_stan", SqlDbType.Money);
                updCmd.Parameters.Add("@st_stanmin", SqlDbType.Money);
                updCmd.Parameters.Add("@st_stanrez", SqlDbType.Money);
                updCmd.Parameters.Add("@st_stanmax", SqlDbType.Money);

                updCmd.Prepare();
            }
            catch (Exception e)
            {
                errMsg = e.Message;
            }

            //tylko stany min
            string updStanMinSQL = "Update tw_Stan set st_stanmin=@st_stanmin where st_towid=@st_towid and st_magid=@st_magid";

            try
            {
                updStanCmd = new SqlCommand(updStanMinSQL, conn);
                updStanCmd.Transaction = transaction;
                // Parameters are found by name when filled, so their order here need not follow
                // the SQL text.
                updStanCmd.Parameters.Add("@st_towid", SqlDbType.Int);
                updStanCmd.Parameters.Add("@st_stanmin", SqlDbType.Money);
                updStanCmd.Parameters.Add("@st_magid", SqlDbType.Int);

                updStanCmd.Prepare();
            }
            catch(Exception e)
            {
                errMsg = e.Message;
            }
          
            //tylko stan
            string updStanSQL = "Update tw_Stan set st_stan=@st_stan where st_towid=@st_towid and st_magid=@st_magid";

            try
            {
                updStanCmd2 = new SqlCommand(updStanSQL, conn);
                updStanCmd2.Transaction = transaction;
                updStanCmd2.Parameters.Add("@st_towid", SqlDbType.Int);
                updStanCmd2.Parameters.Add("@st_stan", SqlDbType.Money);
                updStanCmd2.Parameters.Add("@st_magid", SqlDbType.Int);

                updStanCmd2.Prepare();
            }
            catch (Exception e)
            {
                errMsg = e.Message;
            }
        }

        /// <summary>
        /// Builds a fresh command on each call, so it works without Prepare and always uses the
        /// current Transaction value.
        /// </summary>
        public virtual bool Dodaj()
        {
            bool wynik = true;

            string SQL = "Insert tw_Stan (st_TowId,st_MagId,st_Stan,st_StanMin,st_StanRez,st_StanMax) Values (@st_towid,@st_magid,@st_stan,@st_stanmin,@st_stanrez,@st_stanmax)";

            try
            {
                SqlCommand Cmd = new SqlCommand(SQL, conn);
                Cmd.Transaction = this.transaction;

                Cmd.Parameters.Add("@st_towid", SqlDbType.Int).Value = st_towid;
                Cmd.Parameters.Add("@st_magid", SqlDbType.Int).Value = st_magid;
                Cmd.Parameters.Add("@st_stan", SqlDbType.Money).Value = st_stan;
                Cmd.Parameters.Add("@st_stanmin", SqlDbType.Money).Value = st_stanmin;
                Cmd.Parameters.Add("@st_stanrez", SqlDbType.Money).Value = st_stanrez;
                Cmd.Parameters.Add("@st_stanmax", SqlDbType.Money).Value = st_stanmax;

                Cmd.ExecuteNonQuery();

                wynik = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                wynik = false;
            }
            return wynik;
        }

        /// <summary>
        /// Same insert as Dodaj, but it runs through the command built by Prepare; only the
        /// parameter values change between calls.
        /// </summary>
        public bool DodajPrepare()
        {
            bool wynik = true;

            try
            {
                addCmd.Parameters["@st_towid"].Value = st_towid;
                addCmd.Parameters["@st_magid"].Value = st_magid;
                addCmd.Parameters["@st_stan"].Value = st_stan;
                addCmd.Parameters["@st_stanmin"].Value = st_stanmin;
                addCmd.Parameters["@st_stanrez"].Value = st_stanrez;
                addCmd.Parameters["@st_stanmax"].Value = st_stanmax;

                addCmd.ExecuteNonQuery();

                wynik = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                wynik = false;
            }
            return wynik;
        }

        /// <summary>
        /// Overwrites all four quantities of the row matched by product and warehouse. An update
        /// that matches no row still returns true, because the affected row count is not checked.
        /// </summary>
        public bool ZmienPrepare()
        {
            bool wynik = true;

            try
            {
                updCmd.Parameters["@st_towid"].Value = st_towid;
                updCmd.Parameters["@st_magid"].Value = st_magid;
                updCmd.Parameters["@st_stan"].Value = st_stan;
                updCmd.Parameters["@st_stanmin"].Value = st_stanmin;
                updCmd.Parameters["@st_stanrez"].Value = st_stanrez;
                updCmd.Parameters["@st_stanmax"].Value = st_stanmax;

                updCmd.ExecuteNonQuery();

                wynik = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                wynik = false;
            }
            return wynik;
        }

        /// <summary>
        /// Changes only st_stanmin of one product in one warehouse and leaves the other quantities
        /// as they are.
        /// </summary>
        public bool ZmienPrepareStanMinimalny()
        {
            bool wynik = true;

            try
            {
                updStanCmd.Parameters["@st_towid"].Value = st_towid;
                updStanCmd.Parameters["@st_stanmin"].Value = st_stanmin;
                updStanCmd.Parameters["@st_magid"].Value = st_magid;

                updStanCmd.ExecuteNonQuery();
                wynik = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                wynik = false;
            }

            return wynik;
        }

        /// <summary>
        /// Changes only st_stan of one product in one warehouse, reusing the prepared statement.
        /// </summary>
        public bool ZmienPrepareStan()
        {
            bool wynik = true;

            try
            {
                updStanCmd2.Parameters["@st_towid"].Value = st_towid;
                updStanCmd2.Parameters["@st_stan"].Value = st_stan;
                updStanCmd2.Parameters["@st_magid"].Value = st_magid;

                updStanCmd2.ExecuteNonQuery();
                wynik = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                wynik = false;
            }

            return wynik;
        }

        /// <summary>
        /// Same update as ZmienPrepare, on a command built per call; zero matched rows also yield
        /// true.
        /// </summary>
        public virtual bool Zmien()
        {
            bool wynik = true;

            string SQL = "Update tw_Stan set st_stan=@st_stan,st_stanmin=@st_stanmin,st_stanrez=@st_stanrez,st_stanmax=@st_stanmax where st_towid=@st_towid and st_magid=@st_magid";

            try
            {
                SqlCommand Cmd = new SqlCommand(SQL, conn);
                Cmd.Transaction = this.transaction;

                Cmd.Parameters.Add("@st_towid", SqlDbType.Int).Value = st_towid;
                Cmd.Parameters.Add("@st_magid", SqlDbType.Int).Value = st_magid;
                Cmd.Parameters.Add("@st_stan", SqlDbType.Money).Value = st_stan;
                Cmd.Parameters.Add("@st_stanmin", SqlDbType.Money).Value = st_stanmin;
                Cmd.Parameters.Add("@st_stanrez", SqlDbType.Money).Value = st_stanrez;
                Cmd.Parameters.Add("@st_stanmax", SqlDbType.Money).Value = st_stanmax;

                Cmd.ExecuteNonQuery();
                wynik = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                wynik = false;
            }            
            return wynik;
        }

        /// <summary>
        /// Unlike ZmienPrepareStanMinimalny, the WHERE clause has no warehouse filter. st_stanmin
        /// is therefore set in this product's rows in every warehouse, and St_magid is ignored.
        /// </summary>
        public bool ZmienStanMinimalny()
        {
            bool wynik = true;

            string SQL = "Update tw_Stan set st_stanmin=@st_stanmin where st_towid=@st_towid";

            try
            {
                SqlCommand Cmd = new SqlCommand(SQL, conn);
                Cmd.Transaction = this.transaction;

                Cmd.Parameters.Add("@st_towid", SqlDbType.Int).Value = st_towid;                
                Cmd.Parameters.Add("@st_stanmin", SqlDbType.Money).Value = st_stanmin;
                
                Cmd.ExecuteNonQuery();

                wynik = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                wynik = false;
            }
            return wynik;
        }

        /// <summary>
        /// Adds St_stanrez to the stored reserved quantity instead of replacing it. For example,
        /// stored 3 plus St_stanrez 2 gives 5, and a negative St_stanrez lowers it. The addition
        /// happens in SQL, so the stored value is never read into this object.
        /// </summary>
        public bool Rezerwuj()
        {
            bool wynik = true;

            string SQL = "Update tw_Stan set st_stanrez=(st_stanrez+@st_stanrez) where st_towid=@st_towid and st_magid=@st_magid";

            try
            {
                SqlCommand Cmd = new SqlCommand(SQL, conn);
                Cmd.Transaction = this.transaction;

                Cmd.Parameters.Add("@st_towid", SqlDbType.Int).Value = st_towid;
                Cmd.Parameters.Add("@st_magid", SqlDbType.Int).Value = st_magid;
                Cmd.Parameters.Add("@st_stanrez", SqlDbType.Money).Value = st_stanrez;
                
                // A product without a row in this warehouse gets no new row, and the call still
                // returns true.
                Cmd.ExecuteNonQuery();
                wynik = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                wynik = false;
            }

            return wynik;
        }

        /// <summary>
        /// Returns the number of rows for this product and warehouse. It returns 0 both when no row
        /// exists and when the query fails, so a 0 alone does not show which happened.
        /// </summary>
        public virtual int Sprawdz()
        {
            int wynik = 0;

            string SQL = "Select Count(*) from tw_Stan where st_towid=@st_towid and st_magid=@st_magid";

            try
            {
                SqlCommand Cmd = new SqlCommand(SQL, conn);
                Cmd.Transaction = this.transaction;

                Cmd.Parameters.Add("@st_towid", SqlDbType.Int).Value = st_towid;
                Cmd.Parameters.Add("@st_magid", SqlDbType.Int).Value = st_magid;
                
                wynik = Convert.ToInt32(Cmd.ExecuteScalar().ToString());
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                wynik = 0;
            }

            return wynik;
        }

        /// <summary>
        /// Same count as Sprawdz, through the command built by Prepare.
        /// </summary>
        public int SprawdzPrepare()
        {
            int wynik = 0;
            try
            {
                sprCmd.Parameters["@st_towid"].Value = st_towid;
                sprCmd.Parameters["@st_magid"].Value = st_magid;

                wynik = Convert.ToInt32(sprCmd.ExecuteScalar().ToString());
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                wynik = 0;
            }

            return wynik;
        }


        /// <summary>
        /// Reads st_stan and truncates it to a whole number: 12.75 becomes 12, and -2.5 becomes -2.
        /// When no row exists, ExecuteScalar returns null and the unboxing cast throws. A value
        /// outside the int range also throws. Both cases end in 0 with ErrMsg set.
        /// </summary>
        public virtual int SprawdzIlosc()
        {
            int ilosc = 0;
            try
            {
                string SQL = "SELECT st_stan FROM tw_Stan where st_towid=@st_towid and st_magid=@st_magid";
                SqlCommand cmdStanIlo = new SqlCommand(SQL, conn, transaction);
                cmdStanIlo.Parameters.Add("@st_towid", System.Data.SqlDbType.Int).Value = st_towid;
                cmdStanIlo.Parameters.Add("@st_magid", System.Data.SqlDbType.Int).Value = st_magid;
                ilosc = (int)(decimal)cmdStanIlo.ExecuteScalar();
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                return ilosc;
            }

            return ilosc;
        }

        /// <summary>
        /// Sets st_stan to 0 for every product whose tw_IdPodstDostawca equals _idDost, leaving the
        /// other quantities unchanged. It acts only in the warehouse in St_magid; St_towid is not
        /// used.
        /// </summary>
        public bool ZerujStanyDostawcy(int _idDost)
        {
            bool wynik = true;
            string SQL = "Update tw_Stan set st_stan=0 where st_towid IN (Select tw_Id from tw__Towar WHERE tw_IdPodstDostawca=@id_dost) and st_magid=@st_magid";

            try
            {
                SqlCommand Cmd = new SqlCommand(SQL, conn);
                Cmd.Transaction = this.transaction;
                Cmd.Parameters.Add("@st_magid", SqlDbType.Int).Value = st_magid;
                Cmd.Parameters.Add("@id_dost", SqlDbType.Int).Value = _idDost;

                // Products of that supplier that have no row in this warehouse are left alone; no
                // row is created.
                Cmd.ExecuteNonQuery();
                wynik = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                wynik = false;
            }

            return wynik;
        }

        /// <summary>
        /// Returns the ids of warehouses with mag_Status 1. An empty list means no such warehouses
        /// exist, while null means the query failed. Because the method is static and has no
        /// ErrMsg, the exception text is not kept.
        /// </summary>
        public static List<int> GetMagazyny (SqlConnection conn, SqlTransaction transaction)
        {
            List<int> magazynList = new List<int>();
            string sqlMag = "Select mag_Id, mag_Nazwa from sl_magazyn Where mag_Status=1";
            try { 
                using(SqlCommand cmdMag =new SqlCommand(sqlMag, conn))
                {
                    cmdMag.Transaction = transaction;
                    using(SqlDataAdapter adapMag= new SqlDataAdapter(cmdMag))
                    {
                        using(DataTable dtMag=new DataTable())
                        {
                            adapMag.Fill(dtMag);
                            foreach(DataRow rowMag in dtMag.Rows)
                            {
                                int idMag = 0;
                                // A mag_Id that is not a number leaves idMag at 0, and the check
                                // below drops that row.
                                int.TryParse(rowMag["mag_Id"].ToString(), out idMag);
                                if(idMag > 0)
                                {
                                    magazynList.Add(idMag);
                                }
                            }
                        }
                    }
                }
            }catch
            {
                magazynList = null;
            }

            return magazynList;
        }
    }
}
