using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;

namespace subiekt_api.kontr
{
    public class Cecha
    {
		/// <summary>
		/// Replaced through Conn; the methods here neither open nor close it, so it must already be
		/// open when they run.
		/// </summary>
		private SqlConnection conn = new SqlConnection();
		private SqlTransaction transaction;

		/// <summary>
		/// Holds the message of the last failure. No method in this class clears it, so an earlier
		/// message stays after later calls succeed.
		/// </summary>
		private string errMsg = String.Empty;

		public SqlConnection Conn
		{
			get { return conn; }
			set { conn = value; }
		}

		public SqlTransaction Transaction
		{
			get { return transaction; }
			set { transaction = value; }
		}
		public String ErrMsg
		{
			get { return errMsg; }
		}

		//---------------------------------------------------------------
		// Zmienne, reprezentujace rekord w tabeli kh_CechaKh
		//---------------------------------------------------------------

		private Int32 ck_id;
		private Int32 ck_idkhnt;
		private Int32 ck_idcecha;

		public Int32 Id
		{
			get { return ck_id; }
			set { ck_id = value; }
		}
		public Int32 IdKhnt
		{
			get { return ck_idkhnt; }
			set { ck_idkhnt = value; }
		}
		public Int32 IdCecha
		{
			get { return ck_idcecha; }
			set { ck_idcecha = value; }
		}

		// Zapytania przygotowane - aby wykonac masowo to samo zapytanie o roznych parametrach

		SqlCommand addCmd = new SqlCommand();
		SqlCommand updCmd = new SqlCommand();
		SqlCommand sprCmd = new SqlCommand();
		SqlCommand szukajCmd = new SqlCommand();


		/// <summary>
		/// Builds the four reused commands. Conn and Transaction must be set first, because each
		/// command takes the transaction current at this moment. Setting Transaction later has no
		/// effect on these commands until Prepare is called again. A failing block only records
		/// ErrMsg and the rest are still built.
		/// </summary>
		public void Prepare()
		{
			String cmdSQL;

			// The row id comes from the caller; the insert does not generate it.
			cmdSQL = "Insert kh_CechaKh (ck_Id,ck_IdKhnt,ck_IdCecha) Values (@ck_id,@ck_idkhnt,@ck_idcecha)";


			try
			{
				addCmd = new SqlCommand(cmdSQL, conn);

				addCmd.Parameters.Add("@ck_id", SqlDbType.Int);
				addCmd.Parameters.Add("@ck_idkhnt", SqlDbType.Int);
				addCmd.Parameters.Add("@ck_idcecha", SqlDbType.Int);

				addCmd.Transaction = transaction;

				// wywolanie metody wykonuje wykonywana analize skladni zapytania SQL i wybiera metode
				// wykonania zapytania, ale rowniez zapobiega ewentualnym bledom w skladni i bledom silnikowym.
				// Do odwolan do parametrow zaleca sie nazywanie ich tak samo, jak w definicji obiektu parametr, zaczynajac od znaku @.

				addCmd.Prepare();

			}
			catch (Exception err)
			{
				errMsg = err.Message;
			}

			cmdSQL = "Update kh_CechaKh set ck_idkhnt=@ck_idkhnt,ck_idcecha=@ck_idcecha Where ck_id=@ck_id";
			try
			{
				updCmd = new SqlCommand(cmdSQL, conn);

				updCmd.Parameters.Add("@ck_id", SqlDbType.Int);
				updCmd.Parameters.Add("@ck_idkhnt", SqlDbType.Int);
				updCmd.Parameters.Add("@ck_idcecha", SqlDbType.Int);
				updCmd.Transaction = transaction;
				updCmd.Prepare();

			}
			catch (Exception err)
			{
				errMsg = err.Message;
			}

			// Same count as Sprawdz, used for repeated checks.
			cmdSQL = "Select Count(*) from kh_CechaKh Where ck_idkhnt=@ck_idkhnt and ck_idcecha=@ck_idcecha";
			try
			{
				sprCmd = new SqlCommand(cmdSQL, conn);
				sprCmd.Transaction = transaction;

				sprCmd.Parameters.Add("@ck_idkhnt", SqlDbType.BigInt);
				sprCmd.Parameters.Add("@ck_idcecha", SqlDbType.BigInt);

				sprCmd.Prepare();

			}
			catch (Exception err)
			{
				errMsg = err.Message;
			}

			// Matches by name prefix: Left(name, @ile) = @Nazwa. Every ZnajdzPrepare variant sets
			// @ile to the exact length of @Nazwa, so any name that starts with that text matches.
			cmdSQL = "Select ckh_Id from sl_CechaKh Where Left(ckh_Nazwa,@ile)=@Nazwa";
			try
			{
				szukajCmd = new SqlCommand(cmdSQL, conn);

				szukajCmd.Parameters.Add("@ile", SqlDbType.Int);
				// Search text is limited to 255 characters.
				szukajCmd.Parameters.Add("@Nazwa", SqlDbType.VarChar, 255);

				szukajCmd.Transaction = transaction;

				szukajCmd.Prepare();

			}
			catch (Exception err)
			{
				errMsg = err.Message;
			}
		}

		/// <summary>
		/// Dodaje rekord cechy kontrahenta.
		/// </summary>
		/// <returns></returns>

		public Boolean Dodaj()
		{
			Boolean rc = true;

			String cmdSQL;

			cmdSQL = "Insert kh_CechaKh (ck_Id,ck_IdKhnt,ck_IdCecha) Values (@ck_id,@ck_idkhnt,@ck_idcecha)";

			try
			{
				SqlCommand cmd = new SqlCommand(cmdSQL, conn);

				cmd.Parameters.Add("@ck_id", SqlDbType.Int).Value = ck_id;
				cmd.Parameters.Add("@ck_idkhnt", SqlDbType.Int).Value = ck_idkhnt;
				cmd.Parameters.Add("@ck_idcecha", SqlDbType.Int).Value = ck_idcecha;

				cmd.Transaction = transaction;
				cmd.ExecuteNonQuery();
				rc = true;
			}
			catch (Exception err)
			{
				errMsg = err.Message;
				rc = false;
			}
			return rc;
		}

		/// <summary>
		/// Dodaje rekord cechy kontrahenta uzywajac zapytania przygotowanego.
		/// Ta metoda wymaga wczesniejszego wywolania metody Prepare().
		/// </summary>
		/// <returns></returns>

		public Boolean DodajPrepare()
		{
			Boolean rc = true;

			// Dostep do zapytan przygotowanych odbywa sie poprzez odwolanie do ich parametrow i wykonanie

			try
			{
				addCmd.Parameters["@ck_id"].Value = ck_id;
				addCmd.Parameters["@ck_idkhnt"].Value = ck_idkhnt;
				addCmd.Parameters["@ck_idcecha"].Value = ck_idcecha;

				addCmd.ExecuteNonQuery();
				rc = true;
			}
			catch (Exception err)
			{
				errMsg = err.Message;
				rc = false;
			}
			return rc;
		}

		/// <summary>
		/// Updates the row found by Id with the current IdKhnt and IdCecha; requires Prepare.
		/// </summary>
		public Boolean ZmienPrepare()
		{
			Boolean rc = true;

			// Dostep do zapytan przygotowanych odbywa sie poprzez odwolanie do ich parametrow i wykonanie

			try
			{
				updCmd.Parameters["@ck_id"].Value = ck_id;
				updCmd.Parameters["@ck_idkhnt"].Value = ck_idkhnt;
				updCmd.Parameters["@ck_idcecha"].Value = ck_idcecha;

				updCmd.ExecuteNonQuery();
				rc = true;
			}
			catch (Exception err)
			{
				errMsg = err.Message;
				rc = false;
			}
			return rc;
		}

		/// <summary>
		/// Metoda zmienia rekord cechy kontrahenta.
		/// </summary>
		/// <returns></returns>

		public Boolean Zmien()
		{
			Boolean rc = true;

			String cmdSQL;

			cmdSQL = "Update kh_CechaKh set ck_idkhnt=@ck_idkhnt,ck_idcecha=@ck_idcecha Where ck_id=@ck_id";


			try
			{
				SqlCommand cmd = new SqlCommand(cmdSQL, conn);
				cmd.Transaction = transaction;

				cmd.Parameters.Add("@ck_id", SqlDbType.Int).Value = ck_id;
				cmd.Parameters.Add("@ck_idkhnt", SqlDbType.Int).Value = ck_idkhnt;
				cmd.Parameters.Add("@ck_idcecha", SqlDbType.Int).Value = ck_idcecha;

				cmd.ExecuteNonQuery();
				rc = true;
			}
			catch (Exception err)
			{
				errMsg = err.Message;
				rc = false;
			}
			return rc;
		}

		/// <summary>
		/// True only when at least one row links this customer and this feature. Any error also
		/// gives false, so check ErrMsg to tell the two apart.
		/// </summary>
		public Boolean Sprawdz()
		{
			Boolean rc = true;
			String cmdSQL;

			cmdSQL = "Select Count(*) from kh_CechaKh Where ck_idkhnt=@ck_idkhnt and ck_idcecha=@ck_idcecha  ";

			try
			{
				SqlCommand cmd = new SqlCommand(cmdSQL, conn);
				cmd.Transaction = transaction;
				// Dodajemy parametery - jeden przykladowy, reszta analogicznie
				cmd.Parameters.Add("@ck_idkhnt", SqlDbType.BigInt).Value = ck_idkhnt;
				cmd.Parameters.Add("@ck_idcecha", SqlDbType.BigInt).Value = ck_idcecha;

				// Count(*) always returns one row, so ExecuteScalar is not null here.
				Int64 tmp = Int64.Parse(cmd.ExecuteScalar().ToString());
				if (tmp > 0)
				{
					// znaleziono
					rc = true;
				}
				else {
					// nie znaleziono
					rc = false;
				}

			}
			catch (Exception err)
			{
				errMsg = err.Message;
				rc = false;
			}
			return rc;
		}

		/// <summary>
		/// Metoda sprawdza czy danego rekordu nie ma w tabeli, wykonuje zapytanie w oparciu o przygotowane wczesniej zapytanie.
		/// Wymaga wczesniejszego wywolania metody Prepare().
		/// </summary>
		/// <returns></returns>

		public Boolean SprawdzPrepare()
		{
			Boolean rc = true;
			try
			{
				sprCmd.Parameters["@ck_idkhnt"].Value = ck_idkhnt;
				sprCmd.Parameters["@ck_idcecha"].Value = ck_idcecha;

				Int64 tmp = Int64.Parse(sprCmd.ExecuteScalar().ToString());
				if (tmp > 0)
				{
					// znaleziono
					rc = true;
				}
				else {
					// nie znaleziono
					rc = false;
				}

			}
			catch (Exception err)
			{
				errMsg = err.Message;
				rc = false;
			}
			return rc;
		}

		public Int32 ZnajdzPrepare(Int32 _kategoria)
		{
			Int32 rc = 0;
			try
			{
				szukajCmd.Parameters["@ile"].Value=_kategoria.ToString().Length+5;
				szukajCmd.Parameters["@Nazwa"].Value=String.Format("kat:{0}:",_kategoria.ToString());

				// With several matching names, the first returned row wins. With no match,
				// ExecuteScalar gives null, ToString throws, and the result is 0 with ErrMsg set.
				rc = Int32.Parse(szukajCmd.ExecuteScalar().ToString());
			}
			catch (Exception err)
			{
				errMsg = err.Message;
				rc = 0;
			}
			return rc;
		}

		/// <summary>
		/// Wyszukuje identyfikator cechy na podstawie zadanego prefixu i identyfikatora.
		/// </summary>
		/// <param name="_identyfikator"></param>
		/// <param name="_prefix"></param>
		/// <returns></returns>

		public Int32 ZnajdzPrepare2(Int32 _identyfikator, String _prefix)
		{
			Int32 rc = 0;
			try
			{
				szukajCmd.Parameters["@ile"].Value=_identyfikator.ToString().Length+_prefix.Length+2;
				szukajCmd.Parameters["@Nazwa"].Value=String.Format("{0}:{1}:",_prefix,_identyfikator.ToString());

				rc = Int32.Parse(szukajCmd.ExecuteScalar().ToString());
			}
			catch (Exception err)
			{
				errMsg = err.Message;
				rc = 0;
			}
			return rc;
		}

		/// <summary>
		/// Wyszukuje identyfikator cechy na podstawie zadanego prefixu i wartosci.
		/// </summary>
		/// <param name="_wartosc"></param>
		/// <param name="_prefix"></param>
		/// <returns></returns>

		public Int32 ZnajdzPrepare2(String _wartosc, String _prefix, String _parametr)
		{
			Int32 rc = 0;
			try
			{
				szukajCmd.Parameters["@ile"].Value=_wartosc.Length+_prefix.Length+_parametr.Length+2;
				szukajCmd.Parameters["@Nazwa"].Value=String.Format("{0}:{2}:{1}",_prefix,_wartosc,_parametr);

				rc = Int32.Parse(szukajCmd.ExecuteScalar().ToString());
			}
			catch (Exception err)
			{
				errMsg = err.Message;
				rc = 0;
			}
			return rc;
		}


		/// <summary>
		/// Wyszukuje identyfikator cechy kategorii na podstawie numeru kategorii i przyrostka.
		/// </summary>
		/// <param name="_cyfra"></param>
		/// <returns></returns>

		public Int32 ZnajdzPrepare(Int32 _kategoria, String _cyfra)
		{
			Int32 rc = 0;
			try
			{
				szukajCmd.Parameters["@ile"].Value=_kategoria.ToString().Length+_cyfra.Length+5;
				szukajCmd.Parameters["@Nazwa"].Value=String.Format("kat{1}:{0}:",_kategoria.ToString(),_cyfra);

				rc = Int32.Parse(szukajCmd.ExecuteScalar().ToString());
			}
			catch (Exception err)
			{
				errMsg = err.Message;
				rc = 0;
			}
			return rc;
		}

		/// <summary>
		/// Deletes every row pairing this customer and feature, whatever its Id. Zero matching rows
		/// still returns true.
		/// </summary>
		public Boolean Usun()
		{
			Boolean rc = true;
			String cmdSQL;

			cmdSQL = "Delete from kh_CechaKh Where ck_idkhnt=@ck_idkhnt and ck_idcecha=@ck_idcecha  ";

			try
			{
				SqlCommand cmd = new SqlCommand(cmdSQL, conn);
				cmd.Transaction = transaction;
				// Dodajemy parametery - jeden przykladowy, reszta analogicznie
				cmd.Parameters.Add("@ck_idkhnt", SqlDbType.BigInt).Value = ck_idkhnt;
				cmd.Parameters.Add("@ck_idcecha", SqlDbType.BigInt).Value = ck_idcecha;

				cmd.ExecuteNonQuery();

				rc = true;
			}
			catch (Exception err)
			{
				errMsg = err.Message;
				rc = false;
			}
			return rc;
		}

		/// <summary>
		/// Metoda usuwa masowo wszystkie powiazania z kategoriami produktow.
		/// </summary>
		/// <returns></returns>

		public Boolean UsunMasowo()
		{
			Boolean rc = true;
			String cmdSQL;

			cmdSQL = "Delete from kh_CechaKh Where ck_idcecha in (Select ckh_Id from sl_CechaKh Where Left(ckh_Nazwa,4)='kat:')";

			try
			{
				SqlCommand cmd = new SqlCommand(cmdSQL, conn);
				cmd.Transaction = transaction;


				cmd.ExecuteNonQuery();

				rc = true;
			}
			catch (Exception err)
			{
				errMsg = err.Message;
				rc = false;
			}
			return rc;
		}


		/// <summary>
		/// Masowo usuwa przypisania wszystkich cech o zadanym prefiksie.
		/// </summary>
		/// <param name="_prefix"></param>
		/// <returns></returns>

		public Boolean UsunMasowo(String _prefix)
		{
			Boolean rc = true;
			String cmdSQL;

			cmdSQL = "Delete from kh_CechaKh Where ck_idcecha in (Select ckh_Id from sl_CechaKh Where Left(ckh_Nazwa,@ile)=@cecha)";

			try
			{
				// The colon is appended so that prefix "kat" matches "kat:..." but not "kat2:...".
				String _cecha=String.Format("{0}:",_prefix);

				SqlCommand cmd = new SqlCommand(cmdSQL, conn);
				cmd.Transaction = transaction;

				// Dodajemy parametery - jeden przykladowy, reszta analogicznie
				cmd.Parameters.Add("@cecha", SqlDbType.NVarChar,50).Value = _cecha;
				cmd.Parameters.Add("@ile", SqlDbType.Int).Value = _cecha.Length;

				cmd.ExecuteNonQuery();

				rc = true;
			}
			catch (Exception err)
			{
				errMsg = err.Message;
				rc = false;
			}
			return rc;
		}


		/// <summary>
		/// Metoda usuwa przypisania cech o zadanym prefiksie dla zadanego kontrahenta.
		/// </summary>
		/// <param name="_prefix"></param>
		/// <param name="_produkt"></param>
		/// <returns></returns>

		public Boolean UsunMasowoProdukt(String _prefix, Int32 _produkt)
		{
			Boolean rc = true;
			String cmdSQL;

			cmdSQL = "Delete from kh_CechaKh Where ck_IdKhnt=@kontrahent and ck_idcecha in (Select ckh_Id from sl_CechaKh Where Left(ckh_Nazwa,@ile)=@cecha)";

			try
			{
				String _cecha=String.Format("{0}:",_prefix);

				SqlCommand cmd = new SqlCommand(cmdSQL, conn);
				cmd.Transaction = transaction;

				// Dodajemy parametery - jeden przykladowy, reszta analogicznie

				cmd.Parameters.Add("@cecha", SqlDbType.NVarChar,50).Value = _cecha;
				cmd.Parameters.Add("@ile", SqlDbType.Int).Value = _cecha.Length;
				cmd.Parameters.Add("@kontrahent", SqlDbType.Int).Value=_produkt;


				cmd.ExecuteNonQuery();

				rc = true;
			}
			catch (Exception err)
			{
				errMsg = err.Message;
				rc = false;
			}
			return rc;
		}

    }
}
