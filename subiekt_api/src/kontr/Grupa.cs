/*
 * Maps one row of sl_GrupaKh, an id and a name held in fields, to an insert, an update by id and
 * an id lookup by name. Conn, and Transaction when one is open, must be set before any call,
 * because each method builds its own SqlCommand bound to both. Failures are caught, and the method
 * returns false or -1 instead of throwing.
 */
using System;
using System.Linq;

using System.Data.SqlClient;
using System.Data;

namespace subiekt_api.kontr
{
    public class Grupa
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
		// Zmienne, reprezentujace rekord w tabeli sl_GrupaKh
		//---------------------------------------------------------------

		private Int32 grk_id;
		private String grk_nazwa = String.Empty;

		public Int32 Grk_id
		{
			get { return grk_id; }
			set { grk_id = value; }
		}
		public String Grk_nazwa
		{
			get { return grk_nazwa; }
			set { grk_nazwa = value; }
		}

		/// <summary>
		/// Dodaje grupe kontrahentow do tabeli sl_GrupaKh
		/// </summary>
		/// <returns></returns>

		public Boolean Dodaj()
		{
			Boolean rc = true;

			String cmdSQL;

			cmdSQL = "Insert sl_GrupaKh (grk_Id,grk_Nazwa) Values (@grk_id,@grk_nazwa)";

			try
			{
				SqlCommand cmd = new SqlCommand(cmdSQL, conn);

				cmd.Transaction = transaction;

				cmd.Parameters.Add("@grk_id", SqlDbType.Int).Value = grk_id;
				cmd.Parameters.Add("@grk_nazwa", SqlDbType.NVarChar, 50).Value = grk_nazwa;

				cmd.ExecuteNonQuery();

				rc = true;
			}
			catch (Exception err)
			{
				// ErrMsg is never cleared in this class, so it keeps the last failure's message
				// even after later calls succeed.
				errMsg = err.Message;
				rc = false;
			}
			return rc;
		}

		/// <summary>
		/// Rewrites only the name of the row whose grk_id matches; the affected-row count is
		/// ignored, so an id with no row still returns true.
		/// </summary>
		public Boolean Zmien()
		{
			Boolean rc = true;

			String cmdSQL;

			cmdSQL = "Update sl_GrupaKh set grk_nazwa=@grk_nazwa Where grk_id=@grk_id";

			try
			{
				SqlCommand cmd = new SqlCommand(cmdSQL, conn);

				cmd.Transaction = transaction;

				cmd.Parameters.Add("@grk_id", SqlDbType.Int).Value = grk_id;
				cmd.Parameters.Add("@grk_nazwa", SqlDbType.NVarChar, 50).Value = grk_nazwa;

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
		/// Returns the id for the trimmed name, or -1 if the name is null, no row matches or the
		/// query fails. With no row, ExecuteScalar gives null, so ToString throws and the catch
		/// sets -1.
		/// </summary>
		public Int32 Sprawdz(String _nazwa)
		{
			Int32 rc = -1;

			String cmdSQL;

			cmdSQL = "Select grk_Id from sl_GrupaKh Where grk_nazwa=@grk_nazwa";

			try
			{
				SqlCommand cmd = new SqlCommand(cmdSQL, conn);

				cmd.Transaction = transaction;

				cmd.Parameters.Add("@grk_nazwa", SqlDbType.NVarChar, 50).Value = _nazwa.Trim();

				// If the scalar text is not an Int32, TryParse leaves rc at 0, not -1.
				Int32.TryParse(cmd.ExecuteScalar().ToString(), out rc);
			}
			catch (Exception err)
			{
				errMsg = err.Message;
				rc = -1;
			}
			return rc;
		}
    }
}
