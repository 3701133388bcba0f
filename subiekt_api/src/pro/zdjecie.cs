/*
 * Writes, checks and removes product pictures in tw_ZdjecieTw. The caller sets Conn, Transaction
 * and the Zd_ properties, then calls one method. That method builds a command on the spot, copies
 * the properties into its parameters and runs it inside the given transaction. Failures do not
 * throw; they return false and leave the message in ErrMsg, which later successful calls do not
 * clear.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace subiekt_api.pro
{
    public class Zdjecie
    {
        SqlConnection conn = new SqlConnection();
        SqlTransaction transaction;

        /// <summary>
        /// Supplied by the caller: Dodaj inserts it as given, and Zmien uses it to find the row.
        /// </summary>
        long zd_id;
        int zd_idtowar;
        byte[] zd_zdjecie;
        bool zd_glowne;
        /// <summary>
        /// Sprawdz compares this as a plain int to find an existing picture of the same product
        /// with the same value.
        /// </summary>
        int zd_crc;

        string errMsg = String.Empty;


        public SqlConnection Conn
        {
            set
            {
                conn = value;
            }
            get
            {
                return conn;
            }
        }

        public SqlTransaction Transaction
        {
            set
            {
                this.transaction = value;
            }
            get
            {
                return transaction;
            }
        }

        public String ErrMsg
        {
            get
            {
                return errMsg;
            }
        }

        public long Zd_id { get => zd_id; set => zd_id = value; }
        public int Zd_idtowar { get => zd_idtowar; set => zd_idtowar = value; }
        public byte[] Zd_zdjecie { get => zd_zdjecie; set => zd_zdjecie = value; }
        public bool Zd_glowne { get => zd_glowne; set => zd_glowne = value; }
        public int Zd_crc { get => zd_crc; set => zd_crc = value; }

        public virtual bool Dodaj()
        {
            bool wynik = true;

            string SQL = "Insert tw_ZdjecieTw (zd_Id,zd_IdTowar,zd_Zdjecie,zd_Glowne,zd_CRC) Values (@zd_id,@zd_idtowar,@zd_zdjecie,@zd_glowne,@zd_crc)";

            try
            {
                SqlCommand Cmd = new SqlCommand(SQL, Conn);
                Cmd.Transaction = this.transaction;

                // zd_idtowar is an int here but is sent as BigInt, a widening that loses nothing.
                Cmd.Parameters.Add("@zd_id",SqlDbType.BigInt).Value = zd_id;
                Cmd.Parameters.Add("@zd_idtowar", SqlDbType.BigInt).Value = zd_idtowar;
                // The whole byte array is sent as a single Image parameter value.
                Cmd.Parameters.Add("@zd_zdjecie", SqlDbType.Image).Value = zd_zdjecie;
                Cmd.Parameters.Add("@zd_glowne", SqlDbType.Bit).Value = zd_glowne;
                Cmd.Parameters.Add("@zd_crc", SqlDbType.Int).Value = zd_crc;

                Cmd.ExecuteNonQuery();

                wynik = true;
            }
            catch(Exception e)
            {
                errMsg = e.Message;
                wynik = false;
            }
            return wynik;
        }

        /// <summary>
        /// Rewrites every column of the row with zd_id, including the picture bytes. If no row
        /// matches, nothing changes and true is still returned.
        /// </summary>
        public virtual bool Zmien()
        {
            bool wynik = true;

            string SQL = "Update tw_ZdjecieTw set zd_idtowar=@zd_idtowar,zd_zdjecie=@zd_zdjecie,zd_glowne=@zd_glowne,zd_crc=@zd_crc Where zd_id=@zd_id";

            try
            {
                SqlCommand Cmd = new SqlCommand(SQL, Conn);
                Cmd.Transaction = this.transaction;

                Cmd.Parameters.Add("@zd_id", SqlDbType.BigInt).Value = zd_id;
                Cmd.Parameters.Add("@zd_idtowar", SqlDbType.BigInt).Value = zd_idtowar;
                Cmd.Parameters.Add("@zd_zdjecie", SqlDbType.Image).Value = zd_zdjecie;
                Cmd.Parameters.Add("@zd_glowne", SqlDbType.Bit).Value = zd_glowne;
                Cmd.Parameters.Add("@zd_crc", SqlDbType.Int).Value = zd_crc;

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
        /// Deletes every picture of the product in Zd_idtowar, not only the one in Zd_id. Deleting
        /// zero rows still counts as success.
        /// </summary>
        public virtual bool Usun()
        {
            bool wynik = true;

            string SQL = "Delete from tw_ZdjecieTw Where zd_idtowar=@zd_idtowar";

            try
            {
                SqlCommand Cmd = new SqlCommand(SQL, Conn);
                Cmd.Transaction = this.transaction;
                
                Cmd.Parameters.Add("@zd_idtowar", SqlDbType.BigInt).Value = zd_idtowar;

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
        /// Returns true when at least one picture of this product has the same zd_crc value. False
        /// covers both no match and a failed query, so a false alone does not show which happened.
        /// </summary>
        public virtual bool Sprawdz()
        {
            bool wynik = true;

            string SQL = "Select Count(*) from tw_ZdjecieTw Where zd_idtowar=@zd_idtowar and zd_crc=@zd_crc";

            try
            {
                SqlCommand Cmd = new SqlCommand(SQL, Conn);
                Cmd.Transaction = this.transaction;

                Cmd.Parameters.Add("@zd_idtowar", SqlDbType.BigInt).Value = zd_idtowar;
                Cmd.Parameters.Add("@zd_crc", SqlDbType.Int).Value = zd_crc;

                // Count(*) comes back as an int; it is turned into text and parsed as a long
                // before the comparison.
                if (long.Parse(Cmd.ExecuteScalar().ToString()) > 0)
                {
                    wynik = true;
                }
                else
                {
                    wynik = false;
                }
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                wynik = false;
            }
            return wynik;
        }
    }
}
