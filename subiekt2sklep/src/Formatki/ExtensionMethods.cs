/*
 * Extension helpers for strings and stock quantities. Utf8Engl swaps Polish diacritics for plain
 * letters by looking each character up in two parallel strings. GetQty turns an InputQty settings
 * object into one quantity through fixed steps: pick a base, maybe replace it with the virtual or
 * field quantity, apply the minimum, divide by the converter, subtract a reservation, cap at the
 * maximum, optionally round down, and clamp at zero.
 */
using System;
using subiekt2sklep.model;

namespace subiekt2sklep.Formatki
{
	public static class ExtensionMethods
	{
		/// <summary>
		/// Tekst bez polskich znaków diakrytycznych (ą -> a, Ł -> L ...), do porównań nazw.
		/// </summary>
		public static string Utf8Engl(this string value)
		{
			// Null and empty input come back unchanged, so a null name stays null.
			if (string.IsNullOrEmpty(value))
				return value;
			// The two strings are parallel, with 18 characters each. The index found in pl picks
			// the letter at the same index in en, so "Łódź" becomes "Lodz".
			const string pl = "ąćęłńóśźżĄĆĘŁŃÓŚŹŻ";
			const string en = "acelnoszzACELNOSZZ";
			char[] znaki = value.ToCharArray();
			for (int i = 0; i < znaki.Length; i++)
			{
				int idx = pl.IndexOf(znaki[i]);
				if (idx >= 0)
					znaki[i] = en[idx];
			}
			return new string(znaki);
		}

		public static decimal GetQty(this decimal value, ExtensionMethods.InputQty wejscie)
		{
			decimal result = 0m;
			// A disabled input always yields 0 and skips every later step.
			if (wejscie.Disabled)
			{
				result = 0m;
			}
			else
			{
				// The base is either the quantity without reservations or the plain quantity, with
				// negatives raised to 0.
				if (wejscie.withOutRez)
				{
					result = ((wejscie.qtyWitOutRez >= 0m) ? wejscie.qtyWitOutRez : 0m);
				}
				else
				{
					result = ((wejscie.qty >= 0m) ? wejscie.qty : 0m);
				}
				// For a "produkt" from either ERP type, a positive virtual quantity replaces the
				// base and skips the field and minimum steps below.
				if (wejscie.Typ == "produkt" && wejscie.ERPType == "NewSubiekt" && wejscie.qtyWirtualny > 0m && (wejscie.WithoutEnd || wejscie.qtyWirtualny > 0m))
				{
					result = wejscie.qtyWirtualny;
				}
				else if (wejscie.Typ == "produkt" && wejscie.ERPType == "Subiekt" && wejscie.qtyWirtualny > 0m && (wejscie.WithoutEnd || wejscie.qtyWirtualny > 0m))
				{
					result = wejscie.qtyWirtualny;
				}
				else
				{
					// With the flag set, a positive field quantity replaces the base. Otherwise it
					// is added, so base 5 with field 3 gives 3 or 8.
					if (wejscie.QtyfromFieldIfSet && wejscie.qtyPole > 0m)
					{
						result = wejscie.qtyPole;
					}
					else
					{
						result += wejscie.qtyPole;
					}
					// The minimum can only raise the result, never lower it.
					if (wejscie.isStanMin && wejscie.qtyMin > result)
					{
						result = wejscie.qtyMin;
					}
				}
				if (wejscie.Przelicznik != 1m)
				{
					// Converts to whole units, for example 25 / 6 floors to 4. A converter of 0
					// throws DivideByZeroException.
					result = Math.Floor(result / wejscie.Przelicznik);
				}
				// A group reservation with a positive used quantity takes precedence, so only one
				// of the two reservations is subtracted.
				if (wejscie.ProductGroupReservationID != null && wejscie.ProductGroupReservationID.Used_qty != null && wejscie.ProductGroupReservationID.Used_qty > 0m)
				{
					result -= wejscie.ProductGroupReservationID.Used_qty.Value;
				}
				else if (wejscie.rezerwaProduktu > 0m)
				{
					result -= wejscie.rezerwaProduktu;
				}
				// Above a positive cap, the result becomes RelaceMaxQty when that is positive,
				// even if it exceeds the cap. For example, cap 100, replacement 50 and result 120
				// give 50.
				if (wejscie.MaxQty > 0m && result > wejscie.MaxQty)
				{
					if (wejscie.RelaceMaxQty > 0m)
					{
						result = wejscie.RelaceMaxQty;
					}
					else
					{
						result = wejscie.MaxQty;
					}
				}
				if (wejscie.StanLiczbaCalkowita)
				{
					result = Math.Floor(result);
				}
			}
			// The final clamp keeps reservations and a negative field quantity from producing a
			// negative result.
			return (result >= 0m) ? result : 0m;
		}

		/// <summary>
		/// Mutable settings for GetQty. The defaults are Typ "produkt", ERPType "Subiekt" and
		/// converter 1, so a fresh instance skips the division and takes the virtual branch when
		/// qtyWirtualny is positive.
		/// </summary>
		public class InputQty
		{
			private bool _QtyfromFieldIfSet;

			private ProductGroupReservation _ProductGroupReservationID;

			private decimal _MaxQty;

			private decimal _RelaceMaxQty;

			private decimal _rezerwaProduktu;

			private bool _withOutRez;

			private decimal _qty;

			private decimal _qtyWitOutRez;

			private decimal _qtyMin;

			private decimal _qtyPole;

			private decimal _qtyWirtualny;

			private bool _isStanMin;

			private bool _Disabled;

			private bool _WithoutEnd;

			private string _Typ = "produkt";

			private string _ERPType = "Subiekt";

			private decimal _Przelicznik = 1m;

			private bool _StanLiczbaCalkowita;

			public bool QtyfromFieldIfSet
			{
				get
				{
					return _QtyfromFieldIfSet;
				}
				set
				{
					_QtyfromFieldIfSet = value;
				}
			}

			public ProductGroupReservation ProductGroupReservationID
			{
				get
				{
					return _ProductGroupReservationID;
				}
				set
				{
					_ProductGroupReservationID = value;
				}
			}

			public decimal MaxQty
			{
				get
				{
					return _MaxQty;
				}
				set
				{
					_MaxQty = value;
				}
			}

			public decimal RelaceMaxQty
			{
				get
				{
					return _RelaceMaxQty;
				}
				set
				{
					_RelaceMaxQty = value;
				}
			}

			public decimal rezerwaProduktu
			{
				get
				{
					return _rezerwaProduktu;
				}
				set
				{
					_rezerwaProduktu = value;
				}
			}

			public bool withOutRez
			{
				get
				{
					return _withOutRez;
				}
				set
				{
					_withOutRez = value;
				}
			}

			public decimal qty
			{
				get
				{
					return _qty;
				}
				set
				{
					_qty = value;
				}
			}

			public decimal qtyWitOutRez
			{
				get
				{
					return _qtyWitOutRez;
				}
				set
				{
					_qtyWitOutRez = value;
				}
			}

			public decimal qtyMin
			{
				get
				{
					return _qtyMin;
				}
				set
				{
					_qtyMin = value;
				}
			}

			public decimal qtyPole
			{
				get
				{
					return _qtyPole;
				}
				set
				{
					_qtyPole = value;
				}
			}

			public decimal qtyWirtualny
			{
				get
				{
					return _qtyWirtualny;
				}
				set
				{
					_qtyWirtualny = value;
				}
			}

			public bool isStanMin
			{
				get
				{
					return _isStanMin;
				}
				set
				{
					_isStanMin = value;
				}
			}

			public bool Disabled
			{
				get
				{
					return _Disabled;
				}
				set
				{
					_Disabled = value;
				}
			}

			public bool WithoutEnd
			{
				get
				{
					return _WithoutEnd;
				}
				set
				{
					_WithoutEnd = value;
				}
			}

			public string Typ
			{
				get
				{
					return _Typ;
				}
				set
				{
					_Typ = value;
				}
			}

			public string ERPType
			{
				get
				{
					return _ERPType;
				}
				set
				{
					_ERPType = value;
				}
			}

			public decimal Przelicznik
			{
				get
				{
					return _Przelicznik;
				}
				set
				{
					_Przelicznik = value;
				}
			}

			public bool StanLiczbaCalkowita
			{
				get
				{
					return _StanLiczbaCalkowita;
				}
				set
				{
					_StanLiczbaCalkowita = value;
				}
			}
		}
	}
}
