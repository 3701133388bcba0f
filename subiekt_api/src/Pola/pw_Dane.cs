/*
 * Stores one value in the pw_Dane table for one object, identified by IdObiektu and TypObiektu.
 * Dodaj first asks NazwaPola to turn PoleDodatkowe into a column name through the pw_Pole table.
 * For pwd_Kwota and pwd_Liczba columns it then rewrites Polish-format numbers into invariant form.
 * Finally one statement either updates that column in the object's existing row or inserts a new
 * row. Conn and Trans must be set before Dodaj, because both queries run on them. Failures return
 * false and leave their text in ErrMsg.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

namespace subiekt_api.Pola
{
    public class pw_Dane
    {
        /// <summary>
        /// Matched against both pwp_Nazwa and pwp_Pole, so either the display name or the column
        /// name itself is accepted.
        /// </summary>
        string poleDodatkowe;
        string wartosc;
        SqlConnection conn;
        SqlTransaction trans;
        int pwd_IdObiektu;
        int pwd_TypObiektu;
        /// <summary>
        /// Holds the last failure message; a successful Dodaj does not clear it.
        /// </summary>
        string errMsg;
        public string PoleDodatkowe
        {
            get { return poleDodatkowe; }
            set { poleDodatkowe = value; }
        }

        public string Wartosc
        {
            get { return wartosc; }
            set { wartosc = value; }
        }

        public SqlConnection Conn
        {
            get { return conn; }
            set { conn = value; }
        }

        public SqlTransaction Trans
        {
            get { return trans; }
            set { trans = value; }
        }

        public int IdObiektu
        {
            get { return pwd_IdObiektu; }
            set { pwd_IdObiektu = value; }
        }

        public int TypObiektu
        {
            get { return pwd_TypObiektu; }
            set { pwd_TypObiektu = value; }
        }

        public string ErrMsg
        {
            get { return errMsg; }
            set { errMsg = value; }
        }
        public pw_Dane() { }
        /// <summary>
        /// Returns the pwp_Pole value of the matching pw_Pole row. It returns an empty string when
        /// no row matches or the query throws, and in the throwing case errMsg is set. Once a
        /// non-null result is seen, the query is executed a second time to read the value.
        /// </summary>
        string NazwaPola(string _poleNazwa)
        {
            string selectSQL = @"Select pwp_Pole from pw_Pole Where pwp_Nazwa=@pole or pwp_Pole=@pole";
            string nazwaPola = string.Empty;

            SqlCommand selectCmd;
            try
            {
                selectCmd = new SqlCommand(selectSQL, conn);
                selectCmd.Transaction = trans;
                selectCmd.Parameters.Add("@pole", SqlDbType.VarChar, 50).Value = _poleNazwa;

                if (selectCmd.ExecuteScalar() != null)
                {
                    nazwaPola = selectCmd.ExecuteScalar().ToString();
                }
            }
            catch (Exception e)
            {
                nazwaPola = string.Empty;
                errMsg = e.Message;
            }
            finally
            {
                selectCmd = null;
            }
            return nazwaPola;
        }

        public bool Dodaj()
        {
            bool wynik = false;

            var nazwaPola = NazwaPola(poleDodatkowe);
            // Empty means no match or a failed lookup, and a stored value of "0" is refused the
            // same way. In both cases the else branch overwrites errMsg, replacing any message
            // NazwaPola left.
            if (nazwaPola != string.Empty && nazwaPola != "0")
            {
                // Uses Contains rather than equality, so any column whose name includes pwd_Kwota
                // takes this path. Example: "12,50" parsed as pl-PL becomes "12.50". Text that
                // does not parse, or null, is passed on unchanged.
                if (nazwaPola.Contains("pwd_Kwota"))
                {
                    CultureInfo decCul = CultureInfo.GetCultureInfo("pl-PL");
                    decimal kwotaDecimal;
                    if (decimal.TryParse(wartosc, NumberStyles.Number, decCul, out kwotaDecimal))
                    {
                        wartosc = kwotaDecimal.ToString(CultureInfo.InvariantCulture);
                    }
                }
                else
                if (nazwaPola.Contains("pwd_Liczba"))
                {
                    CultureInfo intCul = CultureInfo.GetCultureInfo("pl-PL");
                    int liczbaInt;
                    // NumberStyles.Number allows a decimal separator, so "5,00" still parses to 5
                    // and is sent as "5". "5,5" fails to parse and stays as typed.
                    if (int.TryParse(wartosc, NumberStyles.Number, intCul, out liczbaInt))
                    {
                        wartosc = liczbaInt.ToString(CultureInfo.InvariantCulture);
                    }
                }

                // The column name is inserted as text because it cannot be a parameter; it comes
                // from the pw_Pole lookup above. Both the existence check and the update match on
                // object id and type, so Dodaj inserts only when no row exists for that pair.
                string SQL =
                    string.Format(@"if exists (Select 1 from pw_Dane Where pwd_IdObiektu=@pwd_IdObiektu and pwd_TypObiektu=@pwd_TypObiektu )
Begin
    Update pw_Dane Set {0}=@wartosc Where 
 pwd_IdObiektu=@pwd_IdObiektu and pwd_TypObiektu=@pwd_TypObiektu;
End
else 
    Insert Into pw_Dane 
(pwd_Id, pwd_IdObiektu, pwd_TypObiektu, {0}) 
values
(@pwd_Id, @pwd_IdObiektu, @pwd_TypObiektu, @wartosc)",
                    nazwaPola);

                try
                {
                    SqlCommand Cmd;
                    Cmd = new SqlCommand(SQL, conn);
                    Cmd.Transaction = trans;
                    // sys.Identity is called on every run, including when the update branch is
                    // taken and @pwd_Id goes unused.
                    Cmd.Parameters.Add("@pwd_Id", SqlDbType.Int).Value = sys.Identity("pw_Dane", conn, trans);
                    Cmd.Parameters.Add("@pwd_IdObiektu", SqlDbType.Int).Value = pwd_IdObiektu;
                    Cmd.Parameters.Add("@pwd_TypObiektu", SqlDbType.Int).Value = pwd_TypObiektu;
                    // A null value is stored as an empty string.
                    Cmd.Parameters.Add("@wartosc", SqlDbType.NVarChar).Value = (object)wartosc ?? string.Empty;
                    Cmd.ExecuteNonQuery();
                    wynik = true;
                }
                catch (Exception e)
                {
                    errMsg = e.Message;
                    wynik = false;
                }
                finally
                {

                }



            }
            else
            {
                errMsg = "Nieznaleziono pola dodatkowego.";
                wynik = false;
            }
            return wynik;
        }


    }
}
