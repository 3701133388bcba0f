/*
 * Stores categories as rows of the sl_CechaTw table, packing a prefix, an id and the name into
 * ctw_Nazwa, as in "kat:<Id>:<name>", "kat<level>:<Id>:<name>", "<prefix>:<parametr>:<name>" or
 * "kat::<name>". The Dodaj variants insert such rows, and Zmien, Usun and Sprawdz find them again
 * through the GetId family, which matches the same name patterns and returns ctw_Id. Every command
 * runs on Conn and Trans, so both must be set, with a usable connection, before any call.
 * Exceptions are caught into ErrMsg; Dodaj, Zmien and Usun then return false and the GetId lookups
 * return 0.
 */
using System;
using System.Data.SqlClient;

namespace subiekt_api.kat
{
    public class Kategoria
    {

        /// <summary>
        /// Holds either the id embedded in ctw_Nazwa (Dodaj(), Zmien(), Sprawdz()) or the row's
        /// ctw_Id, which the other Dodaj variants and a matching SprawdzSklep write here. In
        /// Dodaj(string) and Dodaj2 both values are the same.
        /// </summary>
        private int id = 0;
        private int rodzic = 0;

        private string nazwa = string.Empty;

        /// <summary>
        /// Holds the message of the last caught exception. Nothing clears it, so a later successful
        /// call leaves the earlier message in place.
        /// </summary>
        private string errMsg = String.Empty;

        public string Nazwa
        {
            get { return nazwa; }
            set { nazwa = value; }
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public int Rodzic
        {
            get { return rodzic; }
            set { rodzic = value; }
        }

        private SqlConnection conn;

        public SqlConnection Conn
        {
            get { return conn; }
            set { conn = value; }
        }

        private SqlTransaction trans;

        public SqlTransaction Trans
        {
            get { return trans; }
            set { trans = value; }
        }

        public string ErrMsg
        {
            get { return errMsg; }
        }

        /// <summary>
        /// Decides in Usun() whether Id is taken as ctw_Id directly (true) or first translated
        /// through GetId by name (false).
        /// </summary>
        public bool NowyAlgorytm { get; set; }

        public virtual bool Dodaj()
        {
            bool dodaj_kategorie = false;

            string zapytanie = "INSERT INTO [sl_CechaTw] (ctw_Id, ctw_Nazwa) VALUES (@ctw_Id,@ctw_Nazwa)";

            try
            {
                SqlCommand dodaj = new SqlCommand(zapytanie, conn);
                dodaj.Transaction = trans;

                // The new key goes into a local variable, not into Id. The row's ctw_Id and the Id
                // written into its name can therefore differ, and later lookups by Id go through
                // the name.
                int nowyId = sys.Identity("sl_CechaTw", conn, trans);

                dodaj.Parameters.Add("@ctw_Id", System.Data.SqlDbType.Int).Value = nowyId;
                // Id 12 and name "Shoes" give "kat:12:Shoes". The parameter is NVarChar(50), so
                // the prefix, id and name share those 50 characters.
                dodaj.Parameters.Add("@ctw_Nazwa", System.Data.SqlDbType.NVarChar, 50).Value = "kat:" + this.id.ToString() + ":" + this.nazwa;

                dodaj.ExecuteNonQuery();

                dodaj_kategorie = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                dodaj_kategorie = false;
            }
            return (dodaj_kategorie);
        }

        public virtual bool Dodaj(int _sklep)
        {
            bool dodaj_kategorie = false;


            string zapytanie = "INSERT INTO [sl_CechaTw] (ctw_Id, ctw_Nazwa) VALUES (@ctw_Id,@ctw_Nazwa)";

            try
            {
                SqlCommand dodaj = new SqlCommand(zapytanie, conn);
                dodaj.Transaction = trans;

                // Id takes the new ctw_Id, because the name written below carries no id to look it
                // up by.
                this.id = sys.Identity("sl_CechaTw", conn, trans);

                dodaj.Parameters.Add("@ctw_Id", System.Data.SqlDbType.Int).Value = id;
                // The name "Shoes" gives "kat::Shoes". GetIdSklep, SprawdzSklep and
                // SprawdzSklepCount look up exactly this form.
                dodaj.Parameters.Add("@ctw_Nazwa", System.Data.SqlDbType.NVarChar, 50).Value = String.Format("kat::{0}",this.nazwa);

                dodaj.ExecuteNonQuery();

                dodaj_kategorie = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                dodaj_kategorie = false;
            }
            finally
            {
                
            }

            return (dodaj_kategorie);
        }

        // dodanie z automatycznym Id
        public bool Dodaj(string _prefix)
        {
            bool dodaj_kategorie = false;


            string zapytanie = "INSERT INTO [sl_CechaTw] (ctw_Id, ctw_Nazwa) VALUES (@ctw_Id,@ctw_Nazwa)";

            try
            {
                SqlCommand dodaj = new SqlCommand(zapytanie, conn);
                dodaj.Transaction = trans;

                this.id = sys.Identity("sl_CechaTw", conn, trans);

                dodaj.Parameters.Add("@ctw_Id", System.Data.SqlDbType.Int).Value = this.id;
                // The prefix "grp", new ctw_Id 40 and name "Shoes" give "grp:40:Shoes".
                // GetId("40", "grp") then finds the row again.
                dodaj.Parameters.Add("@ctw_Nazwa", System.Data.SqlDbType.NVarChar, 50).Value = String.Format("{0}:{1}:{2}", _prefix, this.id.ToString(), this.nazwa);

                dodaj.ExecuteNonQuery();

                dodaj_kategorie = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                dodaj_kategorie = false;
            }
            finally
            {
                
            }

            return (dodaj_kategorie);
        }

        // dodanie z parametrem
        public bool Dodaj(string _prefix, string _parametr)
        {
            bool dodaj_kategorie = false;


            string zapytanie = "INSERT INTO [sl_CechaTw] (ctw_Id, ctw_Nazwa) VALUES (@ctw_Id,@ctw_Nazwa)";

            try
            {
                SqlCommand dodaj = new SqlCommand(zapytanie, conn);
                dodaj.Transaction = trans;

                this.id = sys.Identity("sl_CechaTw", conn, trans);

                dodaj.Parameters.Add("@ctw_Id", System.Data.SqlDbType.Int).Value = this.id;
                // The name is "<prefix>:<parametr>:<name>" and holds no id. GetId(name, prefix,
                // parametr) finds the row by exact comparison.
                dodaj.Parameters.Add("@ctw_Nazwa", System.Data.SqlDbType.NVarChar, 50).Value = String.Format("{0}:{1}:{2}", _prefix, _parametr, this.nazwa);

                dodaj.ExecuteNonQuery();

                dodaj_kategorie = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                dodaj_kategorie = false;
                // Id is reset on failure so it does not keep a ctw_Id whose row was not inserted.
                this.id = 0;
            }
            finally
            {
               
            }

            return (dodaj_kategorie);
        }

        public bool DodajNazwa()
        {
            // Stores Nazwa as it is, with no prefix. Such rows are found by GetIdByNazwa or
            // SprawdzNazwa, and UsunMasowo() removes them only when the name itself starts with
            // one of its prefixes.
            bool dodaj_kategorie = false;


            string zapytanie = "INSERT INTO [sl_CechaTw] (ctw_Id, ctw_Nazwa) VALUES (@ctw_Id,@ctw_Nazwa)";

            try
            {
                SqlCommand dodaj = new SqlCommand(zapytanie, conn);
                dodaj.Transaction = trans;

                this.id = sys.Identity("sl_CechaTw", conn, trans);

                dodaj.Parameters.Add("@ctw_Id", System.Data.SqlDbType.Int).Value = this.id;
                dodaj.Parameters.Add("@ctw_Nazwa", System.Data.SqlDbType.NVarChar, 50).Value = this.nazwa;

                dodaj.ExecuteNonQuery();

                dodaj_kategorie = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                dodaj_kategorie = false;
            }
            finally
            {
                
            }

            return (dodaj_kategorie);
        }

        // nazwa i poziom kategoria
        public virtual bool  Dodaj2(int _poziom)
        {
            bool dodaj_kategorie = false;


            string zapytanie = "INSERT INTO [sl_CechaTw] (ctw_Id, ctw_Nazwa) VALUES (@ctw_Id,@ctw_Nazwa)";

            try
            {
                SqlCommand dodaj = new SqlCommand(zapytanie, conn);
                dodaj.Transaction = trans;

                this.id = sys.Identity("sl_CechaTw", conn, trans);

                dodaj.Parameters.Add("@ctw_Id", System.Data.SqlDbType.Int).Value = this.id;
                // Level 3, new ctw_Id 40 and name "Shoes" give "kat3:40:Shoes". Sprawdz2 and
                // Zmien2 search with the same level prefix.
                dodaj.Parameters.Add("@ctw_Nazwa", System.Data.SqlDbType.NVarChar, 50).Value = String.Format("kat{0}:{1}:{2}", _poziom, this.id, this.nazwa);

                dodaj.ExecuteNonQuery();

                dodaj_kategorie = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                dodaj_kategorie = false;
            }
            finally
            {
               
            }

            return (dodaj_kategorie);
        }

        public virtual bool Zmien()
        {
            // When no row matches, GetId gives 0 and the UPDATE runs with ctw_Id 0. The method
            // still returns true, because the count of affected rows is not checked.
            bool zmien_kategorie = false;

            string zapytanie = "Update [sl_CechaTw] SET ctw_Nazwa=@ctw_Nazwa Where ctw_Id=@ctw_Id";

            try
            {
                SqlCommand zmien = new SqlCommand(zapytanie, conn);
                zmien.Transaction = trans;

                // GetId accepts both "kat:" and "kat2:" rows, but the name below is always written
                // with "kat:". A row found under "kat2:" therefore ends up as "kat:".
                zmien.Parameters.Add("@ctw_Id", System.Data.SqlDbType.Int).Value = GetId(this.id.ToString());
                zmien.Parameters.Add("@ctw_Nazwa", System.Data.SqlDbType.NVarChar, 50).Value = "kat:" + this.id.ToString() + ":" + this.nazwa;

                zmien.ExecuteNonQuery();

                zmien_kategorie = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                zmien_kategorie = false;
            }
            finally
            {

            }
            return (zmien_kategorie);
        }

        public bool Zmien(int _sklep)
        {
            bool zmien_kategorie = false;

            string zapytanie = "Update [sl_CechaTw] SET ctw_Nazwa=@ctw_Nazwa Where ctw_Id=@ctw_Id";

            try
            {
                SqlCommand zmien = new SqlCommand(zapytanie, conn);
                zmien.Transaction = trans;

                // The row is found by the "kat::" text built from the current Nazwa, so Nazwa must
                // match the stored name at the time of the call.
                zmien.Parameters.Add("@ctw_Id", System.Data.SqlDbType.Int).Value = GetIdSklep(this.nazwa);
                zmien.Parameters.Add("@ctw_Nazwa", System.Data.SqlDbType.NVarChar, 50).Value = String.Format("kat::{0}", this.nazwa);

                zmien.ExecuteNonQuery();

                zmien_kategorie = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                zmien_kategorie = false;
            }
            finally
            {
                
            }
            return (zmien_kategorie);
        }

        public bool Zmien(string _prefix)
        {
            // Looks up "<prefix>:<Id>:%" and writes back the same prefix and Id, so only the name
            // part of ctw_Nazwa changes.
            bool zmien_kategorie = false;

            string zapytanie = "Update [sl_CechaTw] SET ctw_Nazwa=@ctw_Nazwa Where ctw_Id=@ctw_Id";

            try
            {
                SqlCommand zmien = new SqlCommand(zapytanie, conn);
                zmien.Transaction = trans;

                zmien.Parameters.Add("@ctw_Id", System.Data.SqlDbType.Int).Value = GetId(this.id.ToString(), _prefix);
                zmien.Parameters.Add("@ctw_Nazwa", System.Data.SqlDbType.NVarChar, 50).Value = String.Format("{0}:{1}:{2}",_prefix, this.id.ToString(), this.nazwa);

                zmien.ExecuteNonQuery();

                zmien_kategorie = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                zmien_kategorie = false;
            }
            finally
            {
               
            }
            return (zmien_kategorie);
        }

        /// <summary>
        /// Finds the row through the "kat&lt;level&gt;:&lt;Id&gt;:" name that Dodaj2 writes, at
        /// any level.
        /// </summary>
        public virtual bool Zmien2(int _poziom)
        {
            bool zmien_kategorie = false;

            string zapytanie = "Update [sl_CechaTw] SET ctw_Nazwa=@ctw_Nazwa Where ctw_Id=@ctw_Id";

            try
            {
                SqlCommand zmien = new SqlCommand(zapytanie, conn);
                zmien.Transaction = trans;

                // The lookup prefix is "kat" plus the level, so only rows of that one level match.
                // Level 2 and Id 12 give LIKE 'kat2:12:%'.
                zmien.Parameters.Add("@ctw_Id", System.Data.SqlDbType.Int).Value = GetId(this.id.ToString(), "kat" + _poziom);
                zmien.Parameters.Add("@ctw_Nazwa", System.Data.SqlDbType.NVarChar, 50).Value = String.Format("kat{0}:{1}:{2}", _poziom.ToString(), this.id, this.nazwa);

                zmien.ExecuteNonQuery();

                zmien_kategorie = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                zmien_kategorie = false;
            }
            finally
            {

            }
            return (zmien_kategorie);
        }

        

        public bool Usun()
        {
            bool Usun_kategorie = false;

            string zapytanie = "Delete [sl_CechaTw] Where ctw_Id=@ctw_Id";

            SqlCommand usun;
            try
            {
                usun = new SqlCommand(zapytanie, conn);
                usun.Transaction = trans;

                // With NowyAlgorytm set, Id must already be the ctw_Id, as after Dodaj(string) or
                // a matching SprawdzSklep. Otherwise Id is the number embedded in a "kat:" or
                // "kat2:" name, and GetId translates it.
                if(NowyAlgorytm)
                    usun.Parameters.Add("@ctw_Id", System.Data.SqlDbType.Int).Value = id;
                else
                    usun.Parameters.Add("@ctw_Id", System.Data.SqlDbType.Int).Value = GetId(this.id.ToString());

                usun.ExecuteNonQuery();

                Usun_kategorie = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                Usun_kategorie = false;
            }
            finally
            {
                usun = null;
            }

            return (Usun_kategorie);
        }

        public bool Usun(string _prefix)
        {
            // Deletes the row whose name starts with "<prefix>:<Id>:". If GetId finds nothing, the
            // DELETE uses ctw_Id 0 and the method still returns true.
            bool Usun_kategorie = false;

            string zapytanie = "Delete [sl_CechaTw] Where ctw_Id=@ctw_Id";

            try
            {
                SqlCommand usun = new SqlCommand(zapytanie, conn);
                usun.Transaction = trans;

                usun.Parameters.Add("@ctw_Id", System.Data.SqlDbType.Int).Value = GetId(this.id.ToString(), _prefix);

                usun.ExecuteNonQuery();

                Usun_kategorie = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                Usun_kategorie = false;
            }
            finally
            {
                
            }

            return (Usun_kategorie);
        }

        public virtual bool UsunMasowo()
        {
            bool Usun_kategorie = false;

            // The "kat:" test also covers the "kat::" rows written by Dodaj(int). The other four
            // tests cover the levels 2 to 5 written by Dodaj2.
            string zapytanie = "Delete from [sl_CechaTw] Where Left(ctw_Nazwa,4)='kat:' or Left(ctw_Nazwa,5)='kat2:' or Left(ctw_Nazwa,5)='kat3:' or Left(ctw_Nazwa,5)='kat4:' or Left(ctw_Nazwa,5)='kat5:'";

            try
            {
                SqlCommand usun = new SqlCommand(zapytanie, conn);
                usun.Transaction = trans;

                usun.ExecuteNonQuery();

                Usun_kategorie = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                Usun_kategorie = false;
            }
            finally
            {
                
            }

            return (Usun_kategorie);
        }

        public bool UsunMasowo(string _prefix)
        {
            bool Usun_kategorie = false;

            string zapytanie = "Delete from [sl_CechaTw] Where Left(ctw_Nazwa,@ile)=@cecha";

            try
            {
                // The colon is added here, so the prefix "kat2" gives "kat2:" with length 5, the
                // same test UsunMasowo() writes out by hand. A prefix that contains a colon at its
                // end is matched with two colons.
                string cecha = String.Format("{0}:", _prefix);

                SqlCommand usun = new SqlCommand(zapytanie, conn);
                usun.Transaction = trans;
                usun.Parameters.Add("@cecha", System.Data.SqlDbType.NVarChar, 50).Value = cecha;
                usun.Parameters.Add("@ile", System.Data.SqlDbType.Int).Value = cecha.Length;

                usun.ExecuteNonQuery();

                Usun_kategorie = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                Usun_kategorie = false;
            }
            finally
            {
                
            }

            return (Usun_kategorie);
        }

        public int GetId(string _id) {
            int _return = 0;
            // The colon after the id keeps "12" from matching "kat:123:Shoes". With several
            // matching rows, the first row the server returns is used.
            string zapytanie = "Select ctw_Id from [sl_CechaTw] Where ctw_Nazwa Like 'kat:' + @id + ':%' or ctw_Nazwa Like 'kat2:' + @id + ':%'";

            SqlCommand sql;
            try
            {
                sql = new SqlCommand(zapytanie, conn);
                sql.Transaction = trans;
                sql.Parameters.Add("@id", System.Data.SqlDbType.NVarChar).Value = _id ?? String.Empty;

                if (sql.ExecuteScalar() != null)
                {
                    string ctw_id = sql.ExecuteScalar().ToString();

                    // A ctw_Id of zero or below is reported as 0, the same value used when nothing
                    // matches.
                    if (Convert.ToInt32(ctw_id) > 0)
                        _return = Convert.ToInt32(ctw_id);
                    else
                        _return = 0;
                }
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                _return = 0;
            }
            finally
            {
                sql = null;
            }

            return (_return);
        }

        /// <summary>
        /// Compares the whole name exactly with "kat::" plus the given text. When no row matches or
        /// the query fails, the method returns 0 and ErrMsg is set.
        /// </summary>
        public int GetIdSklep(string _id)
        {
            int _return = 0;
            string zapytanie = "Select ctw_Id from [sl_CechaTw] Where ctw_Nazwa='kat::' + @nazwa";

            try
            {
                SqlCommand sql = new SqlCommand(zapytanie, conn);
                sql.Transaction = trans;
                sql.Parameters.Add("@nazwa", System.Data.SqlDbType.NVarChar).Value = _id ?? String.Empty;
                string ctw_id = sql.ExecuteScalar().ToString();

                if (Convert.ToInt32(ctw_id) > 0)
                    _return = Convert.ToInt32(ctw_id);
                else
                    _return = 0;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                _return = 0;
            }
            finally
            {
                
            }

            return (_return);
        }

        public int GetId(string _id, string _prefix)
        {
            int _return = 0;

            // Follows the same LIKE rule as GetId(string) but with a caller-chosen prefix: "grp"
            // and "40" give 'grp:40:%'. A % or _ inside the prefix or id acts as a LIKE wildcard,
            // and no match returns 0 with ErrMsg set.
            string zapytanie = "Select ctw_Id from [sl_CechaTw] Where ctw_Nazwa Like @prefix + ':' + @id + ':%'";

            try
            {
                SqlCommand sql = new SqlCommand(zapytanie, conn);
                sql.Transaction = trans;
                sql.Parameters.Add("@prefix", System.Data.SqlDbType.NVarChar).Value = _prefix ?? String.Empty;
                sql.Parameters.Add("@id", System.Data.SqlDbType.NVarChar).Value = _id ?? String.Empty;
                string ctw_id = sql.ExecuteScalar().ToString();

                if (Convert.ToInt32(ctw_id) > 0)
                    _return = Convert.ToInt32(ctw_id);
                else
                    _return = 0;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                _return = 0;
            }
            finally
            {
                
            }

            return (_return);
        }

        public int GetId(string _id, string _prefix, string _parametr)
        {
            int _return = 0;

            // Compares with "<prefix>:<parametr>:<_id>" exactly. The last segment is whatever text
            // was stored there, such as the name written by Dodaj(string, string).
            string zapytanie = "Select ctw_Id from [sl_CechaTw] Where ctw_Nazwa=@prefix + ':' + @parametr + ':' + @id";

            try
            {
                SqlCommand sql = new SqlCommand(zapytanie, conn);
                sql.Transaction = trans;
                sql.Parameters.Add("@prefix", System.Data.SqlDbType.NVarChar).Value = _prefix ?? String.Empty;
                sql.Parameters.Add("@parametr", System.Data.SqlDbType.NVarChar).Value = _parametr ?? String.Empty;
                sql.Parameters.Add("@id", System.Data.SqlDbType.NVarChar).Value = _id ?? String.Empty;
                string ctw_id = sql.ExecuteScalar().ToString();

                if (Convert.ToInt32(ctw_id) > 0)
                    _return = Convert.ToInt32(ctw_id);
                else
                    _return = 0;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                _return = 0;
            }
            finally
            {

            }

            return (_return);
        }

        public virtual bool Sprawdz()
        {
            bool _return = false;

            // Id 12 builds LIKE 'kat:12:%'. Id is formatted into the SQL text rather than passed
            // as a parameter.
            string zapytanie = String.Format("Select Count(*) from [sl_CechaTw] Where ctw_Nazwa Like 'kat:{0}:%'", this.id);

            SqlCommand sql;
            try
            {
                sql = new SqlCommand(zapytanie, conn);
                sql.Transaction = trans;
                string ctw_id = sql.ExecuteScalar().ToString();

                if (Convert.ToInt32(ctw_id) > 0)
                    _return = true;
                else
                    _return = false;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                // A failed query reports true, so callers treat an error as if the row already
                // existed.
                _return = true;
            }
            finally
            {
                sql = null;
            }

            return (_return);
        }

        public bool SprawdzSklep(string _nazwa)
        {
            bool _return = false;


            string zapytanie = "Select TOP 1 ctw_Id from [sl_CechaTw] Where ctw_Nazwa = 'kat::' + @nazwa";

            try
            {
                SqlCommand sql = new SqlCommand(zapytanie, conn);
                sql.Transaction = trans;
                sql.Parameters.Add("@nazwa", System.Data.SqlDbType.NVarChar).Value = _nazwa ?? String.Empty;
                string ctw_id = sql.ExecuteScalar().ToString();

                if (Convert.ToInt32(ctw_id) > 0)
                {
                    // On a match, the found ctw_Id is copied into Id, so a following Usun() with
                    // NowyAlgorytm set acts on that row. A failed query returns true.
                    int.TryParse(ctw_id, out id);
                    _return = true;
                }

                else
                    _return = false;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                _return = true;
            }
            finally
            {
                
            }

            return (_return);
        }

        /// <summary>
        /// Runs the same test as SprawdzSklep but counts rows, so any number of duplicates gives
        /// true and Id stays unchanged. An error also returns true.
        /// </summary>
        public bool SprawdzSklepCount(string _nazwa)
        {
            bool _return = false;

            string zapytanie = "Select Count(*) from [sl_CechaTw] Where ctw_Nazwa = 'kat::' + @nazwa";

            try
            {
                SqlCommand sql = new SqlCommand(zapytanie, conn);
                sql.Transaction = trans;
                sql.Parameters.Add("@nazwa", System.Data.SqlDbType.NVarChar).Value = _nazwa ?? String.Empty;
                string ctw_id = sql.ExecuteScalar().ToString();

                if (Convert.ToInt32(ctw_id) > 0)
                {
                    _return = true;
                }

                else
                    _return = false;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                _return = true;
            }
            finally
            {
                
            }

            return (_return);
        }

        /// <summary>
        /// Id is left unchanged, so Zmien(prefix) and Usun(prefix) still find the row by it.
        /// </summary>
        public bool Sprawdz(string _prefix)
        {
            bool _return = false;

            string zapytanie = "Select Count(*) from [sl_CechaTw] Where ctw_Nazwa Like @prefix + ':' + @id + ':%'";
            

            try
            {
                SqlCommand sql = new SqlCommand(zapytanie, conn);
                sql.Transaction = trans;
                sql.Parameters.Add("@prefix", System.Data.SqlDbType.NVarChar).Value = _prefix ?? String.Empty;
                // Id is sent as text, so Id 12 with the prefix "grp" matches 'grp:12:%'. A count
                // above zero or a failed query returns true.
                sql.Parameters.Add("@id", System.Data.SqlDbType.NVarChar).Value = this.id.ToString();
                string ctw_id = sql.ExecuteScalar().ToString();

                if (Convert.ToInt32(ctw_id) > 0)
                {
                    _return = true;
                }
                    
                else
                    _return = false;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                _return = true;
            }
            finally
            {
                
            }

            return (_return);
        }

        public int GetIdByNazwa(string nazwa)
        {
            int _return = 0;

            string zapytanie = "Select ctw_Id from [sl_CechaTw] Where ctw_Nazwa = @Nazwa";

            try
            {

                using (SqlCommand sql = new SqlCommand(zapytanie, conn, trans))
                {
                    sql.Parameters.Add("@Nazwa", System.Data.SqlDbType.NVarChar).Value = nazwa ?? String.Empty;
                    // The whole ctw_Nazwa must match, and the using block disposes the command. No
                    // match or an error returns 0, and a value that fails TryParse also leaves 0.
                    int.TryParse(sql.ExecuteScalar().ToString().Replace('.', ','), out _return);
                }

            }
            catch (Exception e)
            {
                errMsg = e.Message;
                _return = 0;
            }

            return (_return);
        }

        public int SprawdzNazwa(string _nazwa)
        {
            int _return = 0;

            string zapytanie = "Select ctw_Id  from [sl_CechaTw] Where ctw_Nazwa=@Nazwa";


            try
            {
                SqlCommand sql = new SqlCommand(zapytanie, conn);
                sql.Transaction = trans;
                sql.Parameters.Add("@Nazwa", System.Data.SqlDbType.NVarChar, 50).Value = _nazwa;

                object result = sql.ExecuteScalar();
                // A missing row is checked before conversion, so no match returns 0 without
                // setting ErrMsg, unlike GetIdByNazwa.
                if (result != null)
                {
                    int.TryParse(result.ToString(), out _return);
                }
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                _return = 0;
            }
            finally
            {

            }

            return (_return);
        }

        public virtual bool Sprawdz2(int _poziom)
        {
            bool _return = false;


            // The format puts Id in {0} and the level in {1}: Id 12 with level 3 builds LIKE
            // 'kat3:12:%'. As in Sprawdz(), an error returns true.
            string zapytanie = String.Format("Select Count(*) from [sl_CechaTw] Where ctw_Nazwa Like 'kat{1}:{0}:%'", this.id, _poziom.ToString());

            SqlCommand sql;
            try
            {
                sql = new SqlCommand(zapytanie, conn);
                sql.Transaction = trans;
                string ctw_id = sql.ExecuteScalar().ToString();

                if (Convert.ToInt32(ctw_id) > 0)
                    _return = true;
                else
                    _return = false;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                _return = true;
            }
            finally
            {
                sql = null;
            }

            return (_return);
        }

    }
}
