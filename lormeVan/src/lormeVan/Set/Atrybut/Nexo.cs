/*
 * Adds and removes ERP assortment attributes (cechy) on a product object, and finds or creates an
 * attribute by name, all through the Sfera handle held in Conn. Each method asks the handle for
 * the attribute manager and looks up the attribute by id or name. It then changes the product's or
 * attribute's data and calls Zapisz to save it. Results come back as a bool, and ErrMsg holds the
 * reason on the paths that set it.
 */
using System.Linq;
using lormeVan.Set.Connection;
using InsERT.Mox.Validation;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.Sfera;

namespace lormeVan.Set.Atrybut
{
	public class Nexo : iAtrybut
	{
		public string ErrMsg { get; set; }

		/// <summary>
		/// Must hold the Sfera handle (Uchwyt), because each method casts it. Any other value ends
		/// in the catch block with a false result.
		/// </summary>
		public object Conn { get; set; }

		public object Trans { get; set; }

		public object UrlAPI { get; set; }

		/// <summary>
		/// Returns true without changing anything when IdCechy is zero or negative, when no
		/// attribute has that id, when Towar is null, or when the product already has the
		/// attribute. It returns false only when saving fails or an exception is thrown. ErrMsg is
		/// not cleared first, so after a true result it may still hold an earlier message.
		/// </summary>
		public bool DodajAtrybut(object Towar, int IdCechy)
		{
			bool result = true;
			try
			{
				if (IdCechy <= 0)
				{
					return result;
				}
				ICechyAsortymentu cechyAsortymentu = ((Uchwyt)Conn).PodajObiektTypu<ICechyAsortymentu>();
				InsERT.Moria.ModelDanych.CechaAsortymentu cechaAsortymentu = null;
				// The attribute is searched for among all attributes by id. With no match it stays
				// null and nothing is added.
				if (cechyAsortymentu.Dane.Wszystkie().Where((InsERT.Moria.ModelDanych.CechaAsortymentu a) => a.Id == IdCechy).Count() > 0)
				{
					cechaAsortymentu = cechyAsortymentu.Dane.Wszystkie().Where((InsERT.Moria.ModelDanych.CechaAsortymentu a) => a.Id == IdCechy).First();
				}
				if (Towar != null)
				{
					// Adding only when the product has no attribute with this id keeps the
					// product's list free of duplicates. Towar must be an IAsortyment, or the cast
					// throws into the catch block.
					if (cechaAsortymentu != null && ((InsERT.Moria.Asortymenty.IAsortyment)Towar).Dane.Cechy.Where((InsERT.Moria.ModelDanych.CechaAsortymentu b) => b.Id == cechaAsortymentu.Id).Count() == 0)
					{
						((InsERT.Moria.Asortymenty.IAsortyment)Towar).Dane.Cechy.Add(cechaAsortymentu);
						// Zapisz saves the whole product. On failure, its Bledy collection holds
						// the validation errors grouped per member.
						if (!((InsERT.Moria.Asortymenty.IAsortyment)Towar).Zapisz())
						{
							result = false;
							foreach (ITypedDataErrorInfo bled in ((InsERT.Moria.Asortymenty.IAsortyment)Towar).Bledy)
							{
								foreach (global::System.Linq.IGrouping<IDataError, string> current in bled.MemberErrors)
								{
									string komunikat = string.Format("Błąd podczas dodawania Atrybutu. Produkt: {0},  opis błędu: {1}", ((InsERT.Moria.Asortymenty.IAsortyment)Towar).Dane.Symbol, current.Key);
								}
							}
							return result;
						}
					}
				}
				else
				{
					IdCechy = -1;
				}
			}
			catch (global::System.Exception ex)
			{
				// An exception stores its message in ErrMsg and returns false.
				ErrMsg = ex.Message;
				return false;
			}
			return result;
		}

		/// <summary>
		/// Clears ErrMsg, then removes the attribute from the product and saves it. Returns true
		/// when IdCechy is zero or negative or Towar is null. It also returns true when the product
		/// does not hold the attribute, and in that case ErrMsg gets the not-found text.
		/// </summary>
		public bool UsunAtrybut(object Towar, int IdCechy)
		{
			ErrMsg = string.Empty;
			bool result = true;
			try
			{
				if (IdCechy <= 0)
				{
					return result;
				}
				ICechyAsortymentu cechyAsortymentu = ((Uchwyt)Conn).PodajObiektTypu<ICechyAsortymentu>();
				InsERT.Moria.ModelDanych.CechaAsortymentu cechaAsortymentu = null;
				if (cechyAsortymentu.Dane.Wszystkie().Where((InsERT.Moria.ModelDanych.CechaAsortymentu a) => a.Id == IdCechy).Count() > 0)
				{
					cechaAsortymentu = cechyAsortymentu.Dane.Wszystkie().Where((InsERT.Moria.ModelDanych.CechaAsortymentu a) => a.Id == IdCechy).First();
				}
				if (Towar != null)
				{
					// Removal happens only when the product holds the attribute exactly once. Zero
					// or several matches fall through to the not-found message.
					if (cechaAsortymentu != null && ((InsERT.Moria.Asortymenty.IAsortyment)Towar).Dane.Cechy.Where((InsERT.Moria.ModelDanych.CechaAsortymentu b) => b.Id == cechaAsortymentu.Id).Count() == 1)
					{
						((InsERT.Moria.Asortymenty.IAsortyment)Towar).Dane.Cechy.Remove(cechaAsortymentu);
						if (!((InsERT.Moria.Asortymenty.IAsortyment)Towar).Zapisz())
						{
							result = false;
							foreach (ITypedDataErrorInfo bled in ((InsERT.Moria.Asortymenty.IAsortyment)Towar).Bledy)
							{
								foreach (global::System.Linq.IGrouping<IDataError, string> current in bled.MemberErrors)
								{
									// With several member errors, each one overwrites ErrMsg, so
									// only the last is reported.
									ErrMsg = string.Format("Błąd podczas dodawania Atrybutu. Produkt: {0},  opis błędu: {1}", ((InsERT.Moria.Asortymenty.IAsortyment)Towar).Dane.Symbol, current.Key);
								}
							}
							return result;
						}
						return result;
					}
					IdCechy = -1;
					ErrMsg = "Nie znaleziono towaru.";
				}
			}
			catch (global::System.Exception ex)
			{
				// An exception sets ErrMsg and returns false.
				ErrMsg = ex.Message;
				return false;
			}
			return result;
		}

		/// <summary>
		/// Finds the attribute by name and creates it when absent, returning its id in IdCecha. An
		/// existing attribute is reused, so two calls with the same name give the same id.
		/// </summary>
		public bool Dodaj(string Nazwa, out int IdCecha)
		{
			ErrMsg = string.Empty;
			bool result = true;
			InsERT.Moria.Asortymenty.ICechaAsortymentu cechaAsortymentu = null;
			try
			{
				ICechyAsortymentu cechyAsortymentu = ((Uchwyt)Conn).PodajObiektTypu<ICechyAsortymentu>();
				cechaAsortymentu = cechyAsortymentu.Znajdz(Nazwa);
				if (cechaAsortymentu == null)
				{
					cechaAsortymentu = cechyAsortymentu.Utworz();
					cechaAsortymentu.Dane.Nazwa = Nazwa;
					if (!cechaAsortymentu.Zapisz())
					{
						IdCecha = -1;
						result = false;
						foreach (ITypedDataErrorInfo bled in cechaAsortymentu.Bledy)
						{
							foreach (global::System.Linq.IGrouping<IDataError, string> item in bled.MemberErrors)
							{
								// Keys are appended with a newline after each. For example, two
								// errors A and B give "A", newline, "B", newline.
								ErrMsg = ErrMsg + item.Key?.ToString() + global::System.Environment.NewLine;
							}
						}
						return result;
					}
					IdCecha = cechaAsortymentu.Dane.Id;
				}
				else
				{
					IdCecha = cechaAsortymentu.Dane.Id;
				}
			}
			catch (global::System.Exception ex)
			{
				ErrMsg = ex.Message;
				result = false;
				// IdCecha is an out parameter and must be set on every path; -1 marks failure, as
				// on the failed-save path.
				IdCecha = -1;
			}
			return result;
		}
	}
}
