/*
 * Connects order and invoice data to the InsERT Moria business objects. Every operation casts Conn
 * to Uchwyt and asks it for a typed service object, so Conn must hold an open Uchwyt before any
 * call. AddFlag sets an own flag on a ZK or DS document. getWaluta turns a currency symbol into a
 * Waluta. AddProduct finds or creates the assortment item behind an order line. Results come back
 * as Message objects: AddFlag and AddProduct catch exceptions and turn them into Result false with
 * the exception text.
 */
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using lormeVan.Set.Connection;
using lormeVan.Set.Zamowienia;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Narzedzia;
using InsERT.Moria.Sfera;
using InsERT.Mox.Formatting;
using InsERT.Mox.ObiektyBiznesowe;
using InsERT.Mox.Validation;
using System;
using System.Data;
using System.Linq;
namespace lormeVan.Set.Faktury
{
	internal partial class Nexo : IFaktura
	{
		public object UrlAPI { get; set; }

		public ConnectionInfo ConnectionInfo { get; set; }

		public string ErrMsg { get; set; }

		public object Conn { get; set; }

		public object Trans { get; set; }

		public Wejcie Dane { get; set; }

		/// <summary>
		/// Does nothing unless saveLog is true and evLog is non-null.
		/// </summary>
		private void AddLogMessage(string description, EventLogHelper evLog, bool saveLog)
		{
			if (saveLog && evLog != null)
			{
				evLog.WriteEntry(description, EventType.Information);
			}
		}

		public Message AddFlag(FlagInput input)
		{
			// This default text and Result false stay in place when the flag id has no match or
			// TypeDocument is not 16, 2 or 21.
			Message message = new Message
			{
				Msg = "Brak obsługi flag",
				Result = false
			};
			try
			{
				// A FlagID of zero or less is rejected with its own message and no lookup is done.
				if (input.FlagID > 0)
				{
					InsERT.Moria.Flagi.IFlagiWlasne flagiWlasne = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Flagi.IFlagiWlasne>();
					// Yields null when no own flag has this id, so the default message is
					// returned.
					FlagaWlasna flagaWlasna = flagiWlasne.Dane.Wszystkie().Where((FlagaWlasna a) => a.Id == input.FlagID).FirstOrDefault();
					if (flagaWlasna != null)
					{
						DescriptiveBoolean result = DescriptiveBoolean.False;
						// 16 flags a DokumentZK, while 2 and 21 both flag a DokumentDS. Any other
						// value leaves message.Result false.
						switch (input.TypeDocument)
						{
						case 16:
							result = flagiWlasne.NadajFlage(flagaWlasna.Id, typeof(DokumentZK), input.DocumentId);
							message.Result = result.Value;
							break;
						case 2:
						case 21:
							result = flagiWlasne.NadajFlage(flagaWlasna.Id, typeof(DokumentDS), input.DocumentId);
							message.Result = result.Value;
							break;
						}
						// When NadajFlage reports false, the default message text stays.
						if (message.Result)
						{
							message.Msg = "OK";
						}
					}
				}
				else
				{
					message.Msg = "Błąd przy zmianie flagi. Komunikat : Nie przekazono flagi.";
					message.Result = false;
				}
			}
			catch (Exception ex)
			{
				message.Msg = "Bład przy zmianie flagi. Komunikat: " + ex.Message;
				message.Result = false;
			}
			return message;
		}

		/// <summary>
		/// Stub that always reports failure with Id 0.
		/// </summary>
		public Message SetPZ(int dokID)
		{
			return new Message
			{
				Msg = "Nie zaimplementowano",
				Result = false,
				Id = 0,
				StackTrace = string.Empty
			};
		}

		private Waluta getWaluta(string waluta)
		{
			string[] symbole = null;
			InsERT.Moria.Waluty.IWaluty waluty = null;
			Waluta znalezionaWaluta = null;
			try
			{
				if (symbole == null)
				{
					symbole = new string[12]
					{
						"BYR", "CHF", "CZK", "DKK", "GBP", "LTL", "RUB", "SEK", "UAH", "USD",
						"EUR", "RON"
					};
				}
				waluty = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Waluty.IWaluty>();
				// Only symbols in the list are looked up, and Contains is case-sensitive. "USD" is
				// searched as USD, but "usd", "PLN" or null give the default PLN. A listed symbol
				// missing from the database yields null.
				znalezionaWaluta = ((!symbole.Contains(waluta)) ? waluty.DaneDomyslne.PLN : waluty.Dane.Wszystkie().Where((Waluta w) => w.Symbol == waluta.ToUpper()).FirstOrDefault());
			}
			catch
			{
				// Any failure falls back to PLN, fetching the currency service again.
				waluty = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Waluty.IWaluty>();
				znalezionaWaluta = waluty.DaneDomyslne.PLN;
			}
			finally
			{
				waluty = null;
			}
			return znalezionaWaluta;
		}

		/// <summary>
		/// Returns the Id of a matching or newly created assortment item. When blockIfNotExist is
		/// true, a missing item is reported as an error instead.
		/// </summary>
		private Message AddProduct(Lines l, bool blockIfNotExist)
		{
			Message message = new Message
			{
				Msg = string.Empty,
				Result = false,
				StackTrace = string.Empty,
				Id = 0
			};
			Asortyment asortyment = null;
			try
			{
				// Matches on the primary barcode of the base unit when an EAN is given, or on a
				// Symbol equal to SKU. The first match wins.
				asortyment = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Asortymenty.IAsortymenty>().Dane.Wszystkie().Where((Asortyment a) => (!string.IsNullOrEmpty(l.EAN) && a.PodstawowaJednostkaMiaryAsortymentu.PodstawowyKodKreskowy.Kod == l.EAN) || a.Symbol == l.SKU)
					.FirstOrDefault();
				if (asortyment == null)
				{
					if (!blockIfNotExist)
					{
						InsERT.Moria.Asortymenty.IAsortymenty asortymenty = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Asortymenty.IAsortymenty>();
						JednostkaMiary jm = Produkty.Nexo.GetJM(l.Unit, (Uchwyt)Conn);
						using (InsERT.Moria.Asortymenty.IAsortyment nowyAsortyment = asortymenty.Utworz())
						{
							nowyAsortyment.Dane.Symbol = l.SKU;
							nowyAsortyment.Dane.Nazwa = l.Name;
							nowyAsortyment.JednostkiMiary.DodajPodstawowaJednostkeMiary(jm);
							if (!string.IsNullOrEmpty(l.EAN))
							{
								JednostkaMiaryAsortymentu jednostkaMiaryAsortymentu = nowyAsortyment.JednostkiMiary.PobierzPodstawowaJednostkaMiary();
								// A barcode is added only if the new base unit has no primary
								// barcode yet.
								if (jednostkaMiaryAsortymentu.PodstawowyKodKreskowy == null)
								{
									KodKreskowy kodKreskowy = new KodKreskowy();
									kodKreskowy.Kod = l.EAN;
									jednostkaMiaryAsortymentu.KodyKreskowe.Add(kodKreskowy);
									jednostkaMiaryAsortymentu.PodstawowyKodKreskowy = kodKreskowy;
								}
							}
							nowyAsortyment.Dane.SklepInternetowy = false;
							var rodzajeAsortymentu = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Asortymenty.IRodzajeAsortymentu>();
							if (l.IsService)
							{
								nowyAsortyment.Dane.Rodzaj = rodzajeAsortymentu.DaneDomyslne.Usluga;
								// Services get SposobRozbiciaNaPartie 0; goods keep the default.
								nowyAsortyment.Dane.SposobRozbiciaNaPartie = 0;
							}
							else
							{
								nowyAsortyment.Dane.Rodzaj = rodzajeAsortymentu.DaneDomyslne.Towar;
							}
							// On a failed save, the text for each member error key is appended to
							// Msg without a separator, and Id stays 0.
							if (!nowyAsortyment.Zapisz())
							{
								message.Result = false;
								foreach (ITypedDataErrorInfo blad in nowyAsortyment.Bledy)
								{
									foreach (IGrouping<IDataError, string> memberError in blad.MemberErrors)
									{
										message.Msg += string.Format("Błąd podczas importu produktu do Subiekt Nexo w sekcji odpowiedzialnej za dodawnie produktu. Produkt: {0},  opis błędu: {1}", l.SKU, memberError.Key);
									}
								}
							}
							else
							{
								message.Id = nowyAsortyment.Dane.Id;
								message.Result = true;
								message.Msg = "OK";
								message.StackTrace = string.Empty;
							}
						}
					}
					else
					{
						message.Result = false;
						message.Msg = $"Nie znaleziono produktu o symbolu *{l.SKU}*. Jednocześnie zaznaczono opcję, aby program nie dodawał nowych produktów.";
						message.StackTrace = string.Empty;
						message.Id = 0;
					}
				}
				else
				{
					message.Result = true;
					message.Msg = "OK";
					message.StackTrace = string.Empty;
					message.Id = asortyment.Id;
				}
			}
			catch (Exception ex)
			{
				// Exceptions come back with their stack trace and Id 0.
				message.Result = false;
				message.Msg = ex.Message;
				message.StackTrace = ex.StackTrace;
				message.Id = 0;
			}
			return message;
		}
	}
}
