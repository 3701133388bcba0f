/*
 * Adds, updates and looks up rows of the bank account table over a connection and transaction that
 * the caller assigns through Conn and Transaction. Each call builds its own parameterised command
 * and attaches the shared transaction to it. The record fields are filled through the properties
 * before Dodaj or Zmien is called. Failures are caught rather than thrown: the exception text goes
 * to ErrMsg, and the method returns false or -1.
 */
using System;
using System.Linq;

using System.Data.SqlClient;
using System.Data;

namespace subiekt_api.kontr
{
    /// <summary>
    /// Rows of rb__RachBankowy; rb_TypObiektu tells what kind of owner rb_IdObiektu refers to.
    /// </summary>
    public class RachBank
    {
		/// <summary>
		/// The default is a new connection with no connection string, so a caller must assign an
		/// open connection first; otherwise executing the command throws, and the method reports
		/// failure through ErrMsg.
		/// </summary>
		private SqlConnection conn = new SqlConnection();
		private SqlTransaction transaction;

		/// <summary>
		/// Cleared at the start of each Dodaj, Zmien and Szukaj call, so it only ever describes the
		/// most recent call.
		/// </summary>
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
		// Zmienne, reprezentujace rekord w tabeli rb__RachBankowy
		//---------------------------------------------------------------
		private Int32 rb_id;
		private Int32 rb_typobiektu;
		private String rb_bank=String.Empty;
		private String rb_numer=String.Empty;
		private Boolean rb_IBAN;
		private Int32 rb_idobiektu;

		public Int32 Rb_id
		{
			get { return rb_id; }
			set { rb_id = value; }
		}
		public Int32 Rb_typobiektu
		{
			get { return rb_typobiektu; }
			set { rb_typobiektu = value; }
		}
		public String Rb_bank
		{
			get { return rb_bank; }
			set { rb_bank = value; }
		}
		public String Rb_numer
		{
			get { return rb_numer; }
			set { rb_numer = value; }
		}
		public Boolean Rb_IBAN
		{
			get { return rb_IBAN; }
			set { rb_IBAN = value; }
		}
		public Int32 Rb_idobiektu
		{
			get { return rb_idobiektu; }
			set { rb_idobiektu = value; }
		}

		/// <summary>
		/// Dodaje nowy rachunek bankowy dla kontrahenta lub firmy.
		/// </summary>

		public Boolean Dodaj()
		{
			errMsg=String.Empty;
			Boolean rc = true;

			String cmdSQL;

			// rb_Id is written from the rb_id field rather than generated here, so the caller must
			// set a key that is not already in use before calling.
			cmdSQL="Insert rb__RachBankowy (rb_Id,rb_TypObiektu,rb_Bank,rb_Numer,rb_IBAN,rb_IdObiektu) Values (@rb_id,@rb_typobiektu,@rb_bank,@rb_numer,@rb_IBAN,@rb_idobiektu)";

			try
			{
				SqlCommand cmd = new SqlCommand(cmdSQL, conn);
				cmd.Transaction = transaction;

				cmd.Parameters.Add("@rb_id", SqlDbType.Int).Value = rb_id;
				cmd.Parameters.Add("@rb_typobiektu", SqlDbType.Int).Value = rb_typobiektu;
				cmd.Parameters.Add("@rb_bank", SqlDbType.NVarChar,255).Value = rb_bank;
				cmd.Parameters.Add("@rb_numer", SqlDbType.NVarChar,50).Value = rb_numer;
				cmd.Parameters.Add("@rb_IBAN", SqlDbType.Bit).Value = rb_IBAN;
				cmd.Parameters.Add("@rb_idobiektu", SqlDbType.Int).Value = rb_idobiektu;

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
		/// Metoda zmienia rekord rachunku bankowego.
		/// </summary>
		/// <returns></returns>

		public Boolean Zmien()
		{
			errMsg=String.Empty;
			Boolean rc = true;

			String cmdSQL;

			// rb_IdObiektu is not in the SET list, so Zmien cannot move an account to another
			// owner and ignores the rb_idobiektu field.
			cmdSQL="Update rb__RachBankowy set rb_typobiektu=@rb_typobiektu,rb_bank=@rb_bank,rb_numer=@rb_numer,rb_IBAN=@rb_IBAN Where rb_id=@rb_id";

			try
			{
				SqlCommand cmd = new SqlCommand(cmdSQL, conn);
				cmd.Transaction = transaction;

				cmd.Parameters.Add("@rb_id", SqlDbType.Int).Value = rb_id;
				cmd.Parameters.Add("@rb_typobiektu", SqlDbType.Int).Value = rb_typobiektu;
				cmd.Parameters.Add("@rb_bank", SqlDbType.NVarChar,255).Value = rb_bank;
				cmd.Parameters.Add("@rb_numer", SqlDbType.NVarChar,50).Value = rb_numer;
				cmd.Parameters.Add("@rb_IBAN", SqlDbType.Bit).Value = rb_IBAN;

				// No matching rb_id means zero rows changed, and the method still returns true.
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
		/// Wyszukuje rachunek bankowy dla zadanego kontrahenta.
		/// </summary>
		/// <param name="_numer">Numer rachunku</param>
		/// <param name="_idobiektu">Identyfikator kontrahenta.</param>
		/// <returns></returns>

		public Int32 Szukaj(String _numer, Int32 _idobiektu)
		{
			errMsg = String.Empty;
			Int32 result=0;

			try
			{
				SqlCommand cmd = new SqlCommand("Select IsNULL(rb_Id,0) from rb__RachBankowy Where rb_IdObiektu=@idobiektu and rb_Numer=@numer", conn);

				cmd.Transaction = transaction;
				cmd.CommandType = CommandType.Text;

				// The number is compared exactly as given, with no trimming or formatting removed,
				// and is limited to 50 characters.
				cmd.Parameters.Add("@numer", SqlDbType.NVarChar, 50).Value = _numer;
				cmd.Parameters.Add("@idobiektu", SqlDbType.Int).Value = _idobiektu;

				// If no row matches, ExecuteScalar yields null, Convert.ToString turns it into an
				// empty string, and TryParse fails, leaving 0. A match with id 17 gives "17" and
				// so 17. If several rows match, the id from the first row returned is used.
				Int32.TryParse(Convert.ToString(cmd.ExecuteScalar()),out result);
			}
			catch (Exception err)
			{
				errMsg = err.Message;
				// -1 keeps a failed query apart from 0, which means not found, and ErrMsg then
				// holds the reason.
				result = -1;
			}

			return result;
		}

    }
}
