namespace subiekt_api.pro {
    using System;
    using System.Data;
    using System.Reflection;
    using System.Data.SqlClient;
    using System.Text.RegularExpressions;
    using System.Linq;

    /// <summary>
    /// An instance keeps a single product's price row together with its own Conn, Transaction,
    /// ErrMsg and the three commands built by Prepare, so all its instance methods share one
    /// connection and one transaction at a time. The static methods further down take the
    /// connection and transaction as arguments instead of reading these properties.
    /// </summary>
    public class Ceny {
        /// <summary>
        /// Null is allowed, and each command then runs outside any transaction. When Conn already
        /// has an open local transaction, SqlClient rejects a command whose Transaction is not set
        /// to it. In that case this must be assigned before any method runs, and before Prepare for
        /// the prepared commands.
        /// </summary>
        private SqlTransaction transaction;

        /// <summary>
        /// Row id in tw_Cena. Dodaj and DodajPrepare insert it exactly as set. Zmien, ZmienPrepare,
        /// ZmienPojedynczo, ZmienWybranaCene and Wybierz use it together with tc_idtowar to pick
        /// the row. Sprawdz and SprawdzPrepare overwrite it only when they find a row with an id
        /// above 0, and Przypisz fills it from the tc_Id column.
        /// </summary>
        private int tc_id;
        /// <summary>
        /// Product id. Sprawdz and SprawdzPrepare search on it alone, while every update and
        /// Wybierz also require tc_id to match. A tc_id that belongs to another product's row
        /// therefore matches nothing, and the update changes no row.
        /// </summary>
        private int tc_idtowar;
        /// <summary>
        /// Level 0 net and gross. The full writes always include them, and ZmienPojedynczo writes
        /// them from these fields whatever level it is asked to change. ZmienWybranaCene writes
        /// them only for the name "CenaNetto0". GetPriceLevel reads the stored pair when it is
        /// called with level 0, for example when a promotion carries level 0.
        /// </summary>
        private decimal tc_cenanetto0;
        private decimal tc_cenabrutto0;
        private int tc_idwalutakurs;
        private decimal tc_walutakurs;
        private decimal tc_cenanettowaluta;
        private decimal tc_cenanettowaluta2;
        private decimal tc_cenawalutanarzut;
        private int tc_podstawakc;

        /// <summary>
        /// Net prices of levels 1 to 10. The digit in each name matches the digit that
        /// ZmienPojedynczo and ZmienWybranaCene splice into column and parameter names, so fields,
        /// columns and parameters must keep the same numbering. Like every decimal field here, they
        /// are sent as SqlDbType.Money, which stores four decimal places.
        /// </summary>
        private decimal tc_cenanetto1,
                tc_cenanetto2,
				tc_cenanetto3,
				tc_cenanetto4,
				tc_cenanetto5,
				tc_cenanetto6,
				tc_cenanetto7,
				tc_cenanetto8,
				tc_cenanetto9,
				tc_cenanetto10;

        /// <summary>
        /// Gross prices of the same levels. Nothing in this class derives net from gross or gross
        /// from net, so the caller keeps each pair consistent. The one-shot and prepared writes
        /// send both exactly as they are held.
        /// </summary>
        private decimal tc_cenabrutto1,
            	tc_cenabrutto2,
				tc_cenabrutto3,
				tc_cenabrutto4,
				tc_cenabrutto5,
				tc_cenabrutto6,
				tc_cenabrutto7,
				tc_cenabrutto8,
				tc_cenabrutto9,
				tc_cenabrutto10;

        /// <summary>
        /// Zysk, narzut and marza per level (this group and the next two) are stored and read back
        /// unchanged, and no method here computes them from the prices. ZmienPojedynczo takes them
        /// as arguments, ZmienWybranaCene copies them from the chosen level's fields, and level 0
        /// has none of them.
        /// </summary>
        private decimal tc_zysk1,
				tc_zysk2,
				tc_zysk3,
				tc_zysk4,
				tc_zysk5,
				tc_zysk6,
				tc_zysk7,
				tc_zysk8,
				tc_zysk9,
				tc_zysk10;

        private decimal tc_narzut1,
				tc_narzut2,
				tc_narzut3,
				tc_narzut4,
				tc_narzut5,
				tc_narzut6,
				tc_narzut7,
				tc_narzut8,
				tc_narzut9,
				tc_narzut10;

        private decimal tc_marza1,
				tc_marza2,
				tc_marza3,
				tc_marza4,
				tc_marza5,
				tc_marza6,
				tc_marza7,
				tc_marza8,
				tc_marza9,
				tc_marza10;

        /// <summary>
        /// Per-level values sent as SqlDbType.Int, so they hold whole numbers only. Level 0 has no
        /// kurswaluty field, and Przypisz fills these through its Int32 case.
        /// </summary>
        private int tc_kurswaluty1,
			tc_kurswaluty2,
			tc_kurswaluty3,
			tc_kurswaluty4,
			tc_kurswaluty5,
			tc_kurswaluty6,
			tc_kurswaluty7,
			tc_kurswaluty8,
			tc_kurswaluty9,
			tc_kurswaluty10;

        /// <summary>
        /// Starts as a new, unconfigured connection so the field is never null. Until the caller
        /// assigns Conn, any command that runs on it throws because the connection is not open. The
        /// methods with a catch block turn that into false with the message in errMsg, and Prepare
        /// only records the message.
        /// </summary>
        private SqlConnection conn = new SqlConnection();
        /// <summary>
        /// Holds the latest failure message. No method of this class clears it, so after a call
        /// that returns true it can still show an older failure. Read it after a false result, and
        /// after Prepare, which has no return value.
        /// </summary>
        private string errMsg = string.Empty;
        /// <summary>
        /// Every string field starts as an empty string, not null. A property set to null would
        /// leave the matching parameter's Value null, which SqlClient treats as a parameter that
        /// was not supplied, and the command then fails. Pass an empty string instead.
        /// </summary>
        private string tc_walutaid = string.Empty;
        private string tc_walutajedn = string.Empty;
        /// <summary>
        /// Level 0 currency code. ZmienPojedynczo rewrites it on every call together with the
        /// chosen level's code, while ZmienWybranaCene never writes it, even for "CenaNetto0". Its
        /// stored column tc_IdWaluta0 is what GetPriceLevel returns as the currency for level 0.
        /// </summary>
        private string tc_idwaluta0 = string.Empty;
        private string tc_idwaluta1 = string.Empty;
        private string tc_idwaluta2 = string.Empty;
        private string tc_idwaluta3 = string.Empty;
        private string tc_idwaluta4 = string.Empty;
        private string tc_idwaluta5 = string.Empty;
        private string tc_idwaluta6 = string.Empty;
        private string tc_idwaluta7 = string.Empty;
        private string tc_idwaluta8 = string.Empty;
        private string tc_idwaluta9 = string.Empty;
        private string tc_idwaluta10 = string.Empty;

        /// <summary>
        /// These three start as bare commands with no text or parameters. Prepare replaces all
        /// three with new objects on every call, so calling it again never adds a second set of
        /// parameters to the old ones.
        /// </summary>
        private SqlCommand addCmd = new SqlCommand();
        private SqlCommand updCmd = new SqlCommand();
        private SqlCommand sprCmd = new SqlCommand();

        /// <summary>
        /// The one-shot methods and Wybierz read the connection at call time, so switching
        /// connections between calls takes effect at once. The commands built by Prepare keep the
        /// connection they were given then.
        /// </summary>
        public SqlConnection Conn {
            get { return conn; }
            set { conn = value; }
        }

        public SqlTransaction Transaction {
            get { return transaction; }
            set { transaction = value; }
        }

        /// <summary>
        /// Read-only for callers. Przypisz, being static, writes the private field of the instance
        /// it fills, so a failed Przypisz shows up here on that instance.
        /// </summary>
        public string ErrMsg {
            get { return errMsg; }
        }

        /// <summary>
        /// Przypisz fills properties, not fields, by comparing column names and property names
        /// case-insensitively, so tc_Id lands here. If any of these properties is renamed so it no
        /// longer matches its column name, Przypisz stops loading that column without raising an
        /// error.
        /// </summary>
        public int Tc_id {
            get { return tc_id; }
            set { tc_id = value; }
        }

        public int Tc_idtowar {
            get { return tc_idtowar; }
            set { tc_idtowar = value; }
        }

        public decimal Tc_cenanetto0 {
            get { return tc_cenanetto0; }
            set { tc_cenanetto0 = value; }
        }

        public decimal Tc_cenabrutto0 {
            get { return tc_cenabrutto0; }
            set { tc_cenabrutto0 = value; }
        }

        public string Tc_walutaid {
            get { return tc_walutaid; }
            set { tc_walutaid = value; }
        }

        public int Tc_idwalutakurs {
            get { return tc_idwalutakurs; }
            set { tc_idwalutakurs = value; }
        }

        public decimal Tc_walutakurs {
            get { return tc_walutakurs; }
            set { tc_walutakurs = value; }
        }

        public decimal Tc_cenanettowaluta {
            get { return tc_cenanettowaluta; }
            set { tc_cenanettowaluta = value; }
        }

        public decimal Tc_cenanettowaluta2 {
            get { return tc_cenanettowaluta2; }
            set { tc_cenanettowaluta2 = value; }
        }

        public decimal Tc_cenawalutanarzut {
            get { return tc_cenawalutanarzut; }
            set { tc_cenawalutanarzut = value; }
        }

        public string Tc_walutajedn {
            get { return tc_walutajedn; }
            set { tc_walutajedn = value; }
        }

        public int Tc_podstawakc {
            get { return tc_podstawakc; }
            set { tc_podstawakc = value; }
        }

        public decimal Tc_cenanetto1 {
            get { return tc_cenanetto1; }
            set { tc_cenanetto1 = value; }
        }

        public decimal Tc_cenanetto2 {
            get { return tc_cenanetto2; }
            set { tc_cenanetto2 = value; }
        }

        public decimal Tc_cenanetto3 {
            get { return tc_cenanetto3; }
            set { tc_cenanetto3 = value; }
        }

        public decimal Tc_cenanetto4 {
            get { return tc_cenanetto4; }
            set { tc_cenanetto4 = value; }
        }

        public decimal Tc_cenanetto5 {
            get { return tc_cenanetto5; }
            set { tc_cenanetto5 = value; }
        }

        public decimal Tc_cenanetto6 {
            get { return tc_cenanetto6; }
            set { tc_cenanetto6 = value; }
        }

        public decimal Tc_cenanetto7 {
            get { return tc_cenanetto7; }
            set { tc_cenanetto7 = value; }
        }

        public decimal Tc_cenanetto8 {
            get { return tc_cenanetto8; }
            set { tc_cenanetto8 = value; }
        }

        public decimal Tc_cenanetto9 {
            get { return tc_cenanetto9; }
            set { tc_cenanetto9 = value; }
        }

        public decimal Tc_cenanetto10 {
            get { return tc_cenanetto10; }
            set { tc_cenanetto10 = value; }
        }

        public decimal Tc_cenabrutto1 {
            get { return tc_cenabrutto1; }
            set { tc_cenabrutto1 = value; }
        }

        public decimal Tc_cenabrutto2 {
            get { return tc_cenabrutto2; }
            set { tc_cenabrutto2 = value; }
        }

        public decimal Tc_cenabrutto3 {
            get { return tc_cenabrutto3; }
            set { tc_cenabrutto3 = value; }
        }

        public decimal Tc_cenabrutto4 {
            get { return tc_cenabrutto4; }
            set { tc_cenabrutto4 = value; }
        }

        public decimal Tc_cenabrutto5 {
            get { return tc_cenabrutto5; }
            set { tc_cenabrutto5 = value; }
        }

        public decimal Tc_cenabrutto6 {
            get { return tc_cenabrutto6; }
            set { tc_cenabrutto6 = value; }
        }

        public decimal Tc_cenabrutto7 {
            get { return tc_cenabrutto7; }
            set { tc_cenabrutto7 = value; }
        }

        public decimal Tc_cenabrutto8 {
            get { return tc_cenabrutto8; }
            set { tc_cenabrutto8 = value; }
        }

        public decimal Tc_cenabrutto9 {
            get { return tc_cenabrutto9; }
            set { tc_cenabrutto9 = value; }
        }

        public decimal Tc_cenabrutto10 {
            get { return tc_cenabrutto10; }
            set { tc_cenabrutto10 = value; }
        }

        public decimal Tc_zysk1 {
            get { return tc_zysk1; }
            set { tc_zysk1 = value; }
        }

        public decimal Tc_zysk2 {
            get { return tc_zysk2; }
            set { tc_zysk2 = value; }
        }

        public decimal Tc_zysk3 {
            get { return tc_zysk3; }
            set { tc_zysk3 = value; }
        }

        public decimal Tc_zysk4 {
            get { return tc_zysk4; }
            set { tc_zysk4 = value; }
        }

        public decimal Tc_zysk5 {
            get { return tc_zysk5; }
            set { tc_zysk5 = value; }
        }

        public decimal Tc_zysk6 {
            get { return tc_zysk6; }
            set { tc_zysk6 = value; }
        }

        public decimal Tc_zysk7 {
            get { return tc_zysk7; }
            set { tc_zysk7 = value; }
        }

        public decimal Tc_zysk8 {
            get { return tc_zysk8; }
            set { tc_zysk8 = value; }
        }

        public decimal Tc_zysk9 {
            get { return tc_zysk9; }
            set { tc_zysk9 = value; }
        }

        public decimal Tc_zysk10 {
            get { return tc_zysk10; }
            set { tc_zysk10 = value; }
        }

        public decimal Tc_narzut1 {
            get { return tc_narzut1; }
            set { tc_narzut1 = value; }
        }

        public decimal Tc_narzut2 {
            get { return tc_narzut2; }
            set { tc_narzut2 = value; }
        }

        public decimal Tc_narzut3 {
            get { return tc_narzut3; }
            set { tc_narzut3 = value; }
        }

        public decimal Tc_narzut4 {
            get { return tc_narzut4; }
            set { tc_narzut4 = value; }
        }

        public decimal Tc_narzut5 {
            get { return tc_narzut5; }
            set { tc_narzut5 = value; }
        }

        public decimal Tc_narzut6 {
            get { return tc_narzut6; }
            set { tc_narzut6 = value; }
        }

        public decimal Tc_narzut7 {
            get { return tc_narzut7; }
            set { tc_narzut7 = value; }
        }

        public decimal Tc_narzut8 {
            get { return tc_narzut8; }
            set { tc_narzut8 = value; }
        }

        public decimal Tc_narzut9 {
            get { return tc_narzut9; }
            set { tc_narzut9 = value; }
        }

        public decimal Tc_narzut10 {
            get { return tc_narzut10; }
            set { tc_narzut10 = value; }
        }

        public decimal Tc_marza1 {
            get { return tc_marza1; }
            set { tc_marza1 = value; }
        }

        public decimal Tc_marza2 {
            get { return tc_marza2; }
            set { tc_marza2 = value; }
        }

        public decimal Tc_marza3 {
            get { return tc_marza3; }
            set { tc_marza3 = value; }
        }

        public decimal Tc_marza4 {
            get { return tc_marza4; }
            set { tc_marza4 = value; }
        }

        public decimal Tc_marza5 {
            get { return tc_marza5; }
            set { tc_marza5 = value; }
        }

        public decimal Tc_marza6 {
            get { return tc_marza6; }
            set { tc_marza6 = value; }
        }

        public decimal Tc_marza7 {
            get { return tc_marza7; }
            set { tc_marza7 = value; }
        }

        public decimal Tc_marza8 {
            get { return tc_marza8; }
            set { tc_marza8 = value; }
        }

        public decimal Tc_marza9 {
            get { return tc_marza9; }
            set { tc_marza9 = value; }
        }

        public decimal Tc_marza10 {
            get { return tc_marza10; }
            set { tc_marza10 = value; }
        }

        public string Tc_idwaluta0 {
            get { return tc_idwaluta0; }
            set { tc_idwaluta0 = value; }
        }

        public string Tc_idwaluta1 {
            get { return tc_idwaluta1; }
            set { tc_idwaluta1 = value; }
        }

        public string Tc_idwaluta2 {
            get { return tc_idwaluta2; }
            set { tc_idwaluta2 = value; }
        }

        public string Tc_idwaluta3 {
            get { return tc_idwaluta3; }
            set { tc_idwaluta3 = value; }
        }

        public string Tc_idwaluta4 {
            get { return tc_idwaluta4; }
            set { tc_idwaluta4 = value; }
        }

        public string Tc_idwaluta5 {
            get { return tc_idwaluta5; }
            set { tc_idwaluta5 = value; }
        }

        public string Tc_idwaluta6 {
            get { return tc_idwaluta6; }
            set { tc_idwaluta6 = value; }
        }

        public string Tc_idwaluta7 {
            get { return tc_idwaluta7; }
            set { tc_idwaluta7 = value; }
        }

        public string Tc_idwaluta8 {
            get { return tc_idwaluta8; }
            set { tc_idwaluta8 = value; }
        }

        public string Tc_idwaluta9 {
            get { return tc_idwaluta9; }
            set { tc_idwaluta9 = value; }
        }

        public string Tc_idwaluta10 {
            get { return tc_idwaluta10; }
            set { tc_idwaluta10 = value; }
        }

        public int Tc_kurswaluty1 {
            get { return tc_kurswaluty1; }
            set { tc_kurswaluty1 = value; }
        }

        public int Tc_kurswaluty2 {
            get { return tc_kurswaluty2; }
            set { tc_kurswaluty2 = value; }
        }

        public int Tc_kurswaluty3 {
            get { return tc_kurswaluty3; }
            set { tc_kurswaluty3 = value; }
        }

        public int Tc_kurswaluty4 {
            get { return tc_kurswaluty4; }
            set { tc_kurswaluty4 = value; }
        }

        public int Tc_kurswaluty5 {
            get { return tc_kurswaluty5; }
            set { tc_kurswaluty5 = value; }
        }

        public int Tc_kurswaluty6 {
            get { return tc_kurswaluty6; }
            set { tc_kurswaluty6 = value; }
        }

        public int Tc_kurswaluty7 {
            get { return tc_kurswaluty7; }
            set { tc_kurswaluty7 = value; }
        }

        public int Tc_kurswaluty8 {
            get { return tc_kurswaluty8; }
            set { tc_kurswaluty8 = value; }
        }

        public int Tc_kurswaluty9 {
            get { return tc_kurswaluty9; }
            set { tc_kurswaluty9 = value; }
        }

        public int Tc_kurswaluty10 {
            get { return tc_kurswaluty10; }
            set { tc_kurswaluty10 = value; }
        }

        /// <returns>
        /// Zwraca <c>true</c> jeśli został znaleziony, aktualny <c>tc_id</c>.
        /// </returns>
		public virtual bool Sprawdz() {
			// Looks for the price row of tc_idtowar using a fresh command on Conn and Transaction.
			// tc_id changes only when a row with an id above 0 is found. On false it keeps its
			// earlier value.
			bool result = false;

			try {
                // ExecuteScalar takes the first column of the first row. The query has no ORDER
                // BY, so if a product has more than one tw_Cena row, which tc_Id comes back is not
                // fixed.
                SqlCommand cmd = new SqlCommand("Select IsNull(tc_Id,0) from tw_Cena Where tc_IdTowar=@tc_IdTowar", Conn);
                cmd.Transaction = transaction;
				cmd.Parameters.Add("@tc_idtowar", SqlDbType.Int).Value = tc_idtowar;
				object id = cmd.ExecuteScalar();

				// No row gives null. IsNull(tc_Id,0) turns a NULL id into 0, which also counts as
				// not found.
				if (id != null) {
					// ToString and Convert.ToInt32 accept the id whatever integer type the server
					// returns. For example, a stored tc_Id of 57 gives id_int 57, which is above
					// 0, so tc_id becomes 57 and the method returns true.
					int id_int = Convert.ToInt32(id.ToString());
					if (id_int > 0) {
						result = true;
						tc_id = id_int;
					}
					else {
						result = false;

					}
				}
			}
			catch (Exception ex) {
				result = false;
				errMsg = ex.Message;
			}

			return result;
		}

        /// <summary>
        /// Reuses sprCmd from Prepare. Without Prepare, the parameter lookup throws and the method
        /// returns false with the message in errMsg. On success, tc_id is set to the existing row's
        /// id, so a following ZmienPrepare updates that row.
        /// </summary>
        public bool SprawdzPrepare() {
            bool result = false;

            try {
                // Only the parameter value changes between calls; the text, the parameter type and
                // the prepared statement stay as Prepare left them. For example, after Prepare,
                // setting Tc_idtowar to 15 and calling this runs the lookup for product 15 on the
                // connection and transaction captured then.
                sprCmd.Parameters["@tc_idtowar"].Value = tc_idtowar;
                object id = sprCmd.ExecuteScalar();

                // ExecuteScalar returns null when the product has no row, so false means either
                // "not found" or "failed". Only errMsg tells the two apart.
                if (id != null) {
                    int id_int = Convert.ToInt32(id.ToString());
                    if (id_int > 0) {
                        result = true;
                        tc_id = id_int;
                    }
                    else {
                        result = false;

                    }
                }
                else {
                    result = false;
                }
            }
            catch (Exception ex) {
                result = false;
                errMsg = ex.Message;
            }

            return result;
        }

		/// <summary>
		/// Builds and prepares the three reusable commands used by SprawdzPrepare, DodajPrepare and
		/// ZmienPrepare. Conn and Transaction must be set before the call, because each command
		/// copies them at this point. Changing Transaction afterwards does not reach these
		/// commands, so Prepare must be called again for a new transaction.
		/// </summary>
		public void Prepare() {
            // The same text as in Sprawdz, so SprawdzPrepare and Sprawdz return the same row for a
            // product.
            string sql = "Select IsNull(tc_Id,0) from tw_Cena Where tc_IdTowar=@tc_IdTowar";

			// Each of the three commands is built in its own try block. A failure in one is stored
			// in errMsg and the others are still built. errMsg keeps only the last failure.
			try {
                sprCmd = new SqlCommand(sql, Conn);
                sprCmd.Transaction = transaction;
				// Declared with a type but no value; SprawdzPrepare sets the value on each call.
				// Int is a fixed-size type, so Prepare needs no Size for it, unlike the Char and
				// NVarChar parameters further down.
				sprCmd.Parameters.Add("@tc_idtowar", SqlDbType.Int);
				// SqlCommand.Prepare needs an open connection and throws on a closed one. By then
				// sprCmd has already been replaced and holds its text and parameter, so
				// SprawdzPrepare can still run it later on an open connection, just unprepared.
				sprCmd.Prepare();
			}
			catch (Exception ex) {
				errMsg = ex.Message;
			}

			// The column list and the VALUES list are matched by position. A column added to one
			// list must go into the other at the same place, and also into the parameter list
			// below and into the copy of this statement in Dodaj.
			sql = "Insert tw_Cena (tc_Id,tc_IdTowar,tc_CenaNetto0,tc_CenaBrutto0,tc_WalutaId,tc_IdWalutaKurs,tc_WalutaKurs,tc_CenaNettoWaluta,tc_CenaNettoWaluta2,tc_CenaWalutaNarzut,tc_WalutaJedn,tc_PodstawaKC,tc_CenaNetto1,tc_CenaNetto2,tc_CenaNetto3,tc_CenaNetto4,tc_CenaNetto5,tc_CenaNetto6,tc_CenaNetto7,tc_CenaNetto8,tc_CenaNetto9,tc_CenaNetto10,tc_CenaBrutto1,tc_CenaBrutto2,tc_CenaBrutto3,tc_CenaBrutto4,tc_CenaBrutto5,tc_CenaBrutto6,tc_CenaBrutto7,tc_CenaBrutto8,tc_CenaBrutto9,tc_CenaBrutto10,tc_Zysk1,tc_Zysk2,tc_Zysk3,tc_Zysk4,tc_Zysk5,tc_Zysk6,tc_Zysk7,tc_Zysk8,tc_Zysk9,tc_Zysk10,tc_Narzut1,tc_Narzut2,tc_Narzut3,tc_Narzut4,tc_Narzut5,tc_Narzut6,tc_Narzut7,tc_Narzut8,tc_Narzut9,tc_Narzut10,tc_Marza1,tc_Marza2,tc_Marza3,tc_Marza4,tc_Marza5,tc_Marza6,tc_Marza7,tc_Marza8,tc_Marza9,tc_Marza10,tc_IdWaluta0,tc_IdWaluta1,tc_IdWaluta2,tc_IdWaluta3,tc_IdWaluta4,tc_IdWaluta5,tc_IdWaluta6,tc_IdWaluta7,tc_IdWaluta8,tc_IdWaluta9,tc_IdWaluta10,tc_KursWaluty1,tc_KursWaluty2,tc_KursWaluty3,tc_KursWaluty4,tc_KursWaluty5,tc_KursWaluty6,tc_KursWaluty7,tc_KursWaluty8,tc_KursWaluty9,tc_KursWaluty10) Values (@tc_id,@tc_idtowar,@tc_cenanetto0,@tc_cenabrutto0,@tc_walutaid,@tc_idwalutakurs,@tc_walutakurs,@tc_cenanettowaluta,@tc_cenanettowaluta2,@tc_cenawalutanarzut,@tc_walutajedn,@tc_podstawakc,@tc_cenanetto1,@tc_cenanetto2,@tc_cenanetto3,@tc_cenanetto4,@tc_cenanetto5,@tc_cenanetto6,@tc_cenanetto7,@tc_cenanetto8,@tc_cenanetto9,@tc_cenanetto10,@tc_cenabrutto1,@tc_cenabrutto2,@tc_cenabrutto3,@tc_cenabrutto4,@tc_cenabrutto5,@tc_cenabrutto6,@tc_cenabrutto7,@tc_cenabrutto8,@tc_cenabrutto9,@tc_cenabrutto10,@tc_zysk1,@tc_zysk2,@tc_zysk3,@tc_zysk4,@tc_zysk5,@tc_zysk6,@tc_zysk7,@tc_zysk8,@tc_zysk9,@tc_zysk10,@tc_narzut1,@tc_narzut2,@tc_narzut3,@tc_narzut4,@tc_narzut5,@tc_narzut6,@tc_narzut7,@tc_narzut8,@tc_narzut9,@tc_narzut10,@tc_marza1,@tc_marza2,@tc_marza3,@tc_marza4,@tc_marza5,@tc_marza6,@tc_marza7,@tc_marza8,@tc_marza9,@tc_marza10,@tc_idwaluta0,@tc_idwaluta1,@tc_idwaluta2,@tc_idwaluta3,@tc_idwaluta4,@tc_idwaluta5,@tc_idwaluta6,@tc_idwaluta7,@tc_idwaluta8,@tc_idwaluta9,@tc_idwaluta10,@tc_kurswaluty1,@tc_kurswaluty2,@tc_kurswaluty3,@tc_kurswaluty4,@tc_kurswaluty5,@tc_kurswaluty6,@tc_kurswaluty7,@tc_kurswaluty8,@tc_kurswaluty9,@tc_kurswaluty10)";

			try {
                addCmd = new SqlCommand(sql, Conn);
                addCmd.Transaction = transaction;
				// @tc_id and @tc_idtowar are only declared here. DodajPrepare assigns both on
				// every call, so one prepared insert serves any number of products within the same
				// transaction.
				addCmd.Parameters.Add("@tc_id", SqlDbType.Int);
				addCmd.Parameters.Add("@tc_idtowar", SqlDbType.Int);
				addCmd.Parameters.Add("@tc_cenanetto0", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_cenabrutto0", SqlDbType.Money);
				// With an explicit Size, SqlClient sends at most that many characters: 3 for the
				// currency codes and 10 for tc_walutajedn. Longer strings are cut, not rejected.
				addCmd.Parameters.Add("@tc_walutaid", SqlDbType.Char, 3);
				addCmd.Parameters.Add("@tc_idwalutakurs", SqlDbType.Int);
				addCmd.Parameters.Add("@tc_walutakurs", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_cenanettowaluta", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_cenanettowaluta2", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_cenawalutanarzut", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_walutajedn", SqlDbType.NVarChar, 10);
				addCmd.Parameters.Add("@tc_podstawakc", SqlDbType.Int);
				addCmd.Parameters.Add("@tc_cenanetto1", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_cenanetto2", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_cenanetto3", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_cenanetto4", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_cenanetto5", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_cenanetto6", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_cenanetto7", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_cenanetto8", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_cenanetto9", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_cenanetto10", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_cenabrutto1", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_cenabrutto2", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_cenabrutto3", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_cenabrutto4", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_cenabrutto5", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_cenabrutto6", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_cenabrutto7", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_cenabrutto8", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_cenabrutto9", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_cenabrutto10", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_zysk1", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_zysk2", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_zysk3", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_zysk4", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_zysk5", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_zysk6", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_zysk7", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_zysk8", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_zysk9", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_zysk10", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_narzut1", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_narzut2", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_narzut3", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_narzut4", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_narzut5", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_narzut6", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_narzut7", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_narzut8", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_narzut9", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_narzut10", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_marza1", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_marza2", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_marza3", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_marza4", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_marza5", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_marza6", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_marza7", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_marza8", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_marza9", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_marza10", SqlDbType.Money);
				addCmd.Parameters.Add("@tc_idwaluta0", SqlDbType.Char, 3);
				addCmd.Parameters.Add("@tc_idwaluta1", SqlDbType.Char, 3);
				addCmd.Parameters.Add("@tc_idwaluta2", SqlDbType.Char, 3);
				addCmd.Parameters.Add("@tc_idwaluta3", SqlDbType.Char, 3);
				addCmd.Parameters.Add("@tc_idwaluta4", SqlDbType.Char, 3);
				addCmd.Parameters.Add("@tc_idwaluta5", SqlDbType.Char, 3);
				addCmd.Parameters.Add("@tc_idwaluta6", SqlDbType.Char, 3);
				addCmd.Parameters.Add("@tc_idwaluta7", SqlDbType.Char, 3);
				addCmd.Parameters.Add("@tc_idwaluta8", SqlDbType.Char, 3);
				addCmd.Parameters.Add("@tc_idwaluta9", SqlDbType.Char, 3);
				addCmd.Parameters.Add("@tc_idwaluta10", SqlDbType.Char, 3);
				addCmd.Parameters.Add("@tc_kurswaluty1", SqlDbType.Int);
				addCmd.Parameters.Add("@tc_kurswaluty2", SqlDbType.Int);
				addCmd.Parameters.Add("@tc_kurswaluty3", SqlDbType.Int);
				addCmd.Parameters.Add("@tc_kurswaluty4", SqlDbType.Int);
				addCmd.Parameters.Add("@tc_kurswaluty5", SqlDbType.Int);
				addCmd.Parameters.Add("@tc_kurswaluty6", SqlDbType.Int);
				addCmd.Parameters.Add("@tc_kurswaluty7", SqlDbType.Int);
				addCmd.Parameters.Add("@tc_kurswaluty8", SqlDbType.Int);
				addCmd.Parameters.Add("@tc_kurswaluty9", SqlDbType.Int);
				addCmd.Parameters.Add("@tc_kurswaluty10", SqlDbType.Int);
				// Prepare needs explicit sizes on the Char and NVarChar parameters. Removing the
				// size arguments makes this call throw.
				addCmd.Prepare();
			}
			catch (Exception ex) {
				errMsg = ex.Message;
			}

			// Every column except tc_id and tc_idtowar is overwritten. A ZmienPrepare on an object
			// whose fields were never loaded therefore writes zeros and empty codes over the whole
			// row. Przypisz can load the stored values first.
			sql = "Update tw_Cena set tc_cenanetto0=@tc_cenanetto0,tc_cenabrutto0=@tc_cenabrutto0,tc_walutaid=@tc_walutaid,tc_idwalutakurs=@tc_idwalutakurs,tc_walutakurs=@tc_walutakurs,tc_cenanettowaluta=@tc_cenanettowaluta,tc_cenanettowaluta2=@tc_cenanettowaluta2,tc_cenawalutanarzut=@tc_cenawalutanarzut,tc_walutajedn=@tc_walutajedn,tc_podstawakc=@tc_podstawakc,tc_cenanetto1=@tc_cenanetto1,tc_cenanetto2=@tc_cenanetto2,tc_cenanetto3=@tc_cenanetto3,tc_cenanetto4=@tc_cenanetto4,tc_cenanetto5=@tc_cenanetto5,tc_cenanetto6=@tc_cenanetto6,tc_cenanetto7=@tc_cenanetto7,tc_cenanetto8=@tc_cenanetto8,tc_cenanetto9=@tc_cenanetto9,tc_cenanetto10=@tc_cenanetto10,tc_cenabrutto1=@tc_cenabrutto1,tc_cenabrutto2=@tc_cenabrutto2,tc_cenabrutto3=@tc_cenabrutto3,tc_cenabrutto4=@tc_cenabrutto4,tc_cenabrutto5=@tc_cenabrutto5,tc_cenabrutto6=@tc_cenabrutto6,tc_cenabrutto7=@tc_cenabrutto7,tc_cenabrutto8=@tc_cenabrutto8,tc_cenabrutto9=@tc_cenabrutto9,tc_cenabrutto10=@tc_cenabrutto10,tc_zysk1=@tc_zysk1,tc_zysk2=@tc_zysk2,tc_zysk3=@tc_zysk3,tc_zysk4=@tc_zysk4,tc_zysk5=@tc_zysk5,tc_zysk6=@tc_zysk6,tc_zysk7=@tc_zysk7,tc_zysk8=@tc_zysk8,tc_zysk9=@tc_zysk9,tc_zysk10=@tc_zysk10,tc_narzut1=@tc_narzut1,tc_narzut2=@tc_narzut2,tc_narzut3=@tc_narzut3,tc_narzut4=@tc_narzut4,tc_narzut5=@tc_narzut5,tc_narzut6=@tc_narzut6,tc_narzut7=@tc_narzut7,tc_narzut8=@tc_narzut8,tc_narzut9=@tc_narzut9,tc_narzut10=@tc_narzut10,tc_marza1=@tc_marza1,tc_marza2=@tc_marza2,tc_marza3=@tc_marza3,tc_marza4=@tc_marza4,tc_marza5=@tc_marza5,tc_marza6=@tc_marza6,tc_marza7=@tc_marza7,tc_marza8=@tc_marza8,tc_marza9=@tc_marza9,tc_marza10=@tc_marza10,tc_idwaluta0=@tc_idwaluta0,tc_idwaluta1=@tc_idwaluta1,tc_idwaluta2=@tc_idwaluta2,tc_idwaluta3=@tc_idwaluta3,tc_idwaluta4=@tc_idwaluta4,tc_idwaluta5=@tc_idwaluta5,tc_idwaluta6=@tc_idwaluta6,tc_idwaluta7=@tc_idwaluta7,tc_idwaluta8=@tc_idwaluta8,tc_idwaluta9=@tc_idwaluta9,tc_idwaluta10=@tc_idwaluta10,tc_kurswaluty1=@tc_kurswaluty1,tc_kurswaluty2=@tc_kurswaluty2,tc_kurswaluty3=@tc_kurswaluty3,tc_kurswaluty4=@tc_kurswaluty4,tc_kurswaluty5=@tc_kurswaluty5,tc_kurswaluty6=@tc_kurswaluty6,tc_kurswaluty7=@tc_kurswaluty7,tc_kurswaluty8=@tc_kurswaluty8,tc_kurswaluty9=@tc_kurswaluty9,tc_kurswaluty10=@tc_kurswaluty10 Where tc_id=@tc_id and tc_idtowar=@tc_idtowar";

			try {
                updCmd = new SqlCommand(sql, Conn);
                updCmd.Transaction = transaction;
				// The two key parameters are declared first but used only in the WHERE clause.
				// SqlClient binds parameters by name, so their position in the collection does not
				// have to follow the SQL text.
				updCmd.Parameters.Add("@tc_id", SqlDbType.Int);
				updCmd.Parameters.Add("@tc_idtowar", SqlDbType.Int);
				updCmd.Parameters.Add("@tc_cenanetto0", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_cenabrutto0", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_walutaid", SqlDbType.Char, 3);
				updCmd.Parameters.Add("@tc_idwalutakurs", SqlDbType.Int);
				updCmd.Parameters.Add("@tc_walutakurs", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_cenanettowaluta", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_cenanettowaluta2", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_cenawalutanarzut", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_walutajedn", SqlDbType.NVarChar, 10);
				updCmd.Parameters.Add("@tc_podstawakc", SqlDbType.Int);
				updCmd.Parameters.Add("@tc_cenanetto1", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_cenanetto2", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_cenanetto3", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_cenanetto4", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_cenanetto5", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_cenanetto6", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_cenanetto7", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_cenanetto8", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_cenanetto9", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_cenanetto10", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_cenabrutto1", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_cenabrutto2", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_cenabrutto3", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_cenabrutto4", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_cenabrutto5", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_cenabrutto6", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_cenabrutto7", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_cenabrutto8", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_cenabrutto9", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_cenabrutto10", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_zysk1", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_zysk2", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_zysk3", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_zysk4", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_zysk5", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_zysk6", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_zysk7", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_zysk8", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_zysk9", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_zysk10", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_narzut1", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_narzut2", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_narzut3", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_narzut4", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_narzut5", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_narzut6", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_narzut7", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_narzut8", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_narzut9", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_narzut10", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_marza1", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_marza2", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_marza3", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_marza4", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_marza5", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_marza6", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_marza7", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_marza8", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_marza9", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_marza10", SqlDbType.Money);
				updCmd.Parameters.Add("@tc_idwaluta0", SqlDbType.Char, 3);
				updCmd.Parameters.Add("@tc_idwaluta1", SqlDbType.Char, 3);
				updCmd.Parameters.Add("@tc_idwaluta2", SqlDbType.Char, 3);
				updCmd.Parameters.Add("@tc_idwaluta3", SqlDbType.Char, 3);
				updCmd.Parameters.Add("@tc_idwaluta4", SqlDbType.Char, 3);
				updCmd.Parameters.Add("@tc_idwaluta5", SqlDbType.Char, 3);
				updCmd.Parameters.Add("@tc_idwaluta6", SqlDbType.Char, 3);
				updCmd.Parameters.Add("@tc_idwaluta7", SqlDbType.Char, 3);
				updCmd.Parameters.Add("@tc_idwaluta8", SqlDbType.Char, 3);
				updCmd.Parameters.Add("@tc_idwaluta9", SqlDbType.Char, 3);
				updCmd.Parameters.Add("@tc_idwaluta10", SqlDbType.Char, 3);
				updCmd.Parameters.Add("@tc_kurswaluty1", SqlDbType.Int);
				updCmd.Parameters.Add("@tc_kurswaluty2", SqlDbType.Int);
				updCmd.Parameters.Add("@tc_kurswaluty3", SqlDbType.Int);
				updCmd.Parameters.Add("@tc_kurswaluty4", SqlDbType.Int);
				updCmd.Parameters.Add("@tc_kurswaluty5", SqlDbType.Int);
				updCmd.Parameters.Add("@tc_kurswaluty6", SqlDbType.Int);
				updCmd.Parameters.Add("@tc_kurswaluty7", SqlDbType.Int);
				updCmd.Parameters.Add("@tc_kurswaluty8", SqlDbType.Int);
				updCmd.Parameters.Add("@tc_kurswaluty9", SqlDbType.Int);
				updCmd.Parameters.Add("@tc_kurswaluty10", SqlDbType.Int);
				updCmd.Prepare();
			}
			catch (Exception ex) {
				// Prepare returns nothing, so a caller can see a failure only through ErrMsg.
				// errMsg is not cleared at the start, so a message from an earlier call looks the
				// same as a new one.
				errMsg = ex.Message;
			}
		}

		/// <returns>
		/// Zwraca <c>true</c> jeżeli operacja przebiegła bez przeszkód, w przeciwnym wypadku zwraca <c>false</c>.
		/// </returns>
		public virtual bool Dodaj() {
			bool result = true;
			// Same statement as the one built in Prepare. Changing only one copy makes Dodaj and
			// DodajPrepare write different columns for the same object.
			string sql = "Insert tw_Cena (tc_Id,tc_IdTowar,tc_CenaNetto0,tc_CenaBrutto0,tc_WalutaId,tc_IdWalutaKurs,tc_WalutaKurs,tc_CenaNettoWaluta,tc_CenaNettoWaluta2,tc_CenaWalutaNarzut,tc_WalutaJedn,tc_PodstawaKC,tc_CenaNetto1,tc_CenaNetto2,tc_CenaNetto3,tc_CenaNetto4,tc_CenaNetto5,tc_CenaNetto6,tc_CenaNetto7,tc_CenaNetto8,tc_CenaNetto9,tc_CenaNetto10,tc_CenaBrutto1,tc_CenaBrutto2,tc_CenaBrutto3,tc_CenaBrutto4,tc_CenaBrutto5,tc_CenaBrutto6,tc_CenaBrutto7,tc_CenaBrutto8,tc_CenaBrutto9,tc_CenaBrutto10,tc_Zysk1,tc_Zysk2,tc_Zysk3,tc_Zysk4,tc_Zysk5,tc_Zysk6,tc_Zysk7,tc_Zysk8,tc_Zysk9,tc_Zysk10,tc_Narzut1,tc_Narzut2,tc_Narzut3,tc_Narzut4,tc_Narzut5,tc_Narzut6,tc_Narzut7,tc_Narzut8,tc_Narzut9,tc_Narzut10,tc_Marza1,tc_Marza2,tc_Marza3,tc_Marza4,tc_Marza5,tc_Marza6,tc_Marza7,tc_Marza8,tc_Marza9,tc_Marza10,tc_IdWaluta0,tc_IdWaluta1,tc_IdWaluta2,tc_IdWaluta3,tc_IdWaluta4,tc_IdWaluta5,tc_IdWaluta6,tc_IdWaluta7,tc_IdWaluta8,tc_IdWaluta9,tc_IdWaluta10,tc_KursWaluty1,tc_KursWaluty2,tc_KursWaluty3,tc_KursWaluty4,tc_KursWaluty5,tc_KursWaluty6,tc_KursWaluty7,tc_KursWaluty8,tc_KursWaluty9,tc_KursWaluty10) Values (@tc_id,@tc_idtowar,@tc_cenanetto0,@tc_cenabrutto0,@tc_walutaid,@tc_idwalutakurs,@tc_walutakurs,@tc_cenanettowaluta,@tc_cenanettowaluta2,@tc_cenawalutanarzut,@tc_walutajedn,@tc_podstawakc,@tc_cenanetto1,@tc_cenanetto2,@tc_cenanetto3,@tc_cenanetto4,@tc_cenanetto5,@tc_cenanetto6,@tc_cenanetto7,@tc_cenanetto8,@tc_cenanetto9,@tc_cenanetto10,@tc_cenabrutto1,@tc_cenabrutto2,@tc_cenabrutto3,@tc_cenabrutto4,@tc_cenabrutto5,@tc_cenabrutto6,@tc_cenabrutto7,@tc_cenabrutto8,@tc_cenabrutto9,@tc_cenabrutto10,@tc_zysk1,@tc_zysk2,@tc_zysk3,@tc_zysk4,@tc_zysk5,@tc_zysk6,@tc_zysk7,@tc_zysk8,@tc_zysk9,@tc_zysk10,@tc_narzut1,@tc_narzut2,@tc_narzut3,@tc_narzut4,@tc_narzut5,@tc_narzut6,@tc_narzut7,@tc_narzut8,@tc_narzut9,@tc_narzut10,@tc_marza1,@tc_marza2,@tc_marza3,@tc_marza4,@tc_marza5,@tc_marza6,@tc_marza7,@tc_marza8,@tc_marza9,@tc_marza10,@tc_idwaluta0,@tc_idwaluta1,@tc_idwaluta2,@tc_idwaluta3,@tc_idwaluta4,@tc_idwaluta5,@tc_idwaluta6,@tc_idwaluta7,@tc_idwaluta8,@tc_idwaluta9,@tc_idwaluta10,@tc_kurswaluty1,@tc_kurswaluty2,@tc_kurswaluty3,@tc_kurswaluty4,@tc_kurswaluty5,@tc_kurswaluty6,@tc_kurswaluty7,@tc_kurswaluty8,@tc_kurswaluty9,@tc_kurswaluty10)";

			try
			{
				// A new command on each call, so Dodaj needs no Prepare and picks up the current
				// Conn and Transaction. The statement text and all parameters are sent anew each
				// time.
				SqlCommand cmd = new SqlCommand(sql, Conn);
                cmd.Transaction = transaction;
				// tc_id is inserted as set, including its default 0. The id is never generated
				// here, so the caller chooses it. If the server rejects it, for example as a
				// duplicate key, the catch block returns false with the server's message.
				cmd.Parameters.Add("@tc_id", SqlDbType.Int).Value = tc_id;
				cmd.Parameters.Add("@tc_idtowar", SqlDbType.Int).Value = tc_idtowar;
				cmd.Parameters.Add("@tc_cenanetto0", SqlDbType.Money).Value = tc_cenanetto0;
				cmd.Parameters.Add("@tc_cenabrutto0", SqlDbType.Money).Value = tc_cenabrutto0;
				// Currency codes longer than 3 characters are cut to 3. An empty string is stored
				// as it is, not as NULL.
				cmd.Parameters.Add("@tc_walutaid", SqlDbType.Char, 3).Value = tc_walutaid;
				cmd.Parameters.Add("@tc_idwalutakurs", SqlDbType.Int).Value = tc_idwalutakurs;
				cmd.Parameters.Add("@tc_walutakurs", SqlDbType.Money).Value = tc_walutakurs;
				cmd.Parameters.Add("@tc_cenanettowaluta", SqlDbType.Money).Value = tc_cenanettowaluta;
				cmd.Parameters.Add("@tc_cenanettowaluta2", SqlDbType.Money).Value = tc_cenanettowaluta2;
				cmd.Parameters.Add("@tc_cenawalutanarzut", SqlDbType.Money).Value = tc_cenawalutanarzut;
				cmd.Parameters.Add("@tc_walutajedn", SqlDbType.NVarChar, 10).Value = tc_walutajedn;
				cmd.Parameters.Add("@tc_podstawakc", SqlDbType.Int).Value = tc_podstawakc;
				cmd.Parameters.Add("@tc_cenanetto1", SqlDbType.Money).Value = tc_cenanetto1;
				cmd.Parameters.Add("@tc_cenanetto2", SqlDbType.Money).Value = tc_cenanetto2;
				cmd.Parameters.Add("@tc_cenanetto3", SqlDbType.Money).Value = tc_cenanetto3;
				cmd.Parameters.Add("@tc_cenanetto4", SqlDbType.Money).Value = tc_cenanetto4;
				cmd.Parameters.Add("@tc_cenanetto5", SqlDbType.Money).Value = tc_cenanetto5;
				cmd.Parameters.Add("@tc_cenanetto6", SqlDbType.Money).Value = tc_cenanetto6;
				cmd.Parameters.Add("@tc_cenanetto7", SqlDbType.Money).Value = tc_cenanetto7;
				cmd.Parameters.Add("@tc_cenanetto8", SqlDbType.Money).Value = tc_cenanetto8;
				cmd.Parameters.Add("@tc_cenanetto9", SqlDbType.Money).Value = tc_cenanetto9;
				cmd.Parameters.Add("@tc_cenanetto10", SqlDbType.Money).Value = tc_cenanetto10;
				cmd.Parameters.Add("@tc_cenabrutto1", SqlDbType.Money).Value = tc_cenabrutto1;
				cmd.Parameters.Add("@tc_cenabrutto2", SqlDbType.Money).Value = tc_cenabrutto2;
				cmd.Parameters.Add("@tc_cenabrutto3", SqlDbType.Money).Value = tc_cenabrutto3;
				cmd.Parameters.Add("@tc_cenabrutto4", SqlDbType.Money).Value = tc_cenabrutto4;
				cmd.Parameters.Add("@tc_cenabrutto5", SqlDbType.Money).Value = tc_cenabrutto5;
				cmd.Parameters.Add("@tc_cenabrutto6", SqlDbType.Money).Value = tc_cenabrutto6;
				cmd.Parameters.Add("@tc_cenabrutto7", SqlDbType.Money).Value = tc_cenabrutto7;
				cmd.Parameters.Add("@tc_cenabrutto8", SqlDbType.Money).Value = tc_cenabrutto8;
				cmd.Parameters.Add("@tc_cenabrutto9", SqlDbType.Money).Value = tc_cenabrutto9;
				cmd.Parameters.Add("@tc_cenabrutto10", SqlDbType.Money).Value = tc_cenabrutto10;
				cmd.Parameters.Add("@tc_zysk1", SqlDbType.Money).Value = tc_zysk1;
				cmd.Parameters.Add("@tc_zysk2", SqlDbType.Money).Value = tc_zysk2;
				cmd.Parameters.Add("@tc_zysk3", SqlDbType.Money).Value = tc_zysk3;
				cmd.Parameters.Add("@tc_zysk4", SqlDbType.Money).Value = tc_zysk4;
				cmd.Parameters.Add("@tc_zysk5", SqlDbType.Money).Value = tc_zysk5;
				cmd.Parameters.Add("@tc_zysk6", SqlDbType.Money).Value = tc_zysk6;
				cmd.Parameters.Add("@tc_zysk7", SqlDbType.Money).Value = tc_zysk7;
				cmd.Parameters.Add("@tc_zysk8", SqlDbType.Money).Value = tc_zysk8;
				cmd.Parameters.Add("@tc_zysk9", SqlDbType.Money).Value = tc_zysk9;
				cmd.Parameters.Add("@tc_zysk10", SqlDbType.Money).Value = tc_zysk10;
				cmd.Parameters.Add("@tc_narzut1", SqlDbType.Money).Value = tc_narzut1;
				cmd.Parameters.Add("@tc_narzut2", SqlDbType.Money).Value = tc_narzut2;
				cmd.Parameters.Add("@tc_narzut3", SqlDbType.Money).Value = tc_narzut3;
				cmd.Parameters.Add("@tc_narzut4", SqlDbType.Money).Value = tc_narzut4;
				cmd.Parameters.Add("@tc_narzut5", SqlDbType.Money).Value = tc_narzut5;
				cmd.Parameters.Add("@tc_narzut6", SqlDbType.Money).Value = tc_narzut6;
				cmd.Parameters.Add("@tc_narzut7", SqlDbType.Money).Value = tc_narzut7;
				cmd.Parameters.Add("@tc_narzut8", SqlDbType.Money).Value = tc_narzut8;
				cmd.Parameters.Add("@tc_narzut9", SqlDbType.Money).Value = tc_narzut9;
				cmd.Parameters.Add("@tc_narzut10", SqlDbType.Money).Value = tc_narzut10;
				cmd.Parameters.Add("@tc_marza1", SqlDbType.Money).Value = tc_marza1;
				cmd.Parameters.Add("@tc_marza2", SqlDbType.Money).Value = tc_marza2;
				cmd.Parameters.Add("@tc_marza3", SqlDbType.Money).Value = tc_marza3;
				cmd.Parameters.Add("@tc_marza4", SqlDbType.Money).Value = tc_marza4;
				cmd.Parameters.Add("@tc_marza5", SqlDbType.Money).Value = tc_marza5;
				cmd.Parameters.Add("@tc_marza6", SqlDbType.Money).Value = tc_marza6;
				cmd.Parameters.Add("@tc_marza7", SqlDbType.Money).Value = tc_marza7;
				cmd.Parameters.Add("@tc_marza8", SqlDbType.Money).Value = tc_marza8;
				cmd.Parameters.Add("@tc_marza9", SqlDbType.Money).Value = tc_marza9;
				cmd.Parameters.Add("@tc_marza10", SqlDbType.Money).Value = tc_marza10;
				cmd.Parameters.Add("@tc_idwaluta0", SqlDbType.Char, 3).Value = tc_idwaluta0;
				cmd.Parameters.Add("@tc_idwaluta1", SqlDbType.Char, 3).Value = tc_idwaluta1;
				cmd.Parameters.Add("@tc_idwaluta2", SqlDbType.Char, 3).Value = tc_idwaluta2;
				cmd.Parameters.Add("@tc_idwaluta3", SqlDbType.Char, 3).Value = tc_idwaluta3;
				cmd.Parameters.Add("@tc_idwaluta4", SqlDbType.Char, 3).Value = tc_idwaluta4;
				cmd.Parameters.Add("@tc_idwaluta5", SqlDbType.Char, 3).Value = tc_idwaluta5;
				cmd.Parameters.Add("@tc_idwaluta6", SqlDbType.Char, 3).Value = tc_idwaluta6;
				cmd.Parameters.Add("@tc_idwaluta7", SqlDbType.Char, 3).Value = tc_idwaluta7;
				cmd.Parameters.Add("@tc_idwaluta8", SqlDbType.Char, 3).Value = tc_idwaluta8;
				cmd.Parameters.Add("@tc_idwaluta9", SqlDbType.Char, 3).Value = tc_idwaluta9;
				cmd.Parameters.Add("@tc_idwaluta10", SqlDbType.Char, 3).Value = tc_idwaluta10;
				cmd.Parameters.Add("@tc_kurswaluty1", SqlDbType.Int).Value = tc_kurswaluty1;
				cmd.Parameters.Add("@tc_kurswaluty2", SqlDbType.Int).Value = tc_kurswaluty2;
				cmd.Parameters.Add("@tc_kurswaluty3", SqlDbType.Int).Value = tc_kurswaluty3;
				cmd.Parameters.Add("@tc_kurswaluty4", SqlDbType.Int).Value = tc_kurswaluty4;
				cmd.Parameters.Add("@tc_kurswaluty5", SqlDbType.Int).Value = tc_kurswaluty5;
				cmd.Parameters.Add("@tc_kurswaluty6", SqlDbType.Int).Value = tc_kurswaluty6;
				cmd.Parameters.Add("@tc_kurswaluty7", SqlDbType.Int).Value = tc_kurswaluty7;
				cmd.Parameters.Add("@tc_kurswaluty8", SqlDbType.Int).Value = tc_kurswaluty8;
				cmd.Parameters.Add("@tc_kurswaluty9", SqlDbType.Int).Value = tc_kurswaluty9;
				cmd.Parameters.Add("@tc_kurswaluty10", SqlDbType.Int).Value = tc_kurswaluty10;
				// The number of inserted rows is not checked, so true means only that the server
				// raised no error.
				cmd.ExecuteNonQuery();
				result = true;
			}
			catch (Exception ex)
			{
				errMsg = ex.Message;
				result = false;
			}

			return result;
		}

        /// <summary>
        /// Same values and columns as Dodaj, using the addCmd built by Prepare. Prepare must have
        /// succeeded first, or the parameter lookup throws and the method returns false.
        /// </summary>
        public bool DodajPrepare() {
            bool result = true;
            
            try {
                // Every parameter is reassigned from the fields on each call. A value from the
                // previous product cannot carry into this insert, as long as the fields themselves
                // were set for this one.
                addCmd.Parameters["@tc_id"].Value = tc_id;
                addCmd.Parameters["@tc_idtowar"].Value = tc_idtowar;
                addCmd.Parameters["@tc_cenanetto0"].Value = tc_cenanetto0;
                addCmd.Parameters["@tc_cenabrutto0"].Value = tc_cenabrutto0;
                addCmd.Parameters["@tc_walutaid"].Value = tc_walutaid;
                addCmd.Parameters["@tc_idwalutakurs"].Value = tc_idwalutakurs;
                addCmd.Parameters["@tc_walutakurs"].Value = tc_walutakurs;
                addCmd.Parameters["@tc_cenanettowaluta"].Value = tc_cenanettowaluta;
                addCmd.Parameters["@tc_cenanettowaluta2"].Value = tc_cenanettowaluta2;
                addCmd.Parameters["@tc_cenawalutanarzut"].Value = tc_cenawalutanarzut;
                addCmd.Parameters["@tc_walutajedn"].Value = tc_walutajedn;
                addCmd.Parameters["@tc_podstawakc"].Value = tc_podstawakc;
                addCmd.Parameters["@tc_cenanetto1"].Value = tc_cenanetto1;
                addCmd.Parameters["@tc_cenanetto2"].Value = tc_cenanetto2;
                addCmd.Parameters["@tc_cenanetto3"].Value = tc_cenanetto3;
                addCmd.Parameters["@tc_cenanetto4"].Value = tc_cenanetto4;
                addCmd.Parameters["@tc_cenanetto5"].Value = tc_cenanetto5;
                addCmd.Parameters["@tc_cenanetto6"].Value = tc_cenanetto6;
                addCmd.Parameters["@tc_cenanetto7"].Value = tc_cenanetto7;
                addCmd.Parameters["@tc_cenanetto8"].Value = tc_cenanetto8;
                addCmd.Parameters["@tc_cenanetto9"].Value = tc_cenanetto9;
                addCmd.Parameters["@tc_cenanetto10"].Value = tc_cenanetto10;
                addCmd.Parameters["@tc_cenabrutto1"].Value = tc_cenabrutto1;
                addCmd.Parameters["@tc_cenabrutto2"].Value = tc_cenabrutto2;
                addCmd.Parameters["@tc_cenabrutto3"].Value = tc_cenabrutto3;
                addCmd.Parameters["@tc_cenabrutto4"].Value = tc_cenabrutto4;
                addCmd.Parameters["@tc_cenabrutto5"].Value = tc_cenabrutto5;
                addCmd.Parameters["@tc_cenabrutto6"].Value = tc_cenabrutto6;
                addCmd.Parameters["@tc_cenabrutto7"].Value = tc_cenabrutto7;
                addCmd.Parameters["@tc_cenabrutto8"].Value = tc_cenabrutto8;
                addCmd.Parameters["@tc_cenabrutto9"].Value = tc_cenabrutto9;
                addCmd.Parameters["@tc_cenabrutto10"].Value = tc_cenabrutto10;
                addCmd.Parameters["@tc_zysk1"].Value = tc_zysk1;
                addCmd.Parameters["@tc_zysk2"].Value = tc_zysk2;
                addCmd.Parameters["@tc_zysk3"].Value = tc_zysk3;
                addCmd.Parameters["@tc_zysk4"].Value = tc_zysk4;
                addCmd.Parameters["@tc_zysk5"].Value = tc_zysk5;
                addCmd.Parameters["@tc_zysk6"].Value = tc_zysk6;
                addCmd.Parameters["@tc_zysk7"].Value = tc_zysk7;
                addCmd.Parameters["@tc_zysk8"].Value = tc_zysk8;
                addCmd.Parameters["@tc_zysk9"].Value = tc_zysk9;
                addCmd.Parameters["@tc_zysk10"].Value = tc_zysk10;
                addCmd.Parameters["@tc_narzut1"].Value = tc_narzut1;
                addCmd.Parameters["@tc_narzut2"].Value = tc_narzut2;
                addCmd.Parameters["@tc_narzut3"].Value = tc_narzut3;
                addCmd.Parameters["@tc_narzut4"].Value = tc_narzut4;
                addCmd.Parameters["@tc_narzut5"].Value = tc_narzut5;
                addCmd.Parameters["@tc_narzut6"].Value = tc_narzut6;
                addCmd.Parameters["@tc_narzut7"].Value = tc_narzut7;
                addCmd.Parameters["@tc_narzut8"].Value = tc_narzut8;
                addCmd.Parameters["@tc_narzut9"].Value = tc_narzut9;
                addCmd.Parameters["@tc_narzut10"].Value = tc_narzut10;
                addCmd.Parameters["@tc_marza1"].Value = tc_marza1;
                addCmd.Parameters["@tc_marza2"].Value = tc_marza2;
                addCmd.Parameters["@tc_marza3"].Value = tc_marza3;
                addCmd.Parameters["@tc_marza4"].Value = tc_marza4;
                addCmd.Parameters["@tc_marza5"].Value = tc_marza5;
                addCmd.Parameters["@tc_marza6"].Value = tc_marza6;
                addCmd.Parameters["@tc_marza7"].Value = tc_marza7;
                addCmd.Parameters["@tc_marza8"].Value = tc_marza8;
                addCmd.Parameters["@tc_marza9"].Value = tc_marza9;
                addCmd.Parameters["@tc_marza10"].Value = tc_marza10;
                addCmd.Parameters["@tc_idwaluta0"].Value = tc_idwaluta0;
                addCmd.Parameters["@tc_idwaluta1"].Value = tc_idwaluta1;
                addCmd.Parameters["@tc_idwaluta2"].Value = tc_idwaluta2;
                addCmd.Parameters["@tc_idwaluta3"].Value = tc_idwaluta3;
                addCmd.Parameters["@tc_idwaluta4"].Value = tc_idwaluta4;
                addCmd.Parameters["@tc_idwaluta5"].Value = tc_idwaluta5;
                addCmd.Parameters["@tc_idwaluta6"].Value = tc_idwaluta6;
                addCmd.Parameters["@tc_idwaluta7"].Value = tc_idwaluta7;
                addCmd.Parameters["@tc_idwaluta8"].Value = tc_idwaluta8;
                addCmd.Parameters["@tc_idwaluta9"].Value = tc_idwaluta9;
                addCmd.Parameters["@tc_idwaluta10"].Value = tc_idwaluta10;
                addCmd.Parameters["@tc_kurswaluty1"].Value = tc_kurswaluty1;
                addCmd.Parameters["@tc_kurswaluty2"].Value = tc_kurswaluty2;
                addCmd.Parameters["@tc_kurswaluty3"].Value = tc_kurswaluty3;
                addCmd.Parameters["@tc_kurswaluty4"].Value = tc_kurswaluty4;
                addCmd.Parameters["@tc_kurswaluty5"].Value = tc_kurswaluty5;
                addCmd.Parameters["@tc_kurswaluty6"].Value = tc_kurswaluty6;
                addCmd.Parameters["@tc_kurswaluty7"].Value = tc_kurswaluty7;
                addCmd.Parameters["@tc_kurswaluty8"].Value = tc_kurswaluty8;
                addCmd.Parameters["@tc_kurswaluty9"].Value = tc_kurswaluty9;
                addCmd.Parameters["@tc_kurswaluty10"].Value = tc_kurswaluty10;
                // Runs with the transaction captured by Prepare. If that transaction has since
                // been committed or rolled back, SqlClient rejects the command and this method
                // returns false with the message in errMsg.
                addCmd.ExecuteNonQuery();
            }
            catch (Exception ex) {
                errMsg = ex.Message;
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Same values and columns as Zmien, using the updCmd built by Prepare. The row is matched
        /// on both tc_id and tc_idtowar, so SprawdzPrepare or Sprawdz normally runs first to set
        /// tc_id.
        /// </summary>
        public bool ZmienPrepare() {
            bool result = true;

            try {
                // tc_id must hold the stored row's id, normally set by SprawdzPrepare. With the
                // default 0 the WHERE clause matches only a row whose id is 0, and the method
                // still returns true because the affected-row count is ignored.
                updCmd.Parameters["@tc_id"].Value = tc_id;
                updCmd.Parameters["@tc_idtowar"].Value = tc_idtowar;
                updCmd.Parameters["@tc_cenanetto0"].Value = tc_cenanetto0;
                updCmd.Parameters["@tc_cenabrutto0"].Value = tc_cenabrutto0;
                updCmd.Parameters["@tc_walutaid"].Value = tc_walutaid;
                updCmd.Parameters["@tc_idwalutakurs"].Value = tc_idwalutakurs;
                updCmd.Parameters["@tc_walutakurs"].Value = tc_walutakurs;
                updCmd.Parameters["@tc_cenanettowaluta"].Value = tc_cenanettowaluta;
                updCmd.Parameters["@tc_cenanettowaluta2"].Value = tc_cenanettowaluta2;
                updCmd.Parameters["@tc_cenawalutanarzut"].Value = tc_cenawalutanarzut;
                updCmd.Parameters["@tc_walutajedn"].Value = tc_walutajedn;
                updCmd.Parameters["@tc_podstawakc"].Value = tc_podstawakc;
                updCmd.Parameters["@tc_cenanetto1"].Value = tc_cenanetto1;
                updCmd.Parameters["@tc_cenanetto2"].Value = tc_cenanetto2;
                updCmd.Parameters["@tc_cenanetto3"].Value = tc_cenanetto3;
                updCmd.Parameters["@tc_cenanetto4"].Value = tc_cenanetto4;
                updCmd.Parameters["@tc_cenanetto5"].Value = tc_cenanetto5;
                updCmd.Parameters["@tc_cenanetto6"].Value = tc_cenanetto6;
                updCmd.Parameters["@tc_cenanetto7"].Value = tc_cenanetto7;
                updCmd.Parameters["@tc_cenanetto8"].Value = tc_cenanetto8;
                updCmd.Parameters["@tc_cenanetto9"].Value = tc_cenanetto9;
                updCmd.Parameters["@tc_cenanetto10"].Value = tc_cenanetto10;
                updCmd.Parameters["@tc_cenabrutto1"].Value = tc_cenabrutto1;
                updCmd.Parameters["@tc_cenabrutto2"].Value = tc_cenabrutto2;
                updCmd.Parameters["@tc_cenabrutto3"].Value = tc_cenabrutto3;
                updCmd.Parameters["@tc_cenabrutto4"].Value = tc_cenabrutto4;
                updCmd.Parameters["@tc_cenabrutto5"].Value = tc_cenabrutto5;
                updCmd.Parameters["@tc_cenabrutto6"].Value = tc_cenabrutto6;
                updCmd.Parameters["@tc_cenabrutto7"].Value = tc_cenabrutto7;
                updCmd.Parameters["@tc_cenabrutto8"].Value = tc_cenabrutto8;
                updCmd.Parameters["@tc_cenabrutto9"].Value = tc_cenabrutto9;
                updCmd.Parameters["@tc_cenabrutto10"].Value = tc_cenabrutto10;
                updCmd.Parameters["@tc_zysk1"].Value = tc_zysk1;
                updCmd.Parameters["@tc_zysk2"].Value = tc_zysk2;
                updCmd.Parameters["@tc_zysk3"].Value = tc_zysk3;
                updCmd.Parameters["@tc_zysk4"].Value = tc_zysk4;
                updCmd.Parameters["@tc_zysk5"].Value = tc_zysk5;
                updCmd.Parameters["@tc_zysk6"].Value = tc_zysk6;
                updCmd.Parameters["@tc_zysk7"].Value = tc_zysk7;
                updCmd.Parameters["@tc_zysk8"].Value = tc_zysk8;
                updCmd.Parameters["@tc_zysk9"].Value = tc_zysk9;
                updCmd.Parameters["@tc_zysk10"].Value = tc_zysk10;
                updCmd.Parameters["@tc_narzut1"].Value = tc_narzut1;
                updCmd.Parameters["@tc_narzut2"].Value = tc_narzut2;
                updCmd.Parameters["@tc_narzut3"].Value = tc_narzut3;
                updCmd.Parameters["@tc_narzut4"].Value = tc_narzut4;
                updCmd.Parameters["@tc_narzut5"].Value = tc_narzut5;
                updCmd.Parameters["@tc_narzut6"].Value = tc_narzut6;
                updCmd.Parameters["@tc_narzut7"].Value = tc_narzut7;
                updCmd.Parameters["@tc_narzut8"].Value = tc_narzut8;
                updCmd.Parameters["@tc_narzut9"].Value = tc_narzut9;
                updCmd.Parameters["@tc_narzut10"].Value = tc_narzut10;
                updCmd.Parameters["@tc_marza1"].Value = tc_marza1;
                updCmd.Parameters["@tc_marza2"].Value = tc_marza2;
                updCmd.Parameters["@tc_marza3"].Value = tc_marza3;
                updCmd.Parameters["@tc_marza4"].Value = tc_marza4;
                updCmd.Parameters["@tc_marza5"].Value = tc_marza5;
                updCmd.Parameters["@tc_marza6"].Value = tc_marza6;
                updCmd.Parameters["@tc_marza7"].Value = tc_marza7;
                updCmd.Parameters["@tc_marza8"].Value = tc_marza8;
                updCmd.Parameters["@tc_marza9"].Value = tc_marza9;
                updCmd.Parameters["@tc_marza10"].Value = tc_marza10;
                updCmd.Parameters["@tc_idwaluta0"].Value = tc_idwaluta0;
                updCmd.Parameters["@tc_idwaluta1"].Value = tc_idwaluta1;
                updCmd.Parameters["@tc_idwaluta2"].Value = tc_idwaluta2;
                updCmd.Parameters["@tc_idwaluta3"].Value = tc_idwaluta3;
                updCmd.Parameters["@tc_idwaluta4"].Value = tc_idwaluta4;
                updCmd.Parameters["@tc_idwaluta5"].Value = tc_idwaluta5;
                updCmd.Parameters["@tc_idwaluta6"].Value = tc_idwaluta6;
                updCmd.Parameters["@tc_idwaluta7"].Value = tc_idwaluta7;
                updCmd.Parameters["@tc_idwaluta8"].Value = tc_idwaluta8;
                updCmd.Parameters["@tc_idwaluta9"].Value = tc_idwaluta9;
                updCmd.Parameters["@tc_idwaluta10"].Value = tc_idwaluta10;
                updCmd.Parameters["@tc_kurswaluty1"].Value = tc_kurswaluty1;
                updCmd.Parameters["@tc_kurswaluty2"].Value = tc_kurswaluty2;
                updCmd.Parameters["@tc_kurswaluty3"].Value = tc_kurswaluty3;
                updCmd.Parameters["@tc_kurswaluty4"].Value = tc_kurswaluty4;
                updCmd.Parameters["@tc_kurswaluty5"].Value = tc_kurswaluty5;
                updCmd.Parameters["@tc_kurswaluty6"].Value = tc_kurswaluty6;
                updCmd.Parameters["@tc_kurswaluty7"].Value = tc_kurswaluty7;
                updCmd.Parameters["@tc_kurswaluty8"].Value = tc_kurswaluty8;
                updCmd.Parameters["@tc_kurswaluty9"].Value = tc_kurswaluty9;
                updCmd.Parameters["@tc_kurswaluty10"].Value = tc_kurswaluty10;
                updCmd.ExecuteNonQuery();
            }
            catch (Exception ex) {
                errMsg = ex.Message;
                result = false;
            }

            return result;
        }

		/// <returns>
		/// Zwraca <c>true</c> jeżeli operacja przebiegła bez przeszkód, w przeciwnym wypadku zwraca <c>false</c>.
		/// </returns>
		public virtual bool Zmien() {
			bool result = true;
			// Same statement as the one Prepare builds for ZmienPrepare, so both copies must list
			// the same columns.
			string sql = "Update tw_Cena set tc_cenanetto0=@tc_cenanetto0,tc_cenabrutto0=@tc_cenabrutto0,tc_walutaid=@tc_walutaid,tc_idwalutakurs=@tc_idwalutakurs,tc_walutakurs=@tc_walutakurs,tc_cenanettowaluta=@tc_cenanettowaluta,tc_cenanettowaluta2=@tc_cenanettowaluta2,tc_cenawalutanarzut=@tc_cenawalutanarzut,tc_walutajedn=@tc_walutajedn,tc_podstawakc=@tc_podstawakc,tc_cenanetto1=@tc_cenanetto1,tc_cenanetto2=@tc_cenanetto2,tc_cenanetto3=@tc_cenanetto3,tc_cenanetto4=@tc_cenanetto4,tc_cenanetto5=@tc_cenanetto5,tc_cenanetto6=@tc_cenanetto6,tc_cenanetto7=@tc_cenanetto7,tc_cenanetto8=@tc_cenanetto8,tc_cenanetto9=@tc_cenanetto9,tc_cenanetto10=@tc_cenanetto10,tc_cenabrutto1=@tc_cenabrutto1,tc_cenabrutto2=@tc_cenabrutto2,tc_cenabrutto3=@tc_cenabrutto3,tc_cenabrutto4=@tc_cenabrutto4,tc_cenabrutto5=@tc_cenabrutto5,tc_cenabrutto6=@tc_cenabrutto6,tc_cenabrutto7=@tc_cenabrutto7,tc_cenabrutto8=@tc_cenabrutto8,tc_cenabrutto9=@tc_cenabrutto9,tc_cenabrutto10=@tc_cenabrutto10,tc_zysk1=@tc_zysk1,tc_zysk2=@tc_zysk2,tc_zysk3=@tc_zysk3,tc_zysk4=@tc_zysk4,tc_zysk5=@tc_zysk5,tc_zysk6=@tc_zysk6,tc_zysk7=@tc_zysk7,tc_zysk8=@tc_zysk8,tc_zysk9=@tc_zysk9,tc_zysk10=@tc_zysk10,tc_narzut1=@tc_narzut1,tc_narzut2=@tc_narzut2,tc_narzut3=@tc_narzut3,tc_narzut4=@tc_narzut4,tc_narzut5=@tc_narzut5,tc_narzut6=@tc_narzut6,tc_narzut7=@tc_narzut7,tc_narzut8=@tc_narzut8,tc_narzut9=@tc_narzut9,tc_narzut10=@tc_narzut10,tc_marza1=@tc_marza1,tc_marza2=@tc_marza2,tc_marza3=@tc_marza3,tc_marza4=@tc_marza4,tc_marza5=@tc_marza5,tc_marza6=@tc_marza6,tc_marza7=@tc_marza7,tc_marza8=@tc_marza8,tc_marza9=@tc_marza9,tc_marza10=@tc_marza10,tc_idwaluta0=@tc_idwaluta0,tc_idwaluta1=@tc_idwaluta1,tc_idwaluta2=@tc_idwaluta2,tc_idwaluta3=@tc_idwaluta3,tc_idwaluta4=@tc_idwaluta4,tc_idwaluta5=@tc_idwaluta5,tc_idwaluta6=@tc_idwaluta6,tc_idwaluta7=@tc_idwaluta7,tc_idwaluta8=@tc_idwaluta8,tc_idwaluta9=@tc_idwaluta9,tc_idwaluta10=@tc_idwaluta10,tc_kurswaluty1=@tc_kurswaluty1,tc_kurswaluty2=@tc_kurswaluty2,tc_kurswaluty3=@tc_kurswaluty3,tc_kurswaluty4=@tc_kurswaluty4,tc_kurswaluty5=@tc_kurswaluty5,tc_kurswaluty6=@tc_kurswaluty6,tc_kurswaluty7=@tc_kurswaluty7,tc_kurswaluty8=@tc_kurswaluty8,tc_kurswaluty9=@tc_kurswaluty9,tc_kurswaluty10=@tc_kurswaluty10 Where tc_id=@tc_id and tc_idtowar=@tc_idtowar";

			try
			{
				SqlCommand cmd = new SqlCommand(sql, Conn);
                cmd.Transaction = transaction;
				cmd.Parameters.Add("@tc_id", SqlDbType.Int).Value = tc_id;
				cmd.Parameters.Add("@tc_idtowar", SqlDbType.Int).Value = tc_idtowar;
				cmd.Parameters.Add("@tc_cenanetto0", SqlDbType.Money).Value = tc_cenanetto0;
				cmd.Parameters.Add("@tc_cenabrutto0", SqlDbType.Money).Value = tc_cenabrutto0;
				cmd.Parameters.Add("@tc_walutaid", SqlDbType.Char, 3).Value = tc_walutaid;
				cmd.Parameters.Add("@tc_idwalutakurs", SqlDbType.Int).Value = tc_idwalutakurs;
				cmd.Parameters.Add("@tc_walutakurs", SqlDbType.Money).Value = tc_walutakurs;
				cmd.Parameters.Add("@tc_cenanettowaluta", SqlDbType.Money).Value = tc_cenanettowaluta;
				cmd.Parameters.Add("@tc_cenanettowaluta2", SqlDbType.Money).Value = tc_cenanettowaluta2;
				cmd.Parameters.Add("@tc_cenawalutanarzut", SqlDbType.Money).Value = tc_cenawalutanarzut;
				cmd.Parameters.Add("@tc_walutajedn", SqlDbType.NVarChar, 10).Value = tc_walutajedn;
				cmd.Parameters.Add("@tc_podstawakc", SqlDbType.Int).Value = tc_podstawakc;
				cmd.Parameters.Add("@tc_cenanetto1", SqlDbType.Money).Value = tc_cenanetto1;
				cmd.Parameters.Add("@tc_cenanetto2", SqlDbType.Money).Value = tc_cenanetto2;
				cmd.Parameters.Add("@tc_cenanetto3", SqlDbType.Money).Value = tc_cenanetto3;
				cmd.Parameters.Add("@tc_cenanetto4", SqlDbType.Money).Value = tc_cenanetto4;
				cmd.Parameters.Add("@tc_cenanetto5", SqlDbType.Money).Value = tc_cenanetto5;
				cmd.Parameters.Add("@tc_cenanetto6", SqlDbType.Money).Value = tc_cenanetto6;
				cmd.Parameters.Add("@tc_cenanetto7", SqlDbType.Money).Value = tc_cenanetto7;
				cmd.Parameters.Add("@tc_cenanetto8", SqlDbType.Money).Value = tc_cenanetto8;
				cmd.Parameters.Add("@tc_cenanetto9", SqlDbType.Money).Value = tc_cenanetto9;
				cmd.Parameters.Add("@tc_cenanetto10", SqlDbType.Money).Value = tc_cenanetto10;
				cmd.Parameters.Add("@tc_cenabrutto1", SqlDbType.Money).Value = tc_cenabrutto1;
				cmd.Parameters.Add("@tc_cenabrutto2", SqlDbType.Money).Value = tc_cenabrutto2;
				cmd.Parameters.Add("@tc_cenabrutto3", SqlDbType.Money).Value = tc_cenabrutto3;
				cmd.Parameters.Add("@tc_cenabrutto4", SqlDbType.Money).Value = tc_cenabrutto4;
				cmd.Parameters.Add("@tc_cenabrutto5", SqlDbType.Money).Value = tc_cenabrutto5;
				cmd.Parameters.Add("@tc_cenabrutto6", SqlDbType.Money).Value = tc_cenabrutto6;
				cmd.Parameters.Add("@tc_cenabrutto7", SqlDbType.Money).Value = tc_cenabrutto7;
				cmd.Parameters.Add("@tc_cenabrutto8", SqlDbType.Money).Value = tc_cenabrutto8;
				cmd.Parameters.Add("@tc_cenabrutto9", SqlDbType.Money).Value = tc_cenabrutto9;
				cmd.Parameters.Add("@tc_cenabrutto10", SqlDbType.Money).Value = tc_cenabrutto10;
				cmd.Parameters.Add("@tc_zysk1", SqlDbType.Money).Value = tc_zysk1;
				cmd.Parameters.Add("@tc_zysk2", SqlDbType.Money).Value = tc_zysk2;
				cmd.Parameters.Add("@tc_zysk3", SqlDbType.Money).Value = tc_zysk3;
				cmd.Parameters.Add("@tc_zysk4", SqlDbType.Money).Value = tc_zysk4;
				cmd.Parameters.Add("@tc_zysk5", SqlDbType.Money).Value = tc_zysk5;
				cmd.Parameters.Add("@tc_zysk6", SqlDbType.Money).Value = tc_zysk6;
				cmd.Parameters.Add("@tc_zysk7", SqlDbType.Money).Value = tc_zysk7;
				cmd.Parameters.Add("@tc_zysk8", SqlDbType.Money).Value = tc_zysk8;
				cmd.Parameters.Add("@tc_zysk9", SqlDbType.Money).Value = tc_zysk9;
				cmd.Parameters.Add("@tc_zysk10", SqlDbType.Money).Value = tc_zysk10;
				cmd.Parameters.Add("@tc_narzut1", SqlDbType.Money).Value = tc_narzut1;
				cmd.Parameters.Add("@tc_narzut2", SqlDbType.Money).Value = tc_narzut2;
				cmd.Parameters.Add("@tc_narzut3", SqlDbType.Money).Value = tc_narzut3;
				cmd.Parameters.Add("@tc_narzut4", SqlDbType.Money).Value = tc_narzut4;
				cmd.Parameters.Add("@tc_narzut5", SqlDbType.Money).Value = tc_narzut5;
				cmd.Parameters.Add("@tc_narzut6", SqlDbType.Money).Value = tc_narzut6;
				cmd.Parameters.Add("@tc_narzut7", SqlDbType.Money).Value = tc_narzut7;
				cmd.Parameters.Add("@tc_narzut8", SqlDbType.Money).Value = tc_narzut8;
				cmd.Parameters.Add("@tc_narzut9", SqlDbType.Money).Value = tc_narzut9;
				cmd.Parameters.Add("@tc_narzut10", SqlDbType.Money).Value = tc_narzut10;
				cmd.Parameters.Add("@tc_marza1", SqlDbType.Money).Value = tc_marza1;
				cmd.Parameters.Add("@tc_marza2", SqlDbType.Money).Value = tc_marza2;
				cmd.Parameters.Add("@tc_marza3", SqlDbType.Money).Value = tc_marza3;
				cmd.Parameters.Add("@tc_marza4", SqlDbType.Money).Value = tc_marza4;
				cmd.Parameters.Add("@tc_marza5", SqlDbType.Money).Value = tc_marza5;
				cmd.Parameters.Add("@tc_marza6", SqlDbType.Money).Value = tc_marza6;
				cmd.Parameters.Add("@tc_marza7", SqlDbType.Money).Value = tc_marza7;
				cmd.Parameters.Add("@tc_marza8", SqlDbType.Money).Value = tc_marza8;
				cmd.Parameters.Add("@tc_marza9", SqlDbType.Money).Value = tc_marza9;
				cmd.Parameters.Add("@tc_marza10", SqlDbType.Money).Value = tc_marza10;
				cmd.Parameters.Add("@tc_idwaluta0", SqlDbType.Char, 3).Value = tc_idwaluta0;
				cmd.Parameters.Add("@tc_idwaluta1", SqlDbType.Char, 3).Value = tc_idwaluta1;
				cmd.Parameters.Add("@tc_idwaluta2", SqlDbType.Char, 3).Value = tc_idwaluta2;
				cmd.Parameters.Add("@tc_idwaluta3", SqlDbType.Char, 3).Value = tc_idwaluta3;
				cmd.Parameters.Add("@tc_idwaluta4", SqlDbType.Char, 3).Value = tc_idwaluta4;
				cmd.Parameters.Add("@tc_idwaluta5", SqlDbType.Char, 3).Value = tc_idwaluta5;
				cmd.Parameters.Add("@tc_idwaluta6", SqlDbType.Char, 3).Value = tc_idwaluta6;
				cmd.Parameters.Add("@tc_idwaluta7", SqlDbType.Char, 3).Value = tc_idwaluta7;
				cmd.Parameters.Add("@tc_idwaluta8", SqlDbType.Char, 3).Value = tc_idwaluta8;
				cmd.Parameters.Add("@tc_idwaluta9", SqlDbType.Char, 3).Value = tc_idwaluta9;
				cmd.Parameters.Add("@tc_idwaluta10", SqlDbType.Char, 3).Value = tc_idwaluta10;
				cmd.Parameters.Add("@tc_kurswaluty1", SqlDbType.Int).Value = tc_kurswaluty1;
				cmd.Parameters.Add("@tc_kurswaluty2", SqlDbType.Int).Value = tc_kurswaluty2;
				cmd.Parameters.Add("@tc_kurswaluty3", SqlDbType.Int).Value = tc_kurswaluty3;
				cmd.Parameters.Add("@tc_kurswaluty4", SqlDbType.Int).Value = tc_kurswaluty4;
				cmd.Parameters.Add("@tc_kurswaluty5", SqlDbType.Int).Value = tc_kurswaluty5;
				cmd.Parameters.Add("@tc_kurswaluty6", SqlDbType.Int).Value = tc_kurswaluty6;
				cmd.Parameters.Add("@tc_kurswaluty7", SqlDbType.Int).Value = tc_kurswaluty7;
				cmd.Parameters.Add("@tc_kurswaluty8", SqlDbType.Int).Value = tc_kurswaluty8;
				cmd.Parameters.Add("@tc_kurswaluty9", SqlDbType.Int).Value = tc_kurswaluty9;
				cmd.Parameters.Add("@tc_kurswaluty10", SqlDbType.Int).Value = tc_kurswaluty10;
				// A row count of 0 also reaches result = true. For example, with tc_idtowar 15 but
				// a tc_id taken from a row of product 16, no row changes and the call still
				// returns true.
				cmd.ExecuteNonQuery();
				result = true;
			}
			catch (Exception ex)
			{
				errMsg = ex.Message;
				result = false;
			}

			return result; 
		}

		/// <summary>
		/// Aktualizuje składnik ceny wybranego produktu
		/// </summary>
		/// <param name="idCeny">Id składnika ceny</param>
		/// <param name="cenaNetto">Cena netto do zmiany</param>
		/// <param name="cenaBrutto">Cena brutto do zmiany</param>
		/// <param name="zysk">Zysk produktu</param>
		/// <param name="narzut">Narzut produktu</param>
		/// <param name="marza">Marża produktu</param>
		/// <param name="idWaluta">Waluta</param>
		/// <param name="kursWaluty">Kurs waluty</param>
		public virtual bool ZmienPojedynczo(int idCeny, decimal cenaNetto, decimal cenaBrutto, decimal zysk, decimal narzut,
			decimal marza, string idWaluta, int kursWaluty) {
			// Updates one price level (idCeny) from the arguments. It also rewrites the shared
			// currency and level-0 columns from the current fields, so those fields must hold the
			// intended values before the call.
			bool result = true;

			// idCeny is placed into the column and parameter names, so only values matching
			// existing columns (1 to 10) work. With 0, columns such as tc_cenanetto0 are assigned
			// twice in the same SET, SQL Server rejects the statement, and the method returns
			// false.
			string sql =
				string.Format(@"Update tw_Cena set 
                tc_walutaid=@tc_walutaid,
                tc_idwalutakurs=@tc_idwalutakurs,
                tc_walutakurs=@tc_walutakurs,
                tc_cenanettowaluta=@tc_cenanettowaluta,
                tc_cenanettowaluta2=@tc_cenanettowaluta2,
                tc_cenawalutanarzut=@tc_cenawalutanarzut,
                tc_walutajedn=@tc_walutajedn,
                tc_podstawakc=@tc_podstawakc,
                tc_cenanetto0=@tc_cenanetto0,
                tc_cenabrutto0=@tc_cenabrutto0,
                tc_cenanetto{0}=@tc_cenanetto{0},
                tc_cenabrutto{0}=@tc_cenabrutto{0},
                tc_zysk{0}=@tc_zysk{0},
                tc_narzut{0}=@tc_narzut{0},
                tc_marza{0}=@tc_marza{0},
                tc_idwaluta0=@tc_idwaluta0,
                tc_idwaluta{0}=@tc_idwaluta{0},
                tc_kurswaluty{0}=@tc_kurswaluty{0} 
                Where tc_id=@tc_id and tc_idtowar=@tc_idtowar", idCeny);

			// Example with idCeny 3: the statement sets tc_cenanetto3, tc_cenabrutto3, tc_zysk3,
			// tc_narzut3, tc_marza3, tc_idwaluta3 and tc_kurswaluty3 from the arguments. It sets
			// the shared currency columns and the level 0 columns from the fields, and leaves
			// levels 1, 2 and 4 to 10 untouched.
			try {
                SqlCommand cmd = new SqlCommand(sql, Conn);
                cmd.Transaction = transaction;
				cmd.Parameters.Add("@tc_id", SqlDbType.Int).Value = tc_id;
                cmd.Parameters.Add("@tc_idtowar", SqlDbType.Int).Value = tc_idtowar;
                // On a fresh object these fields are 0. Calling this before loading the row, for
                // example with Przypisz, sets the stored level 0 net and gross to zero.
                cmd.Parameters.Add("@tc_cenanetto0", SqlDbType.Money).Value = tc_cenanetto0;
                cmd.Parameters.Add("@tc_cenabrutto0", SqlDbType.Money).Value = tc_cenabrutto0;
				cmd.Parameters.Add("@tc_walutaid", SqlDbType.Char, 3).Value = tc_walutaid;
				cmd.Parameters.Add("@tc_idwalutakurs", SqlDbType.Int).Value = tc_idwalutakurs;
				cmd.Parameters.Add("@tc_walutakurs", SqlDbType.Money).Value = tc_walutakurs;
				cmd.Parameters.Add("@tc_cenanettowaluta", SqlDbType.Money).Value = tc_cenanettowaluta;
				cmd.Parameters.Add("@tc_cenanettowaluta2", SqlDbType.Money).Value = tc_cenanettowaluta2;
				cmd.Parameters.Add("@tc_cenawalutanarzut", SqlDbType.Money).Value = tc_cenawalutanarzut;
				cmd.Parameters.Add("@tc_walutajedn", SqlDbType.NVarChar, 10).Value = tc_walutajedn;
				cmd.Parameters.Add("@tc_podstawakc", SqlDbType.Int).Value = tc_podstawakc;
                // These parameter names must match the names built into the SQL above from the
                // same idCeny.
                cmd.Parameters.Add("@tc_cenanetto" + idCeny.ToString(), SqlDbType.Money).Value = cenaNetto;
                cmd.Parameters.Add("@tc_cenabrutto" + idCeny.ToString(), SqlDbType.Money).Value = cenaBrutto;
                cmd.Parameters.Add("@tc_zysk" + idCeny.ToString(), SqlDbType.Money).Value = zysk;
                cmd.Parameters.Add("@tc_narzut" + idCeny.ToString(), SqlDbType.Money).Value = narzut;
                cmd.Parameters.Add("@tc_marza" + idCeny.ToString(), SqlDbType.Money).Value = marza;
                // Comes from the field, not from an argument. On a fresh object it is an empty
                // string, which overwrites the stored level 0 code.
                cmd.Parameters.Add("@tc_idwaluta0", SqlDbType.Char, 3).Value = tc_idwaluta0;
                // idWaluta is cut to 3 characters by the parameter size.
                cmd.Parameters.Add("@tc_idwaluta" + idCeny.ToString(), SqlDbType.Char, 3).Value = idWaluta;
                // kursWaluty is an int, matching the Int type used for every tc_kurswaluty
                // parameter in this class.
                cmd.Parameters.Add("@tc_kurswaluty" + idCeny.ToString(), SqlDbType.Int).Value = kursWaluty;

				cmd.ExecuteNonQuery();
				// The row count from ExecuteNonQuery is dropped, so a tc_id and tc_idtowar pair
				// that matches no row still returns true.
				result = true;
			}
			catch (Exception ex) {
                errMsg = ex.Message;
                result = false;
			}

            return result;
		}

		/// <summary>
		/// Aktualizuje wybrany poziom cenowy wybranego produktu
		/// </summary>
		/// <param name="NazwaPoziomuCenowego"><c>CenaNetto{0}</c> gdzie {0} to poziom cenowy, np. <c>CenaNetto1</c> lub <c>CenaNetto10</c></param>
		/// <returns>
		/// Zwraca <c>true</c> jeżeli operacja przebiegła bez przeszkód, w przeciwnym wypadku zwraca <c>false</c>.
		/// </returns>
		public virtual bool ZmienWybranaCene(string NazwaPoziomuCenowego) {
			// Unlike ZmienPojedynczo, this writes only the chosen level's columns and leaves the
			// currency and level 0 columns as stored, unless the level is 0. It takes the values
			// from this object's fields through the switch below, not from arguments.
			string sql = "Update tw_Cena set ";
			// Keeps only the digits, so "CenaNetto10" gives "10". This number builds both the
			// column names and the parameter names. A name with no digits gives columns like
			// "tc_cenanetto", which makes the statement fail and return false.
			string nrPoziomuCenowego = Regex.Replace(NazwaPoziomuCenowego, @"[^\d]", "");

			// This compares the whole name, not the extracted digits. It stops only the literal
			// argument "0". "CenaNetto0" is still allowed and handled below.
			if (NazwaPoziomuCenowego == "0") {
				// The only return before any SQL runs. The fixed message replaces whatever errMsg
				// held.
				errMsg = "Brak ustawionego poziomu cenowego";
				return false;
			}

            // Level 0 has no zysk, narzut, marza, waluta or kurs columns in the SET list, so only
            // net and gross are written for it. The extra parameters added below for level 0 are
            // not used by this statement and are ignored by SQL Server.
            sql += NazwaPoziomuCenowego.Equals("CenaNetto0") ? 
                string.Format(@" tc_cenanetto{0} = @tc_cenanetto{0}, tc_cenabrutto{0} = @tc_cenabrutto{0} ", nrPoziomuCenowego) : 
                string.Format(@" tc_cenanetto{0} = @tc_cenanetto{0}, tc_cenabrutto{0} = @tc_cenabrutto{0},  
							tc_zysk{0} = @tc_zysk{0}, tc_narzut{0}=@tc_narzut{0}, 
							tc_marza{0}=@tc_marza{0}, tc_idwaluta{0}=@tc_idwaluta{0},
							tc_kurswaluty{0}=@tc_kurswaluty{0} ", nrPoziomuCenowego);

			// tc_id and tc_idtowar come from the fields, so tc_id must already name this product's
			// row, for example after Sprawdz or Przypisz.
			sql += " Where tc_id=@tc_id and tc_idtowar=@tc_idtowar ";

			bool result = true;
			SqlCommand cmd;

			try {
				cmd = new SqlCommand(sql, Conn);
				cmd.Transaction = transaction;

				decimal cenaNetto = new decimal();
				decimal cenaBrutto = new decimal();
				decimal zysk = new decimal();
				decimal narzut = new decimal();
				decimal marza = new decimal();
				string waluta = String.Empty;
				int kurswaluty = 0;

				// A name with digits but no matching case, such as "cenanetto3" or "Cena3", still
				// updates level 3, but with zeros and an empty currency, because the defaults
				// above stay in place.
				switch (NazwaPoziomuCenowego) { 
					case "CenaNetto0":
						cenaNetto = Tc_cenanetto0;
						cenaBrutto = Tc_cenabrutto0;
						break;

					case "CenaNetto1":
						cenaNetto = Tc_cenanetto1;
						cenaBrutto = Tc_cenabrutto1;
						zysk = Tc_zysk1;
						narzut = Tc_narzut1;
						marza = Tc_marza1;
						waluta = Tc_idwaluta1;
						kurswaluty = Tc_kurswaluty1;
						break;

					case "CenaNetto2":
						cenaNetto = Tc_cenanetto2;
						cenaBrutto = Tc_cenabrutto2;
						zysk = Tc_zysk2;
						narzut = Tc_narzut2;
						marza = Tc_marza2;
						waluta = Tc_idwaluta2;
						kurswaluty = Tc_kurswaluty2;
						break;

					case "CenaNetto3":
						cenaNetto = Tc_cenanetto3;
						cenaBrutto = Tc_cenabrutto3;
						zysk = Tc_zysk3;
						narzut = Tc_narzut3;
						marza = Tc_marza3;
						waluta = Tc_idwaluta3;
						kurswaluty = Tc_kurswaluty3;
						break;
					
					case "CenaNetto4":
						cenaNetto = Tc_cenanetto4;
						cenaBrutto = Tc_cenabrutto4;
						zysk = Tc_zysk4;
						narzut = Tc_narzut4;
						marza = Tc_marza4;
						waluta = Tc_idwaluta4;
						kurswaluty = Tc_kurswaluty4;
						break;
					
					case "CenaNetto5":
						cenaNetto = Tc_cenanetto5;
						cenaBrutto = Tc_cenabrutto5;
						zysk = Tc_zysk5;
						narzut = Tc_narzut5;
						marza = Tc_marza5;
						waluta = Tc_idwaluta5;
						kurswaluty = Tc_kurswaluty5;
						break;
					
					case "CenaNetto6":
						cenaNetto = Tc_cenanetto6;
						cenaBrutto = Tc_cenabrutto6;
						zysk = Tc_zysk6;
						narzut = Tc_narzut6;
						marza = Tc_marza6;
						waluta = Tc_idwaluta6;
						kurswaluty = Tc_kurswaluty6;
						break;

					case "CenaNetto7":
						cenaNetto = Tc_cenanetto7;
						cenaBrutto = Tc_cenabrutto7;
						zysk = Tc_zysk7;
						narzut = Tc_narzut7;
						marza = Tc_marza7;
						waluta = Tc_idwaluta7;
						kurswaluty = Tc_kurswaluty7;
						break;
					
					case "CenaNetto8":
						cenaNetto = Tc_cenanetto8;
						cenaBrutto = Tc_cenabrutto8;
						zysk = Tc_zysk8;
						narzut = Tc_narzut8;
						marza = Tc_marza8;
						waluta = Tc_idwaluta8;
						kurswaluty = Tc_kurswaluty8;
						break;
					
					case "CenaNetto9":
						cenaNetto = Tc_cenanetto9;
						cenaBrutto = Tc_cenabrutto9;
						zysk = Tc_zysk9;
						narzut = Tc_narzut9;
						marza = Tc_marza9;
						waluta = Tc_idwaluta9;
						kurswaluty = Tc_kurswaluty9;
						break;

					// Needs its own case because the digits give "10", which builds the
					// tc_cenanetto10 and related names. It is not confused with level 1, because
					// the switch compares whole strings.
					case "CenaNetto10":
						cenaNetto = Tc_cenanetto10;
						cenaBrutto = Tc_cenabrutto10;
						zysk = Tc_zysk10;
						narzut = Tc_narzut10;
						marza = Tc_marza10;
						waluta = Tc_idwaluta10;
						kurswaluty = Tc_kurswaluty10;
						break;
				}

				// The names built from nrPoziomuCenowego must match the placeholders made from the
				// same string in the SQL above.
				cmd.Parameters.Add("@tc_cenanetto" + nrPoziomuCenowego, SqlDbType.Money).Value = cenaNetto;
				cmd.Parameters.Add("@tc_cenabrutto" + nrPoziomuCenowego, SqlDbType.Money).Value = cenaBrutto;
				cmd.Parameters.Add("@tc_zysk" + nrPoziomuCenowego, SqlDbType.Money).Value = zysk;
				cmd.Parameters.Add("@tc_narzut" + nrPoziomuCenowego, SqlDbType.Money).Value = narzut;
				cmd.Parameters.Add("@tc_marza" + nrPoziomuCenowego, SqlDbType.Money).Value = marza;
				cmd.Parameters.Add("@tc_idwaluta" + nrPoziomuCenowego, SqlDbType.Char, 3).Value = waluta;
				cmd.Parameters.Add("@tc_kurswaluty" + nrPoziomuCenowego, SqlDbType.Int).Value = kurswaluty;

				// Added after the level parameters. SqlClient binds them by name, so their place
				// in the collection does not matter.
				cmd.Parameters.Add("@tc_id", SqlDbType.Int).Value = tc_id;
				cmd.Parameters.Add("@tc_idtowar", SqlDbType.Int).Value = tc_idtowar;
				
				// As with the other updates, the number of changed rows is not checked, so a false
				// result here comes only from an exception.
				cmd.ExecuteNonQuery();
				result = true;
			}
			catch (Exception ex)
			{
				errMsg = ex.Message;
				result = false;
			}

			cmd = null;

			return result;
		}

        /// <summary>
        /// Reads the row matched by tc_id and tc_idtowar into a table named "produkty". Unlike the
        /// other methods there is no try block here, so database errors reach the caller as
        /// exceptions.
        /// </summary>
        public DataSet Wybierz() {
            // A new DataSet on every call. The caller owns it, and the object keeps no reference
            // to it.
            DataSet ds = new DataSet();

            // Needs both tc_id and tc_idtowar set, unlike Przypisz, which finds the row by product
            // alone.
            SqlCommand cmd = new SqlCommand("Select * from tw_Cena Where tc_id=@tc_id and tc_idtowar=@tc_idtowar", conn);
            cmd.Transaction = transaction;
			cmd.Parameters.Add("@tc_id", SqlDbType.Int).Value = tc_id;
			cmd.Parameters.Add("@tc_idtowar", SqlDbType.Int).Value = tc_idtowar;

            // DataAdapter.Fill opens a closed connection and closes it again afterwards, and
            // leaves an open connection open, so this works either way.
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            // A product without a matching row gives no data rows, not an exception.
            da.Fill(ds, "produkty");

            return ds;
        }

        /// <summary>
        /// Copies the tw_Cena row of product _id into _cena through reflection. Each column is
        /// matched to the property with the same name, ignoring case, so a column name like
        /// tc_CenaNetto1 fills Tc_cenanetto1. Columns with no matching property are skipped. If
        /// several rows come back, the last row's values remain.
        /// </summary>
        public static void Przypisz(int _id, Ceny _cena, SqlConnection _conn, SqlTransaction _trans, string _errMsg) {
            DataSet ds;

            try {
                ds = new DataSet();

                // Filters on the product only. tc_Id and tc_IdTowar are copied into Tc_id and
                // Tc_idtowar along with the rest, so after this call the update methods on _cena
                // target the row that was loaded.
                SqlCommand cmd = new SqlCommand("Select * from tw_Cena Where tc_IdTowar=@id", _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@id", SqlDbType.Int).Value = _id;

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                // Fill opens _conn itself if it is closed and closes it afterwards. _conn and
                // _trans are used here, and _cena's own Conn and Transaction are never read.
                da.Fill(ds, "cena");

                // Uses typeof(Ceny) rather than _cena.GetType(), so properties added by a derived
                // class are not filled, even when _cena is an instance of one.
                Type t = typeof(Ceny);

                // Each value is turned into text and parsed back into the property's type. A NULL
                // database value becomes 0, false or an empty string instead of raising an error.
                // Properties whose columns are absent keep their current values.
                foreach (DataRow row in ds.Tables["cena"].Rows) {
                    foreach (DataColumn col in ds.Tables["cena"].Columns) {
                        // Returns the public properties, including Conn, Transaction and ErrMsg.
                        // The list is fetched again for every column, and a property is filled
                        // only when its name equals a column name.
                        PropertyInfo[] wlasciwosci = t.GetProperties();

                        if (wlasciwosci != null) {
                            foreach (var itemKolumn in wlasciwosci) {
                                // Both names are lowered before comparing. For example, column
                                // tc_CenaBrutto5 and property Tc_cenabrutto5 both become
                                // tc_cenabrutto5, so they match.
                                if (itemKolumn.Name.ToLower() == col.ColumnName.ToLower()) {
                                    Type type = itemKolumn.PropertyType;

                                    // Nullable properties are handled through their underlying
                                    // type, so int? falls into the "Int32" case. A NULL value
                                    // still becomes 0 there, not null.
                                    if (type.Name.Contains("Nullable")) {
                                        type = Nullable.GetUnderlyingType(type);
                                    }
                                    // Chooses the conversion by the property's type name, not by
                                    // the column's type. A money column such as tc_CenaNetto1
                                    // feeds a decimal property and so takes the Decimal case.
                                    switch (type.Name) {
                                        case "Int16":
                                            int nInt16 = 0;
                                            int.TryParse(row[col.ColumnName].ToString(), out nInt16);
                                            itemKolumn.SetValue(_cena, nInt16, null);
                                            break;
                                        case "Int32":
                                            int nInt32 = 0;
                                            // For example, an int column holding 57 is turned into
                                            // "57" and parsed back to 57.
                                            int.TryParse(row[col.ColumnName].ToString(), out nInt32);
                                            itemKolumn.SetValue(_cena, nInt32, null);
                                            break;
                                        case "Int64":
                                            int nInt64 = 0;
                                            int.TryParse(row[col.ColumnName].ToString(), out nInt64);
                                            itemKolumn.SetValue(_cena, nInt64, null);
                                            break;
                                        case "String":
                                            // DBNull.ToString() is empty, so a NULL currency code
                                            // is loaded as "". A later Dodaj or Zmien then writes
                                            // it back as an empty code rather than NULL.
                                            itemKolumn.SetValue(_cena, row[col.ColumnName].ToString(), null);
                                            break;
                                        case "Decimal":
                                            decimal d = decimal.Zero;
                                            // decimal text comes from the current culture and is
                                            // parsed with the same culture, so money values
                                            // survive the round trip. For example, "12,50" in a
                                            // comma-decimal culture reads back as 12.50.
                                            decimal.TryParse(row[col.ColumnName].ToString(), out d);
                                            itemKolumn.SetValue(_cena, d, null);
                                            break;
                                        case "bool":
                                            bool nBool = false;
                                            bool.TryParse(row[col.ColumnName].ToString(), out nBool);
                                            itemKolumn.SetValue(_cena, nBool, null);
                                            break;
                                        case "Boolean":
                                            bool b = false;
                                            bool.TryParse(row[col.ColumnName].ToString(), out b);
                                            itemKolumn.SetValue(_cena, b, null);
                                            break;
                                        case "DateTime":
                                            // Default for a DateTime that does not parse. TryParse
                                            // overwrites it with DateTime.MinValue on failure, so
                                            // a NULL date ends as MinValue, not 2000-01-01.
                                            DateTime dt = DateTime.Parse("2000-01-01");
                                            DateTime.TryParse(row[col.ColumnName].ToString(), out dt);
                                            itemKolumn.SetValue(_cena, dt, null);
                                            break;
                                        case "Byte[]":
                                            // DBNull.ToString() is empty, so a NULL binary column
                                            // sets the property to null instead of failing the
                                            // cast.
                                            if (row[col.ColumnName] != null && row[col.ColumnName].ToString() != string.Empty) {
                                                byte[] b1 = (byte[])row[col.ColumnName];
                                                itemKolumn.SetValue(_cena, b1, null);
                                            } else
                                                itemKolumn.SetValue(_cena, null, null);
                                            break;
                                        // Property types not listed here, such as SqlConnection or
                                        // SqlTransaction, are never assigned from a column.
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                // _errMsg is passed by value, so the message is also kept in the price's ErrMsg for
                // the caller.
                _errMsg = ex.Message;
                // With a null _cena, the first SetValue throws because an instance property needs
                // a target object, and control lands here. This check then skips the assignment.
                if (_cena != null) {
                    _cena.errMsg = ex.Message;
                }
            } finally {
                ds = null;
            }
        }

        /// <summary>
        /// Sprawdza najwyższy rabat promocyjny i jego poziom cenowy, jaki dotyczy produktu lub kontrahenta
        /// </summary>
        /// <param name="produkt">Produkt id</param>
        /// <param name="kontrahent">Kontrahent id</param>
        /// <param name="_conn">Połączenie</param>
        /// <param name="_trans">Transakcja</param>
        public static DiscountLevel GetLevelPromo(Int32 produkt, Int32 kontrahent, SqlConnection _conn, SqlTransaction _trans) {
            // Level 0 and Discount 0 together mean "no promotion". GetPriceLevelPromoDiscount
            // tests for exactly this pair, so every failure path here must return it.
            DiscountLevel result = new DiscountLevel() { Discount = decimal.Zero, Level = 0 };

            // The first half matches promotions linked to the product and the second half
            // promotions linked to the customer. UNION drops duplicate (discount, level) pairs.
            // "order by 1 desc" sorts on the discount column, so the first row is the highest
            // discount. When two rows tie on discount, which level comes first is not defined. A
            // promotion is active when it has no time limit, has no end date, or GETDATE() on the
            // database server falls between pc_Od and pc_Do inclusive.
            string query = @"Select pc_Rabat as discount, pc_CenyPoziom as level from dok_Promocja Inner JOIN dbo.dok_PromocjaTowar on(pct_IdPromocja = pc_Id and pct_IdTowaru = @produkt) Where pc_Nieaktywna = 0 and (pc_OgraniczonaCzasowo = '0' or pc_Do is null or (pc_Od <= GETDATE() and pc_Do >= GETDATE())) Union Select pc_Rabat as discount, pc_CenyPoziom as level from dok_Promocja Inner JOIN dbo.dok_PromocjaKontrahent on(pck_IdPromocja = pc_Id and pck_IdKontrahent = @kontrahent) Where pc_Nieaktywna = 0 and (pc_OgraniczonaCzasowo = '0' or pc_Do is null or (pc_Od <= GETDATE() and pc_Do >= GETDATE())) order by 1 desc";

            SqlCommand cmd;

            try {
                Int32 iLevel = 0;
                decimal dDiscount = decimal.Zero;

                // The using block disposes the command when it ends, including when Fill throws,
                // and the catch below runs after that.
                using (cmd = new SqlCommand(query, _conn)) {

                    // The adapter keeps a reference to this same command, so the Transaction and
                    // parameters set after creating it are still used by Fill.
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    cmd.Transaction = _trans;

                    cmd.Parameters.Add("@produkt", SqlDbType.Int).Value = produkt;
                    cmd.Parameters.Add("@kontrahent", SqlDbType.Int).Value = kontrahent;
                    DataTable dataTable = new DataTable();

                    // Fill opens _conn if it is closed and closes it afterwards. When _trans is
                    // not null, the connection is already open and stays open.
                    da.Fill(dataTable);
                    // Only the first row is read, which is the highest discount because of the
                    // ordering. An empty result leaves the zero defaults in place.
                    foreach (DataRow row in dataTable.Rows) {
                        // TryParse writes 0 into the out variable when parsing fails. A NULL
                        // column (empty string after ToString) therefore reads as level 0 or
                        // discount 0.
                        Int32.TryParse(row["level"].ToString(), out iLevel);
                        decimal.TryParse(row["discount"].ToString(), out dDiscount);
                        break;
                    }

                    // Built from the locals even when there are no rows, which gives the same zero
                    // pair as the starting value.
                    result = new DiscountLevel() { Discount = dDiscount, Level = iLevel };
                }
            } catch {
                // Every failure, such as a lost connection or a missing table, becomes "no
                // promotion" instead of an exception.
                result = new DiscountLevel() { Discount = decimal.Zero, Level = 0 };
            } finally {
                cmd = null;
            }

            return result;
        }
        /// <summary>
        /// Sprawdza kod cenowy kontrahenta i pobiera informacje o rabacie
        /// </summary>
        /// <param name="kontrahent">Kontrahent id</param>
        /// <param name="_conn">Połączenie</param>
        /// <param name="_trans">Transakcja</param>
        public static DiscountLevel GetLevelCustomer(Int32 kontrahent, SqlConnection _conn, SqlTransaction _trans) {
            DiscountLevel result = new DiscountLevel() { Discount = decimal.Zero, Level = 0 };

            // The INNER JOIN drops customers with no matching sl_Rabat row. Such a customer gives
            // no row and so the zero result.
            string query = @"Select rt_Procent as discount, kh_Cena as level from kh__Kontrahent INNER JOIN sl_Rabat on (kh_IdRabat= rt_Id) Where kh_Id=@kontrahent";

            SqlCommand cmd;

            try {
                Int32 iLevel = 0;
                decimal dDiscount = decimal.Zero;

                using (cmd = new SqlCommand(query, _conn)) {

                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    cmd.Transaction = _trans;

                    // Only the customer id is sent. Both the level and the percentage come from
                    // that customer's joined rows.
                    cmd.Parameters.Add("@kontrahent", SqlDbType.Int).Value = kontrahent;
                    DataTable dataTable = new DataTable();

                    da.Fill(dataTable);
                    // kh_Id should match at most one customer. Only the first row is read in any
                    // case.
                    foreach (DataRow row in dataTable.Rows) {
                        // Example: a customer with kh_Cena 2 and rt_Procent 5 gives Level 2 and
                        // Discount 5. GetPriceLevelPromoDiscount can then read price level 2 and
                        // take 5 percent off.
                        Int32.TryParse(row["level"].ToString(), out iLevel);
                        decimal.TryParse(row["discount"].ToString(), out dDiscount);
                        break;
                    }

                    result = new DiscountLevel() { Discount = dDiscount, Level = iLevel };
                }
            } catch (Exception) {
                // A failure becomes Level 0 and Discount 0. The caller reads this pair as "no
                // customer discount".
                result = new DiscountLevel() { Discount = decimal.Zero, Level = 0 };
            } finally {
                cmd = null;
            }

            return result;
        }

        /// <summary>
        /// Sprawdza cenę netto, brutto i walutę produktu dla wybranego poziomu cenowego
        /// </summary>
        /// <param name="produkt">Produkt id</param>
        /// <param name="cennikDomyslny">Poziom cenowy</param>
        /// <param name="_conn">Połączenie</param>
        /// <param name="_trans">Transakcja</param>
        public static PriceLevel GetPriceLevel(Int32 produkt, Int32 cennikDomyslny, SqlConnection _conn, SqlTransaction _trans) {
            // Waluta stays null in this initial value. It is replaced on every path below, either
            // by the query result or by the catch block.
            PriceLevel result = new PriceLevel() { Gross = decimal.Zero, Net = decimal.Zero };

            // cennikDomyslny is placed into the column names, not passed as a parameter. Only
            // numbers that match existing columns (0 to 10 for tc_CenaNetto/tc_CenaBrutto) produce
            // valid SQL. Any other number makes the query fail, and the catch block turns that
            // into zero prices in "PLN". Level 0 also reads tc_IdWaluta0.
            string query = string.Format(@"Select TOP 1 [tc_CenaNetto{0}] as [net], [tc_CenaBrutto{0}] as [gross], [tc_IdWaluta{0}] as [waluta] from tw_Cena Where tc_IdTowar=@produkt", cennikDomyslny);

            SqlCommand cmd;

            try {
                // Starts at zero, so a product without a tw_Cena row returns zero prices, the same
                // prices a stored zero gives. Callers cannot tell these two cases apart.
                decimal dNet = decimal.Zero;
                decimal dBrutto = decimal.Zero;
                // "PLN" is used when the product has no row or its currency column is empty or
                // whitespace.
                string waluta = "PLN";

                using (cmd = new SqlCommand(query, _conn)) {

                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    cmd.Transaction = _trans;

                    // Only the product is a parameter, because the level is already part of the
                    // query text.
                    cmd.Parameters.Add("@produkt", SqlDbType.Int).Value = produkt;
                    DataTable dataTable = new DataTable();

                    // Fill opens a closed _conn and closes it again, so this lookup also works
                    // without an open connection when _trans is null.
                    da.Fill(dataTable);
                    // No ORDER BY is needed because tw_Cena holds the prices for each product in
                    // one row looked up by tc_IdTowar. No rows leaves Net and Gross at zero.
                    foreach (DataRow row in dataTable.Rows) {
                        // NULL or unparsable values become 0 through TryParse. The text is parsed
                        // with the current culture, the same culture that produced it through
                        // ToString.
                        decimal.TryParse(row["net"].ToString(), out dNet);
                        decimal.TryParse(row["gross"].ToString(), out dBrutto);
                        // Example: a row with net 100, gross 123 and currency "EUR" gives Net 100,
                        // Gross 123 and Waluta "EUR". A blank currency is replaced by "PLN".
                        waluta = row["waluta"].ToString();
                        if (String.IsNullOrWhiteSpace(waluta))
                            waluta = "PLN";
                    }
                }
                // Built after the using block so that a product with no row still returns zeros
                // with "PLN" instead of null values.
                result = new PriceLevel() { Net = dNet, Gross = dBrutto, Waluta = waluta };
            } catch (Exception) {
                // This fallback also covers a closed connection or a missing table, and it looks
                // the same as a product priced at zero in "PLN".
                result = new PriceLevel() { Gross = decimal.Zero, Net = decimal.Zero, Waluta = "PLN"};
            } finally {
                cmd = null;
            }

            return result;
        }

        /// <summary>
        /// Works out the price a customer pays for a product. The stored price for cennikDomyslny
        /// is the starting point. Promotions and the customer's own discount are looked at only
        /// when that price is zero for both net and gross. A non-zero stored price is returned
        /// unchanged, even if a promotion exists.
        /// </summary>
        public static PriceLevel GetPriceLevelPromoDiscount(Int32 produkt, Int32 kontrahent, Int32 cennikDomyslny, Boolean withoutPromo, Boolean withoutDiscout, SqlConnection _conn, SqlTransaction _trans) {
            // The next line replaces this with GetPriceLevel's result, which has Waluta set. This
            // starting value is returned only if an exception escapes before that assignment.
            PriceLevel result = new PriceLevel() { Gross = decimal.Zero, Net = decimal.Zero };

            try {
                // Example: the stored price at cennikDomyslny is zero, no promotion matches, and
                // the customer has level 3 with Discount 10. Level 3 holds net 100 and gross 123,
                // so the result is net 90.00 and gross 110.70.
                result = Ceny.GetPriceLevel(produkt, cennikDomyslny, _conn, _trans);

                //Sprawdzenie promocji
                if (!withoutPromo && result.Net == decimal.Zero && result.Gross == decimal.Zero) {
                    // Reached only when withoutPromo is false, so withoutPromo set to true also
                    // skips the customer discount below, whatever withoutDiscout says.
                    DiscountLevel promoSprawdzenie = Ceny.GetLevelPromo(produkt, kontrahent, _conn, _trans);

                    // GetLevelPromo returns Level 0 and Discount 0 both when no promotion matches
                    // and when its query fails. Only in that case is the customer's discount
                    // tried. A promotion with a level but a zero discount still takes the
                    // promotion branch, so the customer's discount is not used.
                    if (promoSprawdzenie.Level == 0 && promoSprawdzenie.Discount == decimal.Zero) {
                        // With withoutDiscout set to true, the zero pair is used in place of the
                        // customer's discount. It fails the check below, so the zero stored price
                        // is returned.
                        DiscountLevel kcSprawdzenie = withoutDiscout ? new DiscountLevel() { Discount = decimal.Zero, Level = 0 } : Ceny.GetLevelCustomer(kontrahent, _conn, _trans);
                        // The customer's discount is used only when both a level and a positive
                        // percentage are set. Otherwise the zero result from the first lookup is
                        // returned.
                        if (kcSprawdzenie.Level > 0 && kcSprawdzenie.Discount > decimal.Zero) {
                            // The customer's level replaces cennikDomyslny for this lookup, and
                            // that level's Waluta comes with it. If that level also has zero
                            // prices, the zeros are returned.
                            result = Ceny.GetPriceLevel(produkt, kcSprawdzenie.Level, _conn, _trans);
                            // The discount is applied only when the level has both prices above
                            // zero. A level with only one price is returned without any discount.
                            if (result.Gross > decimal.Zero && result.Net > decimal.Zero) {
                                // Discount is a percentage. For example, Gross 123.00 with
                                // Discount 10 gives 123.00 × (1 − 0.10) = 110.70. Math.Round
                                // without a MidpointRounding argument rounds halves to even, so
                                // 0.125 becomes 0.12 and 0.135 becomes 0.14.
                                result.Gross = Math.Round((result.Gross * (decimal.One - (kcSprawdzenie.Discount / 100))), 2);
                                result.Net = Math.Round((result.Net * (decimal.One - (kcSprawdzenie.Discount / 100))), 2);
                            }
                        }
                    } else {
                        // The promotion's own price level replaces cennikDomyslny here. If that
                        // level is 0, the prices come from the tc_CenaNetto0 and tc_CenaBrutto0
                        // columns.
                        result = Ceny.GetPriceLevel(produkt, promoSprawdzenie.Level, _conn, _trans);
                        // Unlike the customer branch, nothing here requires a positive level or
                        // discount. A promotion with Level 2 and Discount 0 reaches this point
                        // with a multiplier of 1, so the level 2 prices come back only rounded to
                        // two places.
                        if (result.Gross > decimal.Zero && result.Net > decimal.Zero) {
                            // Same percentage rule as for the customer's discount. For example,
                            // Net 50.00 with a promotion Discount of 15 gives 50.00 × 0.85 =
                            // 42.50.
                            result.Gross = Math.Round((result.Gross * (decimal.One - (promoSprawdzenie.Discount / 100))), 2);
                            result.Net = Math.Round((result.Net * (decimal.One - (promoSprawdzenie.Discount / 100))), 2);
                        }
                    }
                }
            } catch {
                // Any exception gives zero prices with Waluta left null. This differs from
                // GetPriceLevel, which puts "PLN" in its fallback.
                result = new PriceLevel() { Gross = decimal.Zero, Net = decimal.Zero };
            }

            return result;
        }

        /// <summary>
        /// Returns the value computed by the database function dbo.fnSr_Cennik for one customer,
        /// product, magazyn and typCen. The price level passed to it is chosen in SQL rather than
        /// in C#.
        /// </summary>
        public static decimal GetLeoRabat(Int32 produkt, Int32 kontrahent, Int32 cennikDomyslny, Int32 magazyn, Int32 typCen, SqlConnection _conn, SqlTransaction _trans) {
            // new decimal() is 0, which is the value returned when nothing else is assigned.
            decimal result = new decimal();

            // The customer's own price level (kh_Cena) takes precedence over @cennik. @cennik is
            // used only when the customer is not found or kh_Cena is NULL, because @kh_Cena then
            // stays NULL and ISNULL falls back to it. The result comes from the database function
            // fnSr_Cennik, whose rules are kept in the database.
            string query = @"Declare @kh_Cena int; Select TOP 1 @kh_Cena = kh_Cena from kh__Kontrahent Where kh_Id=@kontrahent; Select dbo.fnSr_Cennik(@kontrahent, @produkt, @magazyn, ISNULL(@kh_Cena,@cennik), @typCeny); ";

            SqlCommand cmd;

            try {
                // The command is disposed at the end of the using block. The cmd = null in finally
                // only clears the local variable.
                using (cmd = new SqlCommand(query, _conn)) {
                    cmd.Transaction = _trans;

                    // The first SELECT only assigns @kh_Cena and returns no result set, so
                    // ExecuteScalar reads the value of the function call.
                    cmd.Parameters.Add("@kontrahent", SqlDbType.Int).Value = kontrahent;
                    cmd.Parameters.Add("@produkt", SqlDbType.Int).Value = produkt;
                    cmd.Parameters.Add("@magazyn", SqlDbType.Int).Value = magazyn;
                    cmd.Parameters.Add("@cennik", SqlDbType.Int).Value = cennikDomyslny;
                    // cennikDomyslny is sent as @cennik and typCen as @typCeny. These names differ
                    // from the C# arguments, so a rename must change both the SQL and these lines.
                    cmd.Parameters.Add("@typCeny", SqlDbType.Int).Value = typCen;

                    // ExecuteScalar returns DBNull for a NULL result, and its ToString is empty,
                    // so TryParse gives 0. A null return (no result set) throws on ToString and
                    // the catch block also gives 0. A zero return therefore cannot be told apart
                    // from a failure.
                    decimal.TryParse(cmd.ExecuteScalar().ToString(), out result);
                }
            } catch {
                // Any exception gives 0.
                result = new decimal();
            } finally {
                cmd = null;
            }

            return result;
        }

        /// <summary>
        /// Result of the price lookups. Net and Gross are rounded to 2 places only when a discount
        /// was applied. Waluta falls back to "PLN" in GetPriceLevel.
        /// </summary>
        public class PriceLevel {
            /// <summary>
            /// Has no default value and stays null until assigned. GetPriceLevel sets it on every
            /// path, while the catch in GetPriceLevelPromoDiscount leaves it null, so callers
            /// should allow for null.
            /// </summary>
            public String Waluta { get; set;}
            public decimal Net { get; set; }
            public decimal Gross { get; set; }
        }

        /// <summary>
        /// Level is a price level number (0 to 10 as used for tc_CenaNetto columns). Discount is a
        /// percentage, for example 10 for 10%. Level 0 together with Discount 0 means "none".
        /// </summary>
        public class DiscountLevel {
            /// <summary>
            /// Comes from kh_Cena or pc_CenyPoziom. GetPriceLevelPromoDiscount uses it directly as
            /// the column number for GetPriceLevel.
            /// </summary>
            public Int32 Level { get; set; }
            public decimal Discount { get; set; }
        }
	}
}
