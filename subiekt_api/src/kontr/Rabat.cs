/*
 * Maps one row of sl_Rabat (id, name, kind, percent) so that a new discount can be inserted and a
 * discount's id can be found by its name. As in the sibling classes, Conn and Transaction must be
 * set first, and each call builds its own SqlCommand on them. Both methods clear ErrMsg on entry,
 * so after a call it holds only that call's error.
 */
using System;
using System.Linq;

using System.Data.SqlClient;
using System.Data;

namespace subiekt_api.kontr
{
	public class Rabat
	{
		private SqlConnection conn = new SqlConnection();
		private SqlTransaction transaction;

		private String errMsg = String.Empty;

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
		// Zmienne, reprezentujace rekord w tabeli sl_Rabat
		//---------------------------------------------------------------

		private Int32 rt_id;
		private String rt_nazwa=String.Empty;
		private Int32 rt_rodzaj;
		private Decimal rt_procent;

		public Int32 Rt_id
		{
			get { return rt_id; }
			set { rt_id = value; }
		}
		public String Rt_nazwa
		{
			get { return rt_nazwa; }
			set { rt_nazwa = value; }
		}
		public Int32 Rt_rodzaj
		{
			get { return rt_rodzaj; }
			set { rt_rodzaj = value; }
		}
		public Decimal Rt_procent
		{
			get { return rt_procent; }
			set { rt_procent = value; }
		}

		/// <summary>
		/// Dodaje do bazy nowy rabat.
		/// </summary>
		/// <returns></returns>

		public Boolean Dodaj()
		{
			errMsg=String.Empty;
			Boolean rc = true;

			String cmdSQL;

			cmdSQL = "Insert sl_Rabat (rt_Id,rt_Nazwa,rt_Rodzaj,rt_Procent) Values (@rt_id,@rt_nazwa,@rt_rodzaj,@rt_procent)";

			try
			{
				SqlCommand cmd = new SqlCommand(cmdSQL, conn);
				cmd.Transaction = transaction;

				cmd.Parameters.Add("@rt_id", SqlDbType.Int).Value = rt_id;
				cmd.Parameters.Add("@rt_nazwa", SqlDbType.NVarChar,50).Value = rt_nazwa;
				cmd.Parameters.Add("@rt_rodzaj", SqlDbType.Int).Value = rt_rodzaj;
				// The percent is sent as SQL money, a fixed four-decimal type, so 12.5 arrives as
				// 12.5000.
				cmd.Parameters.Add("@rt_procent", SqlDbType.Money).Value = rt_procent;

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
		/// Wyszukuje rabat
		/// </summary>
		/// <param name="_nazwa">Nazwa rabatu.</param>
		/// <returns></returns>

		public Int32 Szukaj(String _nazwa)
		{
			// Result codes: the matching id, 0 when no row has the name, -1 when the query throws.
			errMsg = String.Empty;
			Int32 result=0;

			try
			{
				// IsNULL only turns a null rt_Id in a found row into 0; it produces no row when
				// the name is absent.
				SqlCommand cmd = new SqlCommand("Select IsNULL(rt_Id,0) from sl_Rabat Where rt_Nazwa=@nazwa", conn);

				cmd.Transaction = transaction;
				cmd.CommandType = CommandType.Text;

				cmd.Parameters.Add("@nazwa", SqlDbType.NVarChar, 35).Value = _nazwa;


				// Convert.ToString turns a null scalar (no match) into an empty string, which
				// TryParse rejects, so a missing name yields 0 instead of an exception; with
				// several matches ExecuteScalar takes the first row's id.
				Int32.TryParse(Convert.ToString(cmd.ExecuteScalar()),out result);
			}
			catch (Exception err)
			{
				errMsg = err.Message;
				result = -1;
			}

			return result;
		}

	}
}
