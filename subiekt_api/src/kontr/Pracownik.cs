/*
 * Writes and looks up contact-person rows in kh_Pracownik, each tied to a contractor through
 * pk_IdKh. The caller fills the properties and assigns an open connection and a transaction
 * through the set-only Conn and Trans. It then calls Dodaj to insert or Zmien to update. The two
 * Szukaj overloads return an existing pk_Id within one contractor, found either by e-mail or by
 * first and last name. Every method catches its own exceptions: the write methods return false and
 * the lookups return -1, with the message left in ErrMsg.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;


namespace subiekt_api.kontr
{
    public class Pracownik
    {
        /// <summary>
        /// Starts as a connection with no connection string, so commands cannot run until Conn is
        /// given a usable, open one.
        /// </summary>
        private SqlConnection conn = new SqlConnection();
        private SqlTransaction trans;
        /// <summary>
        /// Dodaj and Zmien set this only on failure, while both Szukaj overloads clear it first.
        /// After a successful write, it may still hold an older message.
        /// </summary>
        private string errMsg = string.Empty;
        private int pk_Id;
        private int pk_khId;
        private string pk_Imie = string.Empty;
        private string pk_Nazwisko = string.Empty;
        private string pk_EMail = string.Empty;
        private string pk_Telefon = string.Empty;
        private string pk_TelKomorka = string.Empty;
        private Boolean pk_Podstaw = false;
        private string pk_Stanowisko = string.Empty;
        public SqlConnection Conn
        {
            set { conn = value; }
        }
        public SqlTransaction Trans { set { trans = value; } }
        public string ErrMsg
        {
            get { return errMsg; }
        }
        public int Pk_Id
        {
            get { return this.pk_Id; }
            set {  this.pk_Id = value; }
        }
        public int Pk_khId
        {
            get { return this.pk_khId; }
            set { this.pk_khId = value; }
        }
        public string Pk_Imie
        {
            get { return this.pk_Imie; }
            set { this.pk_Imie = value; }
        }
        public string Pk_Nazwisko
        {
            get { return this.pk_Nazwisko; }
            set { this.pk_Nazwisko = value; }
        }
        public string Pk_EMail
        {
            get { return this.pk_EMail; }
            set { this.pk_EMail = value; }
        }
        public string Pk_Telefon
        {
            get { return this.pk_Telefon; }
            set { this.pk_Telefon = value; }
        }
        public string Pk_TelKomorka
        {
            get { return this.pk_TelKomorka; }
            set { this.pk_TelKomorka = value; }
        }
        public Boolean Pk_Podstaw
        {
            get { return this.pk_Podstaw; }
            set { this.pk_Podstaw = value; }
        }
        public string Pk_Stanowisko
        {
            get { return this.pk_Stanowisko; }
            set { this.pk_Stanowisko = value; }
        }

        /// <summary>
        /// Inserts one row from the current field values. pk_Id is not generated here, so the
        /// caller must set Pk_Id to a free key first. The method is virtual, so a subclass can
        /// replace the insert.
        /// </summary>
        public virtual Boolean Dodaj()
        {
            Boolean result = false;
            SqlCommand cmd;
            try
            {
                cmd = new SqlCommand("INSERT INTO [kh_Pracownik] ([pk_Id],[pk_IdKh],[pk_Imie],[pk_Nazwisko], [pk_EMail],[pk_Telefon],[pk_TelKomorka],[pk_Podstaw],[pk_Stanowisko]) VALUES (@pk_Id,@pk_IdKh,@pk_Imie,@pk_Nazwisko,@pk_EMail,@pk_Telefon,@pk_TelKomorka,@pk_Podstaw, @pk_Stanowisko)", conn);
                cmd.Transaction = trans;

                cmd.Parameters.Add("@pk_Id", System.Data.SqlDbType.Int).Value = pk_Id;
                cmd.Parameters.Add("@pk_IdKh", System.Data.SqlDbType.Int).Value = pk_khId;
                // The sizes on these parameters (20, 30, 100, 35, 35, 50) bound what is sent;
                // longer strings are cut to that length rather than rejected.
                cmd.Parameters.Add("@pk_Imie", System.Data.SqlDbType.VarChar, 20).Value = pk_Imie;
                cmd.Parameters.Add("@pk_Nazwisko", System.Data.SqlDbType.VarChar, 30).Value = pk_Nazwisko;
                cmd.Parameters.Add("@pk_EMail", System.Data.SqlDbType.VarChar, 100).Value = pk_EMail;
                cmd.Parameters.Add("@pk_Telefon", System.Data.SqlDbType.VarChar, 35).Value = pk_Telefon;
                cmd.Parameters.Add("@pk_TelKomorka", System.Data.SqlDbType.VarChar, 35).Value = pk_TelKomorka;
                cmd.Parameters.Add("@pk_Podstaw", System.Data.SqlDbType.Bit).Value = pk_Podstaw;
                cmd.Parameters.Add("@pk_Stanowisko", System.Data.SqlDbType.VarChar, 50).Value = pk_Stanowisko;
              

                cmd.ExecuteNonQuery();
                result = true;
            }
            catch (Exception e)
            {
                result = false;
                errMsg = e.Message;
            }
            finally
            {

            }
            return result;
        }

        /// <summary>
        /// Updates the descriptive columns of the row chosen by pk_Id. pk_IdKh is not in the SET
        /// list, so this method cannot move a person to another contractor. An id that matches no
        /// row still yields true.
        /// </summary>
        public Boolean Zmien()
        {

            Boolean result = false;
            SqlCommand cmd;
            try
            {
                cmd = new SqlCommand("Update [kh_Pracownik] set [pk_Imie]=@pk_Imie,[pk_Nazwisko]=@pk_Nazwisko, [pk_EMail]=@pk_EMail, [pk_Telefon]=@pk_Telefon, [pk_TelKomorka]=@pk_TelKomorka,[pk_Podstaw]=@pk_Podstaw,[pk_Stanowisko]=@pk_Stanowisko  Where pk_Id=@pk_Id", conn);
                cmd.Transaction = trans;
                cmd.Parameters.Add("@pk_Id", System.Data.SqlDbType.Int).Value = pk_Id;
                cmd.Parameters.Add("@pk_IdKh", System.Data.SqlDbType.Int).Value = pk_khId;
                cmd.Parameters.Add("@pk_Imie", System.Data.SqlDbType.VarChar, 20).Value = pk_Imie;
                cmd.Parameters.Add("@pk_Nazwisko", System.Data.SqlDbType.VarChar, 30).Value = pk_Nazwisko;
                cmd.Parameters.Add("@pk_EMail", System.Data.SqlDbType.VarChar, 100).Value = pk_EMail;
                cmd.Parameters.Add("@pk_Telefon", System.Data.SqlDbType.VarChar, 35).Value = pk_Telefon;
                cmd.Parameters.Add("@pk_TelKomorka", System.Data.SqlDbType.VarChar, 35).Value = pk_TelKomorka;
                cmd.Parameters.Add("@pk_Podstaw", System.Data.SqlDbType.Bit).Value = pk_Podstaw;
                cmd.Parameters.Add("@pk_Stanowisko", System.Data.SqlDbType.VarChar, 50).Value = pk_Stanowisko;
             
               

                cmd.ExecuteNonQuery();
                result = true;
            }
            catch (Exception e)
            {
                result = false;
                errMsg = e.Message;
            }
            finally
            {

            }
            return result;
        }

        /// <summary>
        /// Returns the pk_Id of the person with this e-mail under contractor _kontrahent. Returns 0
        /// when none exists and -1 when the query throws.
        /// </summary>
        public int Szukaj(string _mail, int _kontrahent)
        {
            errMsg = String.Empty;
            int result = 0;
            try
            {
                SqlCommand cmd = new SqlCommand("Select IsNULL(pk_Id,0) from kh_Pracownik Where pk_IdKh=@pk_IdKh and pk_EMail=@pk_EMail", conn);
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@pk_EMail", System.Data.SqlDbType.NVarChar, 100).Value = _mail;
                cmd.Parameters.Add("@pk_IdKh", System.Data.SqlDbType.Int).Value = _kontrahent;
                // With no matching row, ExecuteScalar gives null, Convert.ToString turns it into
                // an empty string, and TryParse leaves result at 0. IsNULL in the query covers a
                // NULL id in a row that does exist. If several rows match, the first one returned
                // wins.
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
        /// Follows the same contract as the e-mail overload. Here the match needs both the first
        /// and the last name to be equal, under the database's collation, within the contractor.
        /// </summary>
        public int Szukaj(string _imie, string _nazwisko, int _kontrahent)
        {
            errMsg = String.Empty;
            int result = 0;
            try
            {
                SqlCommand cmd = new SqlCommand("Select IsNULL(pk_Id,0) from kh_Pracownik Where pk_IdKh=@pk_IdKh and pk_Nazwisko=@pk_Nazwisko and pk_Imie=@pk_Imie", conn);
                
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                // The lengths match Dodaj, so a name longer than 20 or 30 characters is cut before
                // the comparison. It can then match a value that Dodaj stored with the same cut.
                cmd.Parameters.Add("@pk_Imie", System.Data.SqlDbType.VarChar, 20).Value = _imie;
                cmd.Parameters.Add("@pk_Nazwisko", System.Data.SqlDbType.VarChar, 30).Value = _nazwisko;
                cmd.Parameters.Add("@pk_IdKh", System.Data.SqlDbType.Int).Value = _kontrahent;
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
    }
}
