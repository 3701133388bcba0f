using System;
using System.Globalization;
using System.Runtime.InteropServices;

namespace lormeVan.Set.Connection
{
	/// <summary>
	/// Descriptions of the error codes (HRESULT, e.g. "0x80040154") that the ERP's COM objects throw.
	/// </summary>
	public class Error
	{
		/// <summary>
		/// Returns the system's description of the code, or an empty string when the code is not a
		/// hex number or the system knows no description for it.
		/// </summary>
		public static string GetError(string code)
		{
			string[] parts = (code ?? string.Empty).Trim().Split(new char[] { ' ', '(', '.', ',' }, StringSplitOptions.RemoveEmptyEntries);
			string hex = parts.Length > 0 ? parts[0] : string.Empty;
			if (hex.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
				hex = hex.Substring(2);
			if (!int.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int hr) || hr >= 0)
				return string.Empty;
			Exception ex = Marshal.GetExceptionForHR(hr);
			// Codes without a description come back as the generic "HRESULT: 0x..." text.
			if (ex == null || ex.Message.IndexOf("HRESULT", StringComparison.OrdinalIgnoreCase) >= 0)
				return string.Empty;
			return ex.Message;
		}
	}
}
