/*
 * Manages phone rows in tel__Ewid, each attached to an address through tel_IdAdresu. The instance
 * methods share the connection and transaction set through Conn and Transaction. Dodaj inserts
 * under a caller-chosen tel_Id, Zmien updates by tel_Id, the two search methods find an existing
 * phone on an address, and WyczyscPodstawowy clears the primary flag on the address's phones. The
 * static GetNumer takes its own connection and transaction and reads a number through the address
 * history table. Every method catches its errors: the instance methods put the message in ErrMsg,
 * while GetNumer only returns an empty string.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;

namespace subiekt_api.kontr
{
    public class Telefon
    {
        /// <summary>
        /// Starts as a connection with no connection string, so Conn must be replaced with an open
        /// one before any instance method runs.
        /// </summary>
        private SqlConnection conn = new SqlConnection();
        private SqlTransaction transaction;
        private string errMsg = string.Empty;
        private int tel_id;
        private int tel_idadresu;
        private Boolean tel_faks = false;
        private int tel_rodzaj;
        private string tel_nazwa = string.Empty;
        private string tel_numer = string.Empty;
        private Boolean tel_podstawowy = false;

        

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

        public int Tel_id
        {
            get { return tel_id; }
            set { tel_id = value; }
        }

        public int Tel_idadresu
        {
            get { return tel_idadresu; }
            set { tel_idadresu = value; }
        }
        public Boolean Tel_faks
        {
            get { return tel_faks; }
            set { tel_faks = value; }
        }
        public int Tel_rodzaj
        {
            get { return tel_rodzaj; }
            set { tel_rodzaj = value; }
        }
        public string Tel_nazwa
        {
            get { return tel_nazwa; }
            set { tel_nazwa = value; }
        }
        public string Tel_numer
        {
            get { return tel_numer; }
            set { tel_numer = value; }
        }
        public Boolean Tel_podstawowy
        {
            get { return tel_podstawowy; }
            set { tel_podstawowy = value; }
        }

        /// <summary>
        /// Inserts one phone from the fields. The caller must set tel_Id beforehand, because no key
        /// is generated here. ErrMsg is cleared first, so after a true result it is empty. The
        /// method is virtual, so a subclass can replace the insert.
        /// </summary>
        public virtual Boolean Dodaj()
        {

            errMsg = String.Empty;
            Boolean result = true;
            string cmdText = "Insert tel__Ewid (tel_Id,tel_IdAdresu,tel_Faks,tel_Rodzaj,tel_Nazwa,tel_Numer,tel_Podstawowy) "
                + "Values (@tel_id,@tel_idadresu,@tel_faks,@tel_rodzaj,@tel_nazwa,@tel_numer,@tel_podstawowy)";

            try
            {
                SqlCommand cmd = new SqlCommand(cmdText, Conn);
                cmd.Transaction = transaction;
                cmd.Parameters.Add("@tel_id", System.Data.SqlDbType.Int).Value = tel_id;
                cmd.Parameters.Add("@tel_idadresu", System.Data.SqlDbType.Int).Value = tel_idadresu;
                cmd.Parameters.Add("@tel_faks", System.Data.SqlDbType.Bit).Value = tel_faks;
                cmd.Parameters.Add("@tel_rodzaj", System.Data.SqlDbType.Int).Value = tel_rodzaj;
                // The name is cut to 50 characters and the number to 35 when sent.
                cmd.Parameters.Add("@tel_nazwa", System.Data.SqlDbType.NVarChar, 50).Value = tel_nazwa;
                cmd.Parameters.Add("@tel_numer", System.Data.SqlDbType.NVarChar, 35).Value = tel_numer;
                cmd.Parameters.Add("@tel_podstawowy", System.Data.SqlDbType.Bit).Value = tel_podstawowy;
                cmd.ExecuteNonQuery();
                result = true;

            }
            catch (Exception e)
            {
                errMsg = e.Message;
                result = false;
            }
            finally
            {

            }
            return result;
        }
        /// <summary>
        /// Rewrites the fax flag, kind, name, number and primary flag of the row with tel_Id,
        /// leaving the address link unchanged. A tel_Id with no row updates nothing and still
        /// returns true.
        /// </summary>
        public Boolean Zmien()
        {
            errMsg = String.Empty;
            Boolean result = true;
            string cmdText = "Update tel__Ewid set tel_faks=@tel_faks,tel_rodzaj=@tel_rodzaj,tel_nazwa=@tel_nazwa,tel_numer=@tel_numer,tel_podstawowy=@tel_podstawowy Where tel_id=@tel_id";
            

            try
            {
                SqlCommand cmd = new SqlCommand(cmdText, Conn);
                cmd.Transaction = transaction;
                cmd.Parameters.Add("@tel_id", System.Data.SqlDbType.Int).Value = tel_id;
                cmd.Parameters.Add("@tel_faks", System.Data.SqlDbType.Bit).Value = tel_faks;
                cmd.Parameters.Add("@tel_rodzaj", System.Data.SqlDbType.Int).Value = tel_rodzaj;
                cmd.Parameters.Add("@tel_nazwa", System.Data.SqlDbType.NVarChar, 50).Value = tel_nazwa;
                cmd.Parameters.Add("@tel_numer", System.Data.SqlDbType.NVarChar, 35).Value = tel_numer;
                cmd.Parameters.Add("@tel_podstawowy", System.Data.SqlDbType.Bit).Value = tel_podstawowy;
                cmd.ExecuteNonQuery();
                result = true;

            }
            catch (Exception e)
            {
                errMsg = e.Message;
                result = false;
            }
            finally
            {

            }

            return result;
        }

        /// <summary>
        /// Keeps only the characters char.IsDigit accepts, which include digits of other Unicode
        /// scripts. Null, empty or whitespace-only input yields an empty string.
        /// </summary>
        private static string DigitsOnly(string s)
        {
            if (string.IsNullOrWhiteSpace(s))
                return "";

            return new string(s.Where(char.IsDigit).ToArray());
        }

        /// <summary>
        /// Returns the highest tel_Id on address adres whose stored number equals telefon once both
        /// sides are reduced to digits. Returns 0 when nothing matches and -1 on error.
        /// </summary>
        public int Szukaj(string telefon, int adres)
        {
            errMsg = string.Empty;
            try
            {
                using (var cmd = new System.Data.SqlClient.SqlCommand(@"
                    SELECT ISNULL(MAX(tel_Id), 0)
                    FROM tel__Ewid
                    WHERE tel_IdAdresu = @adres
                      AND REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(tel_Numer,'+',''),' ',''),'-',''),'/',''),'(',''),')','')
                          = @telefonDigits;", conn, transaction))
                {
                    // Allows 60 seconds for the query, because the REPLACE chain is computed for
                    // each phone row of the address.
                    cmd.CommandTimeout = 60;
                    cmd.CommandType = System.Data.CommandType.Text;

                    // telefon przekazujemy już w formacie tylko cyfr
                    string digits = DigitsOnly(telefon);

                    cmd.Parameters.Add("@telefonDigits", System.Data.SqlDbType.VarChar, 35).Value = digits;
                    cmd.Parameters.Add("@adres", System.Data.SqlDbType.Int).Value = adres;

                    object o = cmd.ExecuteScalar();
                    // ISNULL already turns an empty match into 0; the null and DBNull checks cover
                    // a result with no row or a NULL value.
                    return (o == null || o == DBNull.Value) ? 0 : Convert.ToInt32(o);
                }
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                return -1;
            }
        }

        public int SzukajDostawy(string _telefon, int _adres)
        {
            errMsg = String.Empty;
            int result = 0;
            try
            {
                SqlCommand cmd = new SqlCommand("Select IsNULL(tel_Id,0) from tel__Ewid Where tel_IdAdresu=@adres and tel_Nazwa='Telefon dostawy'", conn);
                cmd.Transaction = transaction;
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@telefon", System.Data.SqlDbType.NVarChar, 35).Value = _telefon;
                cmd.Parameters.Add("@adres", System.Data.SqlDbType.Int).Value = _adres;
                Int32.TryParse(Convert.ToString(cmd.ExecuteScalar()), out result);

            }
            catch (Exception e)
            {
                errMsg = e.Message;
                result = -1;
            }
            finally
            {

            }
            return result;
        }


        /// <summary>
        /// Sets tel_Podstawowy to 0 on every phone of the address in one statement. Run it before
        /// saving a phone with Tel_podstawowy true if that phone is to be the only primary one on
        /// the address. Unlike the search methods, it does not clear ErrMsg first.
        /// </summary>
        public Boolean WyczyscPodstawowy(int _adres)
        {
            try
            {
                using (var cmd = new System.Data.SqlClient.SqlCommand(
                    "UPDATE tel__Ewid SET tel_Podstawowy = 0 WHERE tel_IdAdresu=@adres", conn, transaction))
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Parameters.Add("@adres", System.Data.SqlDbType.Int).Value = _adres;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Static, so it needs no instance and takes the connection and transaction as arguments.
        /// Returns one tel_Numer of address _adresHistoryczny that also appears in adr_Historia.
        /// When nothing is found or anything throws, it returns an empty string and keeps no
        /// exception message.
        /// </summary>
        public static string GetNumer(int _adresHistoryczny, SqlConnection _conn, SqlTransaction _trans)
        {
            String result = String.Empty;
            SqlCommand cmd;
            try
            {
                // TOP 1 has no ORDER BY, so when an address has several phones, the query does not
                // fix which number comes back.
                cmd = new SqlCommand("Select TOP 1 tel_Numer from[dbo].[adr_Historia] JOIN[dbo].tel__Ewid on(tel_IdAdresu = adrh_IdAdresu) Where tel_IdAdresu = @adres", _conn);
                cmd.Transaction = _trans;
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@adres", System.Data.SqlDbType.Int).Value = _adresHistoryczny;
                // The scalar query runs once for the null check and once more for the value. A
                // DBNull value passes the check and becomes an empty string.
                if (cmd.ExecuteScalar() != null) { result = cmd.ExecuteScalar().ToString(); }

            }
            catch
            {
                result = String.Empty;

            }
            finally
            {
                cmd = null;
            }
            return result;
        }
    }
}
