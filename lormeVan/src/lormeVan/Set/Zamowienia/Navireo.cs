/*
 * Handles orders against the Subiekt database and its Navireo COM interface. Private SQL helpers
 * look up category ids, exchange rates, extra-field values and document flags, and each command is
 * enlisted in the shared Conn and Trans. AddPZ creates a receiving document through a COM session
 * run on its own STA thread. KompletacjaZamowienia compares order quantities with stock and turns
 * shortfalls into drop-shipping receipts. The warehouse helpers pick a substitute warehouse that
 * holds every product, in KolejnoscMagazynow order. Dodaj sends incoming data to RemoveOrder or
 * MakeOrder, optionally followed by AddRW, and records the outcome in EventID and ErrMsg.
 */
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using static emo.SharedCode.webAPI.Order.Dokumenty;

namespace lormeVan.Set.Zamowienia
{
    public partial class Navireo : IZamowienia, IDisposable
    {
        public object UrlAPI { get; set; }
        public int EventID { get; set; }
        public List<Linia> NoweLinie { get; set; }
        /// <summary>
        /// Held as object and cast to SqlConnection or SqlTransaction at each use. Every SQL helper
        /// here assigns Trans to its command, so Trans must belong to Conn and both must be open
        /// before any instance helper runs.
        /// </summary>
        public object Conn { get; set; }
        public object Trans { get; set; }
        /// <summary>
        /// Last error text. Helpers write it on failure but do not clear it; only Dodaj resets it
        /// at the start of a call.
        /// </summary>
        public string ErrMsg { get; set; }
        /// <summary>
        /// Priority table read by PrzygotujMagazynyKolejnosc. The join there is inner, so a
        /// warehouse missing from this list is never chosen as a substitute.
        /// </summary>
        public List<ImportDokumentu.WarehouseOrder> KolejnoscMagazynow { get; set; }

		/// <summary>
		/// Not supported for this backend: it always returns false with an empty numer and sets
		/// ErrMsg.
		/// </summary>
		public bool ZmienNumerPrzesylki(SetPaczka dane, out string numer)
		{
			numer = string.Empty;
			ErrMsg = "Nie zaimplementowano";
			return false;
		}

        /// <summary>
        /// The class holds no unmanaged state of its own; disposing only suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Resolves a category name to its kat_ID, using the first match when names repeat. The
        /// ISNULL wrapper makes the scalar 0 when no row matches, so "not found" and any exception
        /// both return 0; an exception also sets ErrMsg.
        /// </summary>
        private int GetKategoria(string Kategoria)
		{
			int result;
			try
			{
				using (SqlCommand sqlCommand = new SqlCommand("Select ISNULL((SELECT TOP 1 kat_ID FROM sl_Kategoria Where kat_Nazwa=@nazwa), 0)", Conn as SqlConnection))
				{
					sqlCommand.Transaction = (SqlTransaction)Trans;
					sqlCommand.Parameters.Add("@nazwa", SqlDbType.NVarChar, 50).Value = Kategoria;
					int katId = 0;
					// The ISNULL wrapper means the scalar is never DBNull, so ToString is safe to
					// parse; text that is not an integer leaves katId at 0.
					int.TryParse(sqlCommand.ExecuteScalar().ToString(), out katId);
					if (katId > 0)
						result = katId;
					else result = 0;
				}
			}
			catch (Exception ex)
			{
				ErrMsg = ex.Message;
				result = 0;
			}
			return result;
		}



		/// <summary>
		/// Confirms that an id exists in sl_Kategoria and returns it unchanged, or 0 when it is
		/// absent or the query fails. For example, 5 returns 5 only when a row with kat_Id 5
		/// exists.
		/// </summary>
		private int GetKategoriaId(int KategoriaId)
		{
			int result;
			try
			{
				using (SqlCommand sqlCommand = new SqlCommand("Select ISNULL((SELECT TOP 1 kat_ID FROM sl_Kategoria Where kat_Id=@id), 0)", Conn as SqlConnection))
				{
					sqlCommand.Transaction = (SqlTransaction)Trans;
					sqlCommand.Parameters.Add("@id", SqlDbType.Int).Value = KategoriaId;
					int katId = 0;
					int.TryParse(sqlCommand.ExecuteScalar().ToString(), out katId);
					if (katId > 0)
						result = katId;
					else result = 0;
				}
			}
			catch (Exception ex)
			{
				ErrMsg = ex.Message;
				result = 0;
			}
			return result;
		}

		private DaneDoKursu GetKurs(string Waluta, DateTime data, int IdProgramu)
		{
			DaneDoKursu daneDoKursu = new DaneDoKursu();
			decimal kurs;
			kurs = default(decimal);
			int idBanku = 0;
			int liczbaJednostek = 1;
			try
			{
				string[] zapytania = new string[2]
				{
	string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "tabelaKursowCheck"), Waluta),
	string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "tabelaKursowOstatni"), Waluta)
				};
				foreach (string zapytanie in zapytania)
				{
					// Once a positive rate has been stored, the fallback query is skipped.
					if (daneDoKursu.Kurs != decimal.Zero)
						continue;
					using (SqlCommand sqlCommand = new SqlCommand(zapytanie, Conn as SqlConnection))
					{
						sqlCommand.Parameters.Add("@dataZam", SqlDbType.Date).Value = data;
						sqlCommand.Transaction = (SqlTransaction)Trans;
						using (DataTable dataTable = new DataTable())
						{
							using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand))
							{
								sqlDataAdapter.Fill(dataTable);
								foreach (DataRow row in dataTable.Rows)
								{
									// TryParse leaves kurs at 0 for null or unparsable values, so
									// such rows fail the positive check below. Within one result
									// set, the last row with a positive wk_Sredni wins, together
									// with its date, bank id and unit count.
									decimal.TryParse(row["wk_Sredni"].ToString(), out kurs);
									DateTime Data;
									DateTime.TryParse(row["wtk_Data"].ToString(), out Data);
									int.TryParse(row["wtk_IdBanku"].ToString(), out idBanku);
									int.TryParse(row["wl_LiczbaJednostek"].ToString(), out liczbaJednostek);
									if (kurs > decimal.Zero)
									{
										daneDoKursu.Kurs = kurs;
										daneDoKursu.Data = Data;
										daneDoKursu.IdBanku = idBanku;
										daneDoKursu.WalutaLiczbaJednostek = liczbaJednostek;
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				daneDoKursu.Kurs = decimal.Zero;
				daneDoKursu.errMsg = ex.Message;
			}
			return daneDoKursu;
		}

		/// <summary>
		/// Saves platnoscTekst into the extra field named by pole on document dokId, inside the
		/// shared transaction. An empty pole or "0" means no field is configured and counts as
		/// success. Only a failed Dodaj returns false and sets ErrMsg.
		/// </summary>
		private bool ZapisPlatnosc(int dokId, string pole, string platnoscTekst)
		{
			bool result = true;
			if (!string.IsNullOrEmpty(pole) && pole != "0")
			{
				subiekt_api.Pola.pw_Dane pw_Dane = new subiekt_api.Pola.pw_Dane();
				pw_Dane.Conn = (Conn as SqlConnection);
				pw_Dane.Trans = (Trans as SqlTransaction);
				pw_Dane.TypObiektu = -8;
				pw_Dane.IdObiektu = dokId;
				pw_Dane.Wartosc = platnoscTekst;
				pw_Dane.PoleDodatkowe = pole;
				if (!pw_Dane.Dodaj())
				{
					result = false;
					ErrMsg = "Dodawanie płatności pola dodatkowego.  Opis : " + pw_Dane.ErrMsg;
				}
			}
			return result;
		}



		/// <summary>
		/// Creates, recalculates and saves a receiving document in warehousePZ, and returns its id,
		/// full number and dates in a Message. The work runs on a new thread set to STA, so the COM
		/// objects are created in a single-threaded apartment. The caller blocks on Join, and the
		/// TaskCompletionSource carries the result back.
		/// </summary>
		public lormeVan.Set.Faktury.Message AddPZ(int warehousePZ, bool obliczNetto, int cenaId, string waluta)
		{
			TaskCompletionSource<lormeVan.Set.Faktury.Message> taskCompletionSource = new TaskCompletionSource<lormeVan.Set.Faktury.Message>();
			Thread thread = new Thread(delegate ()
			{
				lormeVan.Set.Faktury.Message message = new lormeVan.Set.Faktury.Message
				{
					Msg = "OK",
					Result = true,
					Id = 0,
					StackTrace = string.Empty
				};
				InsERT.Navireo navireo = null;
				try
				{
					navireo = SetConnection();
					if (navireo != null)
					{
						navireo.MagazynId = warehousePZ;
						InsERT.SuDokument suDokument = null;
						// PLN uses DodajPZ; any other currency symbol uses DodajPZv.
						suDokument = ((!(waluta != "PLN")) ? navireo.SuDokumentyManager.DodajPZ() : navireo.SuDokumentyManager.DodajPZv());
						try
						{
							suDokument.Tytul = "PZ - s2s";
							suDokument.Uwagi = string.Empty;
							suDokument.PoziomCenyId = cenaId;
							if (obliczNetto)
							{
								suDokument.LiczonyOdCenNetto = true;
								suDokument.LiczonyOdCenBrutto = false;
							}
							else
							{
								suDokument.LiczonyOdCenNetto = false;
								suDokument.LiczonyOdCenBrutto = true;
							}
							suDokument.DataWystawienia = DateTime.Now;
							suDokument.DataMagazynowa = DateTime.Now;
							suDokument.DataOtrzymania = DateTime.Now;
							suDokument.WalutaSymbol = waluta;
							// A foreign currency takes its rate from the document's own
							// parameters; for PLN the rate is fixed at 1.
							if (suDokument.WalutaSymbol != "PLN") suDokument.PobierzKursWalutyWgParametrow();
							else suDokument.WalutaKurs = 1;
							suDokument.TerminRealizacji = DateTime.Now;
							// The collection is opened with Type.Missing arguments, so it is
							// unfiltered, and the first contractor enumerated becomes the
							// document's counterparty.
							InsERT.KontrahenciKolekcja source = navireo.KontrahenciManager.OtworzKolekcje(Type.Missing, Type.Missing);
							InsERT.Kontrahent kontrahent = null;
							if (source != null && source.Liczba > 0)
							{
								foreach (InsERT.Kontrahent item in source)
								{
									kontrahent = item;
									break;
								}
							}
							suDokument.KontrahentId = kontrahent.Identyfikator;
							suDokument.StatusDokumentu = InsERT.SubiektDokumentStatusEnum.gtaSubiektDokumentStatusWywolany;
							if (message.Result)
							{
								// Totals are recalculated before Zapisz. The id, number and date
								// are read after saving but before Zamknij closes the document.
								suDokument.Przelicz();
							}
							if (message.Result)
							{
								suDokument.Zapisz();
								message.Id = suDokument.Identyfikator;
                                message.Msg = suDokument.NumerPelny;
                                message.DocumentDate = suDokument.DataWystawienia;
                                message.PaymentDate = suDokument.DataWystawienia;
                                suDokument.Zamknij();
								message.Result = true;
							}
						}
						catch (Exception ex)
						{
							message.Result = false;
							// This handles an error saying an FS document was already realised.
							// The word after "Dokument FS" is taken as the invoice number and that
							// invoice is loaded; if it exists, the failure becomes success with
							// the invoice's id. For example, "... Dokument FS 15/A zostało już
							// zrealizowane" sets Msg to "15/A" and loads "FS 15/A".
							if (ex.Message.Contains("zostało już zrealizowane") && ex.Message.Contains("Dokument FS"))
							{
								string[] slowa = ex.Message.Split(' ');
								int indeks = 0;
								foreach (string slowo in slowa)
								{
									// slowa[indeks + 1] throws IndexOutOfRange if "Dokument" is the
									// last word of the message; the outer catch then overwrites
									// the message.
									if (slowo.Contains("Dokument") && slowa[indeks + 1] == "FS")
									{
										message.Msg = slowa[indeks + 2];
										InsERT.SuDokument faktura = navireo.SuDokumentyManager.Wczytaj($"FS {message.Msg}");
										if (faktura != null)
										{
											message.Result = true;
											message.Id = faktura.Identyfikator;
										}
										else
										{
											message.Result = false;
											message.Msg = ex.Message;
										}
									}
									indeks++;
								}
							}
							else if (ex.Message.Contains("0x"))
							{
								string error = lormeVan.Set.Connection.Error.GetError(ex.Message.Split(':')[1].Trim());
								if (string.IsNullOrEmpty(error))
								{
									message.Msg = ex.Message;
								}
								else
								{
									message.Msg = error;
								}
							}
							else
							{
								message.Msg = ex.Message;
							}
							message.StackTrace = ex.StackTrace;
						}
						// The inner catch does not rethrow, so the session is ended even when
						// building the document failed.
						navireo.Zakoncz();
					}
					else
					{
						message.Result = false;
						message.Msg = "Brak połączenia ze Sferą Navireo.";
					}
				}
				catch (Exception ex)
				{
					message.Result = false;
					if (ex.Message.Contains("0x"))
					{
						string error = lormeVan.Set.Connection.Error.GetError(ex.Message.Split(':')[1].Trim());
						if (string.IsNullOrEmpty(error))
						{
							message.Msg = ex.Message;
						}
						else
						{
							message.Msg = error;
						}
					}
					else
					{
						message.Msg = ex.Message;
					}
					message.StackTrace = ex.StackTrace;
				}
				if (navireo != null)
				{
					// The COM reference is released on the same STA thread that created it, before
					// the result is signalled.
					Marshal.ReleaseComObject(navireo);
				}
				navireo = null;
				taskCompletionSource.SetResult(message);
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
			// Join has already returned and SetResult was called before the thread ended, so
			// Result is complete and does not block.
			return taskCompletionSource.Task.Result;
		}

        /// <summary>
        /// Decides whether an order can be filled from stock and lists each shortfall as a
        /// drop-shipping receipt. With a zamowienieId, rows come from that order's positions and
        /// warehouse. With 0, one SELECT per item in towary is joined by UNION against
        /// orderWareHouse. Being static, it uses the passed Conn and Trans. Any exception returns
        /// Complete false with an empty receipt list.
        /// </summary>
        public static CompleteOrder KompletacjaZamowienia(int zamowienieId, bool rezerwacja, bool receiptOne2One, int receiptWarehouse, string orderNumber, int orderWareHouse,  List<CheckTowar> towary, SqlConnection Conn, SqlTransaction Trans, List<Linia> linie = null, List<DistributorSearch> distributors = null, long? SklepId = null)
        {
            CompleteOrder result = new CompleteOrder();
            try
            {
                
                bool allItemWithGivenWarehouse = true;
                // Produces one row per order position, skipping positions of kind 2. Each row has
                // the ordered quantity, the reservation, the remaining movement quantity in the
                // order's warehouse up to the order date, and the average movement price, falling
                // back to the net price when that average is 0.
                string query = "SELECT ob_TowId as Item , tw_Symbol as SKU, dok_MagId as Warehouse, ob_IloscMag as Qty, st_StanRez as Reservation,  isnull(sum( mr_pozostalo), 0) as CurrentQty, case when isnull(AVG(mr_Cena),0) =0 then tc_CenaNetto0 else isnull(AVG(mr_Cena),0) end  as PurchasePrice " +
                                "FROM [dbo].[dok_Pozycja] INNER JOIN dok__Dokument on (dok_Id = ob_DokHanId) Inner JOIN tw__Towar on (tw_Id=ob_TowId) Inner JOIN tw_Cena on (tc_IdTowar=tw_Id) " +
                                "INNER JOIN tw_Stan on(st_MagId = dok_MagId and st_TowId = ob_TowId) LEFT JOIN dok_magruch on (mr_MagId= dok_MagId and mr_TowId = ob_TowId and mr_pozostalo> 0 and mr_Data<= dok_DataWyst) WHERE ob_DokHanId = @p0 and ob_TowRodzaj <> 2 " +
                                "Group by ob_TowId, dok_MagId, dok_DataWyst,  ob_IloscMag, st_StanRez, tw_Symbol, tc_CenaNetto0";
                // @p0 is the warehouse and @p1 today's date as text. Each item then appends its id
                // and quantity as the next two parameters; for example, two items use @p2/@p3 and
                // then @p4/@p5.
                List<object> parametry = new List<object>() { orderWareHouse, DateTime.Now.ToShortDateString() };

                if (zamowienieId == 0)
                {
                    allItemWithGivenWarehouse = false;
                    query = string.Empty;
                    foreach (var towar in towary)
                    {
                        if (!string.IsNullOrEmpty(query))
                            query += " UNION ";
                        // {0} is the index of the item-id parameter and {1} the next index, which
                        // holds the quantity. Both are taken before the two Add calls below.
                        query += string.Format("SELECT tw_Id as Item, tw_Symbol as SKU, ISNULL(mr_MagId, @p0) as Warehouse, cast (@p{1} as decimal(15,2)) as Qty, st_StanRez as Reservation,  isnull(sum( mr_pozostalo), 0) as CurrentQty, case when isnull(AVG(mr_Cena),0) =0 then tc_CenaNetto0 else isnull(AVG(mr_Cena),0) end  as PurchasePrice " +
                                                "FROM [dbo].[tw__Towar] Inner JOIN tw_Cena on (tc_IdTowar=tw_Id) " +
                                                "INNER JOIN tw_Stan on (st_MagId = @p0 and st_TowId = tw_Id) LEFT JOIN dok_magruch on (mr_MagId= @p0 and mr_TowId = tw_Id and mr_pozostalo> 0 and mr_Data <= @p1 ) WHERE tw_Id=@p{0} and tw_Rodzaj <> 2 " +
                                                "Group by tw_Id, st_StanRez, mr_MagId, tw_Symbol, tc_CenaNetto0", parametry.Count, parametry.Count + 1);
                        parametry.Add(towar.Towar);
                        parametry.Add(towar.Qty);
                    }
                }
                using (emo.Context.dcDataContext dc = new emo.Context.dcDataContext(Conn))
                {
                    dc.Transaction = Trans;
                    List<Stany> stany = null;
                    // The order query uses only @p0, bound to the order id; the item query needs
                    // the whole parameter list.
                    if (allItemWithGivenWarehouse)
                        stany = dc.ExecuteQuery<Stany>(query, zamowienieId).ToList();
                    else
                        stany = dc.ExecuteQuery<Stany>(query, parametry.ToArray()).ToList();
                    foreach (var el in stany)
                    {
                        Linia xLine = null;
                        DistributorSearch xDistributor = null;
                        if (linie != null && linie.Count > 0)
                        {
                            // Matches an incoming line by SKU and exact quantity, then finds its
                            // distributor by name. Without both a line and a distributor, a
                            // shortfall still clears Complete but adds no receipt.
                            xLine = linie.Where(a => a.Symbol == el.SKU && a.Ilosc == el.Qty).FirstOrDefault();
                            if (xLine != null && distributors != null && distributors.Count > 0)
                                xDistributor = distributors.Where(a => a.Name == xLine.Dystrybutor).FirstOrDefault();
                        }
                        // When rezerwacja is set, this order's quantity is treated as part of the
                        // reservation and removed from it. Example: CurrentQty 10, Reservation 6,
                        // Qty 5 gives stan 9 with rezerwacja, enough. Without it stan is 4, short
                        // by 1.
                        decimal _reservation = rezerwacja ? (el.Reservation - el.Qty) : el.Reservation;
                        decimal stan = (el.CurrentQty - _reservation);
                        // Over-reserved stock is clamped to 0, so it cannot produce a shortfall
                        // larger than the ordered quantity.
                        if (stan < decimal.Zero)
                            stan = 0;
                        if (stan == 0 || stan < el.Qty)
                        {
                            if (result.Complete)
                                result.Complete = false;
                        }
                        if (stan < el.Qty)
                        {
                            // Since stan < Qty here, Abs yields Qty - stan, the missing amount.
                            decimal newQty = Math.Abs( stan - el.Qty);
                            // The line's own CenaZakupu is used when it is non-zero; otherwise the
                            // price computed from stock movements is used.
                            if (xLine != null && xDistributor != null)
                                result.WarehouseReceipt.Add(new DropShippingOrder() { ShopId = SklepId.GetValueOrDefault(), Distributor = xDistributor.Name, DistributoraTaxID = xDistributor.TaxID, PurchasePrice = xLine.CenaZakupu == 0 ? el.PurchasePrice : xLine.CenaZakupu, Item = el.Item, OrderNumber = receiptOne2One ? orderNumber : orderNumber, OrderWarehouse = orderWareHouse, SKU = el.SKU, Warehouse =receiptWarehouse, Qty = newQty });
                        }
                    }
                }
            }
            catch (Exception) 
            {
                result = new CompleteOrder() { Complete = false,  WarehouseReceipt = new List<DropShippingOrder>() };
            }
            return result;
        }

		/// <summary>
		/// Flags document dokId through the spFlaguj procedure. A positive flaga is applied
		/// directly with a fixed comment. Otherwise a flag is looked up from active rules for the
		/// shop, matching status, payment and delivery text, and applied with komentarz. A flag to
		/// apply with personelId 0 fails with ErrMsg. No matching rule leaves the result true.
		/// </summary>
		private bool ZapiszFlage(int dokId, int status, int sklep, int personelId, string PlatnoscTekst, string DostawaTekst, int flaga, string komentarz)
		{
			bool result = true;
			try
			{
				if (flaga > 0)
				{
					if (personelId == 0)
					{
						result = false;
						ErrMsg = "W przypadku korzystania z flag należy ustawić pole \"Domyślny handlowiec\" w zakładce Sklep->Ustawienia->do Subiekt->Zamówienia.";
					}
					else
					{
						using (SqlCommand sqlCommand = new SqlCommand("spFlaguj", Conn as SqlConnection))
						{
							sqlCommand.CommandType = CommandType.StoredProcedure;
							sqlCommand.Transaction = (SqlTransaction)Trans;
							sqlCommand.Parameters.Add("@IdGrupyFlag", SqlDbType.Int).Value = 8;
							sqlCommand.Parameters.Add("@IdUzytkownika", SqlDbType.Int).Value = personelId;
							sqlCommand.Parameters.Add("@IdObiektu", SqlDbType.Int).Value = dokId;
							sqlCommand.Parameters.Add("@IdFlagi", SqlDbType.Int).Value = flaga;
							sqlCommand.Parameters.Add("@Komentarz", SqlDbType.NVarChar, 50).Value = "Dodanie nowego zamówienia przez s2s";
							sqlCommand.ExecuteNonQuery();
						}
					}
				}
				else
				{
					// One OR covers four rule kinds: status only, with no payment or delivery set;
					// payment only; delivery only; or both. In the last three, a rule whose status
					// is empty also matches. If several rules match, TOP 1 takes whichever row the
					// server returns first; none yields 0.
					using (SqlCommand sqlCommand2 = new SqlCommand("set @flaga = ISNULL((select TOP 1 flagw_Flaga from ralrotro.dbo.flaga_wejscie INNER JOIN ralrotro.[dbo].[statusy] on ([st_Id]=flagw_Status) Where flagw_Aktywna=1 and flagw_Sklep=@sklep and  (     ([st_SklepId]=@status and LEN(ISNULL(flagw_Dostawa,''))=0 and LEN(ISNULL(flagw_Platnosc,''))=0)  or (([st_SklepId]=@status or ISNULL([st_SklepId], 0) =0) and flagw_Platnosc=@platnosc and LEN(ISNULL(flagw_Dostawa,''))=0)  or (([st_SklepId]=@status or ISNULL([st_SklepId], 0) =0) and flagw_Dostawa=@dostawa and LEN(ISNULL(flagw_Platnosc,''))=0)  or (([st_SklepId]=@status or ISNULL([st_SklepId], 0) =0) and flagw_Dostawa=@dostawa and flagw_Platnosc=@platnosc) ) ), 0);", Conn as SqlConnection))
					{
						sqlCommand2.Transaction = (SqlTransaction)Trans;
						sqlCommand2.Parameters.Add("@dostawa", SqlDbType.NVarChar, 255).Value = DostawaTekst;
						sqlCommand2.Parameters.Add("@platnosc", SqlDbType.NVarChar, 255).Value = PlatnoscTekst;
						sqlCommand2.Parameters.Add("@status", SqlDbType.Int).Value = status;
						sqlCommand2.Parameters.Add("@sklep", SqlDbType.Int).Value = sklep;
						sqlCommand2.Parameters.Add("@flaga", SqlDbType.Int);
						// InputOutput lets the value assigned by the batch be read back after
						// ExecuteNonQuery.
						sqlCommand2.Parameters["@flaga"].Direction = ParameterDirection.InputOutput;
						sqlCommand2.Parameters["@flaga"].Value = 0;
						sqlCommand2.ExecuteNonQuery();
						int idFlagi = 0;
						int.TryParse(sqlCommand2.Parameters["@flaga"].Value.ToString(), out idFlagi);
						if (idFlagi > 0 && personelId > 0)
						{
							using (SqlCommand sqlCommand3 = new SqlCommand("spFlaguj", Conn as SqlConnection))
							{
								sqlCommand3.CommandType = CommandType.StoredProcedure;
								sqlCommand3.Transaction = (SqlTransaction)Trans;
								sqlCommand3.Parameters.Add("@IdGrupyFlag", SqlDbType.Int).Value = 8;
								sqlCommand3.Parameters.Add("@IdUzytkownika", SqlDbType.Int).Value = personelId;
								sqlCommand3.Parameters.Add("@IdObiektu", SqlDbType.Int).Value = dokId;
								sqlCommand3.Parameters.Add("@IdFlagi", SqlDbType.Int).Value = idFlagi;
								sqlCommand3.Parameters.Add("@Komentarz", SqlDbType.NVarChar, 50).Value = komentarz;
								sqlCommand3.ExecuteNonQuery();
							}
						}
						else if (idFlagi > 0 && personelId == 0)
						{
							result = false;
							ErrMsg = "W przypadku korzystania z flag należy ustawić pole \"Domyślny handlowiec\" w zakładce Sklep->Ustawienia->do Subiekt->Zamówienia.";
						}
					}
				}
			}
			catch (Exception ex)
			{
				result = false;
				ErrMsg = ex.Message;
			}
			return result;
        }

        /// <summary>
        /// Keeps Magazyn unless products are missing from the warehouse being checked. That is
        /// MagazynAktualny when it differs from Magazyn, and Magazyn otherwise. If any product is
        /// missing there, the first active warehouse other than Magazyn that holds all products, in
        /// priority order, is returned, or Magazyn when none does. Stock for all items and
        /// warehouses is read once.
        /// </summary>
        private int PodmienMagazyn(int Magazyn, List<Linia> linie, string JakieMagazyny, Opcje.Linia Ustawienia, int MagazynAktualny)
        {
            int result = Magazyn;
            List<int> towaryId = WczytajIdTowarow(linie, Ustawienia);
            List<int> magazyny = WczytajAktywneMagazyny(JakieMagazyny);
            var stany = subiekt_api.sys.CheckStanMagazyn(towaryId, magazyny, Conn as SqlConnection, Trans as SqlTransaction, Ustawienia.UwzglednijRezerwacjePrzyPodmianie);
            if (Magazyn != MagazynAktualny)
            {
                if (!CzyProduktySaDostepneNaMagazynie(stany, MagazynAktualny, towaryId))
                    result = WyszukajMagazynZDostepnymiProduktami(magazyny, towaryId, Magazyn, stany);
            }
            else if (!CzyProduktySaDostepneNaMagazynie(stany, Magazyn, towaryId))
                result = WyszukajMagazynZDostepnymiProduktami(magazyny, towaryId, Magazyn, stany);

            return result;
        }

        /// <summary>
        /// Parses a comma-separated list such as "3,x,0,5" into [3, 5]; entries that are not
        /// numbers or not positive are dropped.
        /// </summary>
        private List<int> WczytajAktywneMagazyny(string listaMagazynowStr)
        {
            List<int> magazyny = new List<int>();

            foreach(var x in listaMagazynowStr.Split(','))
            {
                int.TryParse(x, out int id);
                if (id > 0)
                    magazyny.Add(id);
            }
            return magazyny;
        }

        /// <summary>
        /// Resolves each line to a product id through SzukajSymbolu. An id is kept only when it is
        /// positive and its symbol is not a service, so services never affect the warehouse choice.
        /// </summary>
        private List<int> WczytajIdTowarow(IEnumerable<Linia> linieZamowienia, Opcje.Linia ustawienia)
        {
            List<int> towaryId = new List<int>();

            foreach (var linia in linieZamowienia)
            {
                bool Usluga;
                string Rabaty;
                int res = SzukajSymbolu(1, linia, ustawienia, out Usluga, out Rabaty);
                if (res > 0)
                {
                    string symbol = subiekt_api.sys.znajdzSymbolTowarupoId(ustawienia.poCzymSzykacProduktu, res, Conn as SqlConnection, Trans as SqlTransaction);
                    if (!CzyUsluga(symbol))
                        towaryId.Add(res);
                }
            }
            return towaryId;
        }

        /// <summary>
        /// Availability means the count of positive-stock rows for magazynId equals the number of
        /// product ids. This relies on one stock row per product and warehouse. For example, three
        /// products with stock 5, 0 and 2 give 2 ≠ 3, so false. An empty product list with no
        /// positive rows gives true.
        /// </summary>
        private bool CzyProduktySaDostepneNaMagazynie(IEnumerable<subiekt_api.sys.Stany> stany, int magazynId, IEnumerable<int> idTowarow)
        {
            var stanyMagazyn = stany.Where(st => st.Magazyn == magazynId);
            var StanyDostepne = stanyMagazyn.Where(st => st.Stan > 0);

            return StanyDostepne.Count() == idTowarow.Count();          
            
        }

        /// <summary>
        /// Returns the first warehouse, in priority order, that passes the availability check, or
        /// domyslnyMagazyn when none does.
        /// </summary>
        private int WyszukajMagazynZDostepnymiProduktami(IEnumerable<int> magazynyId, IEnumerable<int> towaryId, int domyslnyMagazyn, IEnumerable<subiekt_api.sys.Stany> stanyMagazynowe)
        {
            int magazyn = domyslnyMagazyn;
            var posortowani = PrzygotujMagazynyKolejnosc(magazynyId, domyslnyMagazyn);
            foreach (var idMag in posortowani)
            {
                if (CzyProduktySaDostepneNaMagazynie(stanyMagazynowe, idMag, towaryId))
                {
                    magazyn = idMag;
                    break;
                }
            }
            return magazyn;
        }

        /// <summary>
        /// Joins the ids with KolejnoscMagazynow, sorts by Order and drops domyslnyMagazyn. The
        /// query is lazy and runs when enumerated; a warehouse listed twice in the priority table
        /// appears twice.
        /// </summary>
        private IEnumerable<int> PrzygotujMagazynyKolejnosc(IEnumerable<int> magazynyId, int domyslnyMagazyn)
        {
            var posortowani = magazynyId
                                .Join(KolejnoscMagazynow, x => x, a => a.Magazyn, (magId, magOrder) => new { MagazynId = magId, Kolejnosc = magOrder.Order })
                                .OrderBy(x => x.Kolejnosc)
                                .Select(x => x.MagazynId)
                                .Where(x => x != domyslnyMagazyn);
            return posortowani;
        }

        /// <summary>
        /// Routes to RemoveOrder when dane.RemoveOrder is set, otherwise to MakeOrder. After
        /// creation, WithoutStockOnWarehouse without Kompletacja forces false with a blocking
        /// event, even when MakeOrder succeeded. Otherwise a successful order with MakeRW runs
        /// AddRW. The removal and RW paths both set IsUpdateShopStatus to false.
        /// </summary>
        public bool Dodaj(Dane dane, lormeVan.Set.Kontrahent.Adres adrDostawy)
        {
            ErrMsg = string.Empty;
            bool result = true;
            if (dane.RemoveOrder)
            {
                result = RemoveOrder(dane, adrDostawy);
                dane.IsUpdateShopStatus = false;
                if (result)
                    EventID = (int)EventIdEnum.ZamowienieUsuniete;
                else
                    EventID = (int)EventIdEnum.ZamowienieNieUsuniete;
            }
            else
            {
                result = MakeOrder(dane, adrDostawy);
                if (dane.WithoutStockOnWarehouse && !dane.Kompletacja)
                {
                    EventID = (int)EventIdEnum.BlokadaImportuBrakuTowaru;
                    ErrMsg = $"Zamówienie: *{dane.NrShop}* . Włączono blokadę importu zamówień z powodu braku towaru.";
                    result = false;
                }
                else if (dane.MakeRW && result)
                {
                    result = AddRW(dane.Id, dane.NrPelnyOryg);
                    dane.IsUpdateShopStatus = false;
                    if (result)
                        EventID = 9;
                    else
                        EventID = 10;
                }
            }
            return result;
        }
    }
}
