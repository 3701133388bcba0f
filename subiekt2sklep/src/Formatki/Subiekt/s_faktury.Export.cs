/*
 * Exports the ERP documents in lDocuments to web shops, printing, e-mailing or sending each one,
 * and records the outcome per document. After opening the ERP connection through Fabryka and, when
 * enabled, deleting the dok_usuniete rows listed in lRemove, it configures one IFaktura for
 * printing and flags. It then groups the documents by their positive ShopOrderId and builds a
 * Produkty, Webserwis and zamowienia exporter for each group. Each document then goes down one
 * path picked by the email-only settings, docExport and the group's typWebserwisu. Every
 * successful send writes an eksport_faktur mark, and often a wyslane log row, through one shared
 * ralrotro context. Each document also adds an entry to raport and report, writes to the event log
 * and reports progress to the BackgroundWorker.
 */
using bralaVik.Cryptography;
using bralaVik.Helpers.New;
using bralaVik.Rejestry.Helpers;
using bralaVik.web;
using bralaVik.zam.Eksport;
using lormeVan.Get.Query;
using lormeVan.Set;
using lormeVan.Set.Connection;
using lormeVan.Set.Faktury;
using emoToolKit.ERP.raporty.faktury;
using emoToolKit.Eksport;
using emoToolKit.Eksport.Interface;
using emoToolKit.Eksport.Interface.Documents;
using subiekt2sklep.model;
using subiekt2sklep.Formatki.Sklep;
using Message = lormeVan.Set.Faktury.Message;
using Delivery = subiekt2sklep.model.Delivery;
using statusy = subiekt2sklep.model.statusy;
using zamowienia = emoToolKit.Eksport.zamowienia;
using Telerik.WinControls.UI;
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Diagnostics;
using System.Collections.Generic;

namespace subiekt2sklep.Formatki.Subiekt
{
	public partial class s_faktury : RadForm
	{
		public void Export(BackgroundWorker bw)
		{
			// Any failure during setup or outside the per-document handler ends here in the outer
			// catch, which logs it and returns normally.
			try
			{
				// connStrEmo is read once here and later drives the ralrotro context in which every
				// export mark and log row is written.
				string connStrEmo = Form1.GetConnStr(Form1.ralrotroBD, 10);
				// report is replaced on every run, so it holds only this run's entries even when
				// the run stops early.
				report = new List<ReportInvoice>();
				// count is used only as the denominator of the progress messages; current is
				// 1-based.
				int count = lDocuments.Count;
				int current = 1;
				// IdProgramu must be settled before Fabryka.GetConn and Fabryka.GetInvoice below,
				// because both pick their implementation from it.
				if (new DbConfigParameters().IsNavireo)
				{
					IdProgramu = 6;
				}
				using (iConnection conn = Fabryka.GetConn(IdProgramu))
				{
					// GUID gets a fresh value only when uProdukty.OnlyOneConnection is set;
					// otherwise it is an empty string.
					conn.Dane = new Wejcie
					{
						AppConfig = new DbConfigParameters(),
						DefaultConfig = new DbConfigParametersDefault(),
						IdUstawienia = IdUstawienia,
						UrlAPI = UrlAPI,
						GUID = (uProdukty.OnlyOneConnection ? Guid.NewGuid().ToString() : string.Empty)
					};
					// If the connection does not open, the method returns with report empty,
					// without any log entry.
					if (!conn.Open())
					{
						return;
					}
					SqlCommand sqlCommand = null;
					// The stored-procedure command is built and prepared only when IdProgramu is
					// 1. The flag step near the end uses it only under that same condition, so in
					// other modes it stays null and is never touched.
					if (IdProgramu == 1)
					{
						sqlCommand = new SqlCommand("[SP_INSERT_NOPERATION_HISTORY]", (SqlConnection)conn.Dane.Conn);
						sqlCommand.CommandType = CommandType.StoredProcedure;
						sqlCommand.Parameters.Add("@exr_PodmiotId", SqlDbType.Int);
						sqlCommand.Parameters.Add("@exr_RekordId", SqlDbType.Int);
						sqlCommand.Parameters.Add("@exr_BazaTyp", SqlDbType.Int);
						sqlCommand.Parameters.Add("@exr_OperatorId", SqlDbType.Int);
						sqlCommand.Parameters.Add("@exr_OperacjaId", SqlDbType.VarChar, 1000);
						sqlCommand.Prepare();
					}
					Raport raport = new Raport();
					string erpDatabase = Form1.GetERPDatabase();
					// Removed-document rows are deleted only when UsunFaktury is on and
					// MarketPlace is off. Each RemoveDoc deletes every dok_usuniete row with its
					// du_Id, one SingleDelete per entry.
					if (UsunFaktury && !MarketPlace)
					{
						new zamowienia("ps", IdUstawienia, uWebserwis, uProdukty, Form1.GetConnStr(Form1.ralrotroBD, 10), null);
						using (ralrotro removedContext = new ralrotro(Form1.GetConnStr(Form1.ralrotroBD, 10)))
						{
							foreach (RemoveDoc removeDoc in lRemove)
							{
								List<dok_usuniete> removed = removedContext.dok_usuniete.Where(m => m.du_Id == removeDoc.du_Id).ToList();
								DbContextExtensions.SingleDelete<List<dok_usuniete>>(removedContext, removed);
							}
						}
					}
					// faktura shares the open connection and its transaction, so its PrintInvoice,
					// SetPZ and AddFlag calls work in the same session as conn.
					IFaktura faktura = Fabryka.GetInvoice(IdProgramu);
					faktura.Conn = conn.Dane.Conn;
					faktura.UrlAPI = UrlAPI;
					faktura.Trans = conn.Dane.Trans;
					faktura.Dane = new Wejcie
					{
						AppConfig = new DbConfigParameters(),
						DefaultConfig = new DbConfigParametersDefault(),
						IdUstawienia = IdUstawienia
					};
					DbConfigParameters dbConfigParameters = new DbConfigParameters();
					// The credentials are stored encrypted and passed through CryptoDES.Decrypt.
					// SecondDatabaseName, when not empty, takes priority over DatabaseName.
					faktura.ConnectionInfo = new lormeVan.Set.Zamowienia.ConnectionInfo
					{
						AppPassword = CryptoDES.Decrypt(dbConfigParameters.AppPassword),
						AppUserName = CryptoDES.Decrypt(dbConfigParameters.AppUserName),
						DatabaseName = (string.IsNullOrEmpty(dbConfigParameters.SecondDatabaseName) ? dbConfigParameters.DatabaseName : dbConfigParameters.SecondDatabaseName),
						IsWindowsAuthentication = dbConfigParameters.IsWindowsAuthentication,
						Password = CryptoDES.Decrypt(dbConfigParameters.Password),
						Server = dbConfigParameters.Server,
						UserName = CryptoDES.Decrypt(dbConfigParameters.UserName),
						Przekazano = true
					};
					// These settings are copied into locals once per run. invoiceSeries can be set
					// to 1 by some shop branches below, and that value then stays for every later
					// document in the same run.
					int changeShopStatus = uProdukty.ChangeShopStatus;
					int pracownik = uProdukty.Pracownik;
					int invoiceSeries = uProdukty.InvoiceSeries;
					bool addInvoice = uProdukty.AddInvoice;
					bool disableModel = uProdukty.DisableModel;
					// newStatus becomes the ZrodloDokumentuId of proforma exports. A setting value
					// of -1 is replaced with the text "Sklep"; any other value is used as its
					// string form, for example 3 becomes "3".
					string newStatus = uProdukty.ExportDomyslnyKanalSprzedazy.ToString();
					if (uProdukty.ExportDomyslnyKanalSprzedazy.ToString() == "-1")
					{
						newStatus = "Sklep";
					}
					// This one context, built from connStrEmo, carries all delivery lookups, SQL
					// queries for PZ lines, order-number lookups and the export marks and logs for
					// the whole run.
					using (ralrotro ralrotro = new ralrotro(connStrEmo))
					{
						// The delivery list for the current IdUstawienia is loaded once and reused
						// to map each document's SposobDostawy to a shop delivery id.
						List<Delivery> deliveries = (from x in ralrotro.Deliveries
							where x.delivery_Setting == IdUstawienia
							select x).ToList();
						// Only documents with a ShopOrderId above zero produce a key, and each
						// distinct value appears once. Documents without a positive ShopOrderId
						// are not visited by the loops below.
						foreach (int shopKey in (from m in lDocuments
							where m.ShopOrderId > 0
							group m by (int)m.ShopOrderId.GetValueOrDefault() into m
							select m.Key).ToList())
						{
							Produkty produkty = uProdukty;
							Webserwis webserwis = uWebserwis;
							// Keys come only from positive ShopOrderId values, so each group gets
							// its own Produkty and Webserwis read for that key. The uProdukty and
							// uWebserwis values are kept only as the starting values.
							if (shopKey > 0)
							{
								produkty = new Produkty(Form1.GetConnStr(Form1.ralrotroBD, 10), "ps", IdUstawienia, shopKey);
								webserwis = new Webserwis(Form1.GetConnStr(Form1.ralrotroBD, 10), "ps", IdUstawienia, shopKey);
							}
							// typWebserwisu chooses which export path each document of this group
							// takes further down.
							string typWebserwisu = webserwis.typWebserwisu;
							zamowienia exporter = new zamowienia("ps", IdUstawienia, webserwis, produkty, Form1.GetConnStr(Form1.ralrotroBD, 10), null);
							// Within a group, documents are handled in ascending dok_Id order.
							foreach (Documents document in from m in lDocuments
								where m.ShopOrderId == shopKey
								orderby m.dok_Id
								select m)
							{
								// Cancellation is checked before each document. Returning here
								// leaves all using blocks, so the contexts and connection are
								// disposed and report keeps the entries made so far.
								if (bw.CancellationPending)
								{
									return;
								}
								// Any exception inside one document is caught below. It is logged,
								// the document gets no report entry, and the loop moves on to the
								// next document.
								try
								{
									// SK is cleared before GetDocumentSK is called. The value is
									// then stored as eksz_SK in every eksport_faktur mark written
									// for this document.
									document.SK = string.Empty;
									document.SK = GetDocumentSK(document);
									// Print templates are those whose c_Kod matches the document
									// type code and whose c_Nazwa matches its payment method.
									// GetWzorce then narrows them by PaymentId, with 0 used when
									// it is null.
									List<WzorzecWydruku> wzorce = lWzorce.Where(m => m.c_Kod.Equals(document.TypKod) && m.c_Nazwa.Equals(document.PaymentMethod)).ToList();
									List<WzorzecWydruku> list = sklep_invoice.GetWzorce(wzorce, document.PaymentId.GetValueOrDefault());
									Message printResult = null;
									// docExport is the first export setting whose doce_Document
									// equals dok_TypEksport, or null when none matches. Its Email,
									// Export and ChangeFlag values steer the steps below.
									documents_export docExport = lDocExport.Where(m => m.doce_Document.Equals(document.dok_TypEksport)).FirstOrDefault();
									bool printable = document.TypTekst == "Faktura VAT" || document.TypTekst.Contains("Faktura VAT") || document.TypTekst == "Paragon" || document.TypTekst == "Paragon Wewnętrzny" || document.TypTekst == "Faktura proforma";
									// A document is printed when its type text is one of the
									// printable ones, or when its export setting asks for e-mail
									// or export. When neither applies, printResult stays null.
									if (printable || (docExport != null && (docExport.doce_Email.GetValueOrDefault() || docExport.doce_Export.GetValueOrDefault())))
									{
										// IsDetal gets 2 for any type text containing "Faktura
										// VAT", 4 for "Paragon Wewnętrzny" when IdProgramu is 2 or
										// 7, and 0 otherwise.
										int docType = (document.TypTekst.Contains("Faktura VAT") ? 2 : 0);
										if (IdProgramu == 2 || IdProgramu == 7)
										{
											if (document.TypTekst == "Paragon Wewnętrzny")
											{
												docType = 4;
											}
										}
										printResult = faktura.PrintInvoice(new IvoicePrintInput
										{
											IsCorrectionDocument = document.dok_Typ == 6,
											IdDokumentu = document.dok_Id,
											WybranyWzorzec = list,
											IsDetal = docType,
											IsOrder = document.TypTekst.Contains("Faktura Proforma")
										});
									}
									// Both records start as not sent and not successful. Later
									// steps only switch flags to true or set messages, and the
									// report item is finally copied from orderEntry.
									ReportInvoice reportItem = new ReportInvoice
									{
										Id = document.dok_Id,
										Kontrahent = (string.IsNullOrEmpty(document.adrh_NazwaPelna) ? string.Empty : document.adrh_NazwaPelna),
										Komunikat = "",
										Numer = document.dok_NrPelny,
										Send = false,
										SendEmail = false,
										Result = false
									};
									zamowienie orderEntry = new zamowienie();
									orderEntry.Identyfikator = document.dok_Id;
									orderEntry.Adres_nazwa = (string.IsNullOrEmpty(document.adrh_NazwaPelna) ? string.Empty : document.adrh_NazwaPelna);
									orderEntry.Numer = document.dok_NrPelny.ToString();
									orderEntry.Wyslano = false;
									orderEntry.Odebrano = false;
									orderEntry.Uwagi = document.Uwagi;
									// Email-only mode applies to an exact "Faktura VAT" with
									// SendOnlyEmail, or to any type containing "Paragon" with
									// SendOnlyReceiptEmail. In this mode the document is only
									// mailed to kh_Email and never sent to the shop, and no flag
									// is set.
									if ((SendOnlyEmail && document.TypTekst == "Faktura VAT") || (SendOnlyReceiptEmail && document.TypTekst.Contains("Paragon")))
									{
										reportItem.SendEmail = true;
										// Only a successful print produces a PDF to mail. Without
										// it, the print message becomes the report message.
										if (printResult.Result)
										{
											orderEntry.Wyslano = true;
											string failureReason = string.Empty;
											if (!SendEmail(printResult.ContentFile, document.dok_NrPelny, document.dok_WartBrutto, document.dok_Waluta, document.kh_Email, ref failureReason))
											{
												orderEntry.Odebrano = false;
												orderEntry.Msg = failureReason;
											}
											else
											{
												orderEntry.Odebrano = true;
												orderEntry.Msg = "Prawidłowo wyeksportowano dokument";
												reportItem.Result = true;
												// The export mark is written with SingleMerge keyed
												// on the document, so exporting the same document
												// again updates its mark instead of adding a second
												// one.
												DbContextExtensions.SingleMerge<eksport_faktur>(ralrotro, new eksport_faktur
												{
													eksz_Data = DateTime.Now,
													eksz_Eksport = false,
													eksz_Id = document.dok_Id,
													eksz_SK = document.SK,
													eksz_Sklep = IdUstawienia
												});
											}
										}
										else
										{
											orderEntry.Msg = printResult.Msg;
										}
										reportItem.Komunikat = orderEntry.Msg;
									}
									else
									{
										// emailSent has three states: null means no mail was
										// attempted, and true or false give the result of the last
										// SendEmail call.
										bool? emailSent = null;
										// Mail is sent here only when the export setting asks for
										// e-mail and a PDF was printed successfully.
										if (docExport != null && docExport.doce_Email.GetValueOrDefault() && printResult != null && printResult.Result)
										{
											orderEntry.Wyslano = true;
											List<MultipleEmail> emails = multipleEmails.Where(m => m.DocumentId == document.dok_Id).ToList();
											string failureReason = string.Empty;
											if (emails != null && emails.Count > 0)
											{
												// Each extra address for the document gets the PDF.
												// failureReason is shared by reference, and
												// emailSent keeps only the latest result.
												foreach (MultipleEmail multipleEmail in emails)
												{
													emailSent = SendEmail(printResult.ContentFile, document.dok_NrPelny, document.dok_WartBrutto, document.dok_Waluta, multipleEmail.Email, ref failureReason);
												}
											}
											// The contact's own kh_Email is mailed last in every
											// case, so its result alone decides success. For
											// example, a failed extra address followed by a
											// successful kh_Email still counts as exported.
											emailSent = SendEmail(printResult.ContentFile, document.dok_NrPelny, document.dok_WartBrutto, document.dok_Waluta, document.kh_Email, ref failureReason);
											if (emailSent == false)
											{
												orderEntry.Odebrano = false;
												orderEntry.Msg = failureReason;
											}
											else
											{
												orderEntry.Odebrano = true;
												orderEntry.Msg = "Prawidłowo wyeksportowano dokument";
												reportItem.Result = true;
												DbContextExtensions.SingleMerge<eksport_faktur>(ralrotro, new eksport_faktur
												{
													eksz_Data = DateTime.Now,
													eksz_Eksport = false,
													eksz_Id = document.dok_Id,
													eksz_SK = document.SK,
													eksz_Sklep = IdUstawienia
												});
											}
										}
										// doce_Export == false is false for a null flag, so a
										// missing or null export setting goes on to the shop
										// export in the else branch. Only an explicit false stops
										// it.
										if (docExport != null && docExport.doce_Export == false)
										{
											// When export is switched off and no mail was
											// attempted, the document is reported with a
											// missing-PDF message. When a mail was attempted, its
											// own message stays.
											if (!emailSent.HasValue)
											{
												reportItem.Send = false;
												orderEntry.Odebrano = false;
												orderEntry.Msg = "Brak wysłanego PDF dokumentu";
											}
										}
										else
										{
											reportItem.Send = true;
											// Proforma documents for the service types listed here
											// are sent as full shop orders. A dok is built with
											// header, addresses, custom fields and lines, and
											// passed to exporter.Export.
											if ((typWebserwisu == "" || typWebserwisu == "" || typWebserwisu == "" || typWebserwisu == "prestashop_1_5" || typWebserwisu == "") && document.TypTekst == "Faktura Proforma")
											{
												dok dokument = new dok
												{
													WartoscBrutto = document.dok_WartBrutto,
													Data = document.dok_DataWyst.ToShortDateString(),
													DataRz = document.dok_DataWyst.ToString("dd-MM-yyyy"),
													Id = document.dok_Id,
													SumaNetto = document.dok_WartNetto.ToString(),
													Suma = document.dok_WartBrutto,
													Numer = document.dok_NrPelny.ToString(),
													Status = 0
												};
												// The shop status of the created order stays 0
												// unless ChangeShopStatus is positive.
												if (changeShopStatus > 0)
												{
													dokument.Status = changeShopStatus;
												}
												dokument.KluczObcy = document.ShopOrderId.GetValueOrDefault().ToString();
												dokument.SumaVat = document.dok_WartVat.ToString();
												dokument.Typ = document.dok_Typ.ToString();
												dokument.F_KluczObcy = document.kh_Pole8.ToString();
												dokument.F_Symbol = document.kh_Symbol.ToString();
												dokument.F_Mail = document.kh_Email;
												dokument.F_Telefon = document.Telefon;
												dokument.PlatnoscDni = document.fp_Termin.GetValueOrDefault();
												dokument.PlatnoscTekst = (document.fp_Nazwa ?? string.Empty);
												dokument.Waluta = document.dok_Waluta.ToString();
												dokument.Kurs = document.dok_CenyKurs;
												dokument.Uwaga = document.Uwagi;
												dokument.ZrodloDokumentuId = newStatus;
												if (!string.IsNullOrEmpty(document.SposobDostawy))
												{
													dokument.Dok_DostawaTekst = document.SposobDostawy;
												}
												// The delivery name is matched to SposobDostawy
												// after both go through ToLower and Utf8Engl. A
												// matching row with a non-blank delivery_ShopCode
												// sets Dok_DostawaId. A code that is not an integer
												// makes int.Parse throw, which ends this document in
												// the per-document catch.
												if (deliveries != null && deliveries.Count() > 0 && !string.IsNullOrWhiteSpace(document.SposobDostawy))
												{
													Delivery delivery = deliveries.Where(m => m.delivery_Name.ToLower().Utf8Engl().Equals(document.SposobDostawy.ToLower().Utf8Engl())).FirstOrDefault();
													if (delivery != null && !string.IsNullOrWhiteSpace(delivery.delivery_ShopCode))
													{
														dokument.Dok_DostawaId = int.Parse(delivery.delivery_ShopCode);
													}
												}
												// The Faktura and Platnik addresses carry the same
												// buyer data, with the country set to "PL" when
												// adrh_Kraj is empty. Only the Platnik address gets
												// the first-name and surname split.
												dokument.Adresy.Add(new adres
												{
													Typ = "Faktura",
													Id = dokument.Id,
													Dokument = dokument.Numer,
													Nazwa = document.adrh_NazwaPelna,
													Kraj = ((!string.IsNullOrEmpty(document.adrh_Kraj)) ? document.adrh_Kraj : "PL"),
													Ulica = document.adrh_Ulica,
													Kod = document.adrh_Kod,
													Miasto = document.adrh_Miejscowosc,
													NIP = document.adrh_NIP,
													Numer = string.Empty,
													Lokal = string.Empty,
													Company = document.adrh_NIP != string.Empty
												});
												adres adres = new adres
												{
													Typ = "Platnik",
													Id = dokument.Id,
													Dokument = dokument.Numer,
													Nazwa = document.adrh_NazwaPelna,
													Kraj = ((!string.IsNullOrEmpty(document.adrh_Kraj)) ? document.adrh_Kraj : "PL"),
													Ulica = document.adrh_Ulica,
													Kod = document.adrh_Kod,
													Miasto = document.adrh_Miejscowosc,
													NIP = document.adrh_NIP,
													Numer = string.Empty,
													Lokal = string.Empty,
													Company = document.adrh_NIP != string.Empty
												};
												if (string.IsNullOrEmpty(document.adrh_NIP))
												{
													// For private buyers the first word becomes Imie and
													// the rest becomes Nazwisko.
													string[] array = document.adrh_NazwaPelna.Split(' ');
													// A single-word name such as "Kowalski" is not
													// split, so Imie and Nazwisko stay unset. "Jan Maria
													// Kowalska" gives Imie "Jan" and Nazwisko "Maria
													// Kowalska".
													if (array.Length > 1)
													{
														adres.Imie = array[0];
														adres.Nazwisko = document.adrh_NazwaPelna.Substring(adres.Imie.Length).Trim();
													}
												}
												dokument.Adresy.Add(adres);
												// The first MiejsceDostawy whose DocumentId matches
												// the document supplies a delivery address. Without
												// one, the fallback after this block may still add a
												// delivery address from the Dostawa fields.
												MiejsceDostawy miejsceDostawy = lMiejsceDostawy.Where(p => p.DocumentId == document.dok_Id).FirstOrDefault();
												if (miejsceDostawy != null)
												{
													string nr_Domu = string.Empty;
													string kod = string.Empty;
													string miasto = string.Empty;
													string nazwa = string.Empty;
													// With a street present, the street line is the
													// street followed directly by the house number, plus
													// a slash and the unit when both exist; nazwa takes
													// the place name. Without a street, nr_Domu stays
													// empty and the Linia1 and Linia2 fallback below
													// fills it.
													if (!string.IsNullOrEmpty(miejsceDostawy.Ulica))
													{
														if (!string.IsNullOrEmpty(miejsceDostawy.NrDomu) && !string.IsNullOrEmpty(miejsceDostawy.NrLokalu))
														{
															nr_Domu = string.Format("{0}{1}/{2}", miejsceDostawy.Ulica, miejsceDostawy.NrDomu, miejsceDostawy.NrLokalu);
														}
														else if (!string.IsNullOrEmpty(miejsceDostawy.NrDomu))
														{
															nr_Domu = string.Format("{0}{1}", miejsceDostawy.Ulica, miejsceDostawy.NrDomu);
														}
														else
														{
															nr_Domu = miejsceDostawy.Ulica;
														}
														nazwa = miejsceDostawy.Nazwa;
													}
													if (!string.IsNullOrEmpty(miejsceDostawy.KodPocztowy))
													{
														kod = miejsceDostawy.KodPocztowy;
													}
													if (!string.IsNullOrEmpty(miejsceDostawy.Miejscowosc))
													{
														miasto = miejsceDostawy.Miejscowosc;
													}
													// When no town is given, the first space-separated
													// token of Linia3, or of Linia2 when Linia3 is
													// empty, is used as the postal code, and the rest
													// becomes the town. For example, Linia3 "00-950
													// Warszawa PL" with an empty Kraj gives kod "00-950"
													// and miasto "Warszawa".
													if (string.IsNullOrEmpty(miasto))
													{
														if (!string.IsNullOrEmpty(miejsceDostawy.Linia3))
														{
															string[] array2 = miejsceDostawy.Linia3.Split(' ');
															if (array2.Length != 0)
															{
																kod = array2[0];
																if (!string.IsNullOrWhiteSpace(kod))
																{
																	// This Replace changes Linia3 on the MiejsceDostawy
																	// object in lMiejsceDostawy itself, not on a copy.
																	// Later reads of the same object see the shortened
																	// text.
																	miejsceDostawy.Linia3 = miejsceDostawy.Linia3.Replace(kod, string.Empty);
																}
																miasto = (string.IsNullOrEmpty(miejsceDostawy.Kraj) ? miejsceDostawy.Linia3 : miejsceDostawy.Linia3.Replace(miejsceDostawy.Kraj, string.Empty)).Replace("PL", string.Empty).Trim();
															}
														}
														else if (!string.IsNullOrEmpty(miejsceDostawy.Linia2))
														{
															string[] array3 = miejsceDostawy.Linia2.Split(' ');
															if (array3.Length != 0)
															{
																kod = array3[0];
																miasto = (string.IsNullOrEmpty(miejsceDostawy.Kraj) ? miejsceDostawy.Linia2.Replace(kod, string.Empty) : miejsceDostawy.Linia2.Replace(kod, string.Empty).Replace(miejsceDostawy.Kraj, string.Empty)).Trim();
															}
														}
													}
													// Without a street, the name and street come from
													// the free-form lines. If Nazwa is empty or equals
													// Linia1 ignoring case and spaces, Linia1 is the
													// name and Linia2 the street; otherwise Nazwa stays
													// the name and Linia1 becomes the street.
													if (string.IsNullOrEmpty(nr_Domu))
													{
														if (string.IsNullOrEmpty(miejsceDostawy.Nazwa) || miejsceDostawy.Nazwa.Trim().ToLower() == miejsceDostawy.Linia1.ToLower().Trim())
														{
															nazwa = miejsceDostawy.Linia1;
															nr_Domu = miejsceDostawy.Linia2;
														}
														else
														{
															nazwa = miejsceDostawy.Nazwa;
															nr_Domu = miejsceDostawy.Linia1;
														}
													}
													// Name fallback order is the place name, then
													// DostawaNazwa, then the buyer's full name.
													if (string.IsNullOrEmpty(nazwa) && !string.IsNullOrEmpty(document.DostawaNazwa))
													{
														nazwa = document.DostawaNazwa;
													}
													if (string.IsNullOrEmpty(nazwa) && string.IsNullOrEmpty(document.DostawaNazwa))
													{
														nazwa = document.adrh_NazwaPelna;
													}
													adres adresDostawy = new adres
													{
														Typ = "Dostawa",
														Id = dokument.Id,
														Dokument = dokument.Numer,
														Nazwa = nazwa,
														Kraj = (string.IsNullOrEmpty(miejsceDostawy.Kraj) ? "PL" : miejsceDostawy.Kraj),
														Ulica = nr_Domu,
														Kod = kod,
														Miasto = miasto.Replace("PL", string.Empty),
														NIP = string.Empty,
														Numer = string.Empty,
														Lokal = string.Empty,
														Company = false
													};
													// The delivery recipient's name is split into first
													// name and surname only for buyers without a NIP, in
													// the same way as the Platnik address.
													if (string.IsNullOrEmpty(document.adrh_NIP))
													{
														string[] array4 = adresDostawy.Nazwa.Split(' ');
														if (array4.Length > 1)
														{
															adresDostawy.Imie = array4[0];
															adresDostawy.Nazwisko = adresDostawy.Nazwa.Substring(adresDostawy.Imie.Length).Trim();
														}
													}
													dokument.Adresy.Add(adresDostawy);
												}
												// A count of exactly 2 means only the Faktura and
												// Platnik addresses exist, so no delivery place was
												// found above. The document's own Dostawa fields
												// then supply the delivery address when DostawaNazwa
												// is set.
												if (dokument.Adresy.Count == 2 && !string.IsNullOrEmpty(document.DostawaNazwa))
												{
													dokument.Adresy.Add(new adres
													{
														Typ = "Dostawa",
														Id = dokument.Id,
														Dokument = dokument.Numer,
														Nazwa = document.DostawaNazwa,
														Kraj = (string.IsNullOrEmpty(document.DostawaKraj) ? "PL" : document.DostawaKraj),
														Ulica = document.DostawaUlica,
														Kod = document.DostawaKod,
														Miasto = document.DostawaMiejscowosc,
														NIP = document.DostawaNIP,
														Numer = string.Empty,
														Lokal = string.Empty,
														Company = document.DostawaNIP != string.Empty
													});
												}
												// Only fields with a non-empty value are added.
												// Dictionary.Add throws on a repeated field name,
												// which sends the document to the per-document
												// catch.
												Dictionary<string, string> dictionary = new Dictionary<string, string>();
												foreach (AdditionalField additionalField in polaDodatkowe.Where(m => m.OrderID == document.dok_Id))
												{
													if (!string.IsNullOrEmpty(additionalField.wartosc))
													{
														dictionary.Add(additionalField.pole, additionalField.wartosc);
													}
												}
												// With NumberZKField1 on, the ERP full number is
												// added as "Numer zewnętrzny" unless an additional
												// field already supplied that key.
												if (!dictionary.ContainsKey("Numer zewnętrzny") && uProdukty.NumberZKField1)
												{
													dictionary.Add("Numer zewnętrzny", document.dok_NrPelny);
												}
												dokument.CustomFields = dictionary;
												// This replaces the numeric type string set earlier
												// with the type text, so the exporter receives the
												// text.
												dokument.Typ = document.TypTekst.ToString();
												dokument.Dok_Magazyn = document.dok_MagId.ToString();
												dokument.NumerZewnetrzny = document.NumerZewnetrzny;
												DataTable dataTable = new DataTable();
												// The line query is the DOKUMENTY_ELEMENTY template
												// for IdProgramu, filled with IdUstawienia, the
												// document id and the product location setting in
												// that order. It runs on a fresh connection from
												// Form1.GetConnStr(10).
												new SqlDataAdapter(string.Format(ConfigurationManager.GetWartosc(IdProgramu, "DOKUMENTY_ELEMENTY"), IdUstawienia, document.dok_Id, uProdukty.ProduktyLokalizacja), Form1.GetConnStr(10)).Fill(dataTable);
												decimal sumaNetto = default(decimal);
												decimal sumaBrutto = default(decimal);
												bool przeliczono = false;
												List<emoToolKit.ERP.baza.zamowienia.Lines> lines = new List<emoToolKit.ERP.baza.zamowienia.Lines>();
												foreach (DataRow row in dataTable.Rows)
												{
													dok_line line = new dok_line();
													if (disableModel)
													{
														line.SymbolRodzica = string.Empty;
													}
													else
													{
														line.SymbolRodzica = row["ElementModelSymbol"].ToString();
													}
													decimal bruttoPoRabacie = default(decimal);
													decimal cenaProznosciowa = default(decimal);
													decimal cenaRabat = default(decimal);
													decimal stawkaVat = default(decimal);
													// Each TryParse leaves 0 when the column cannot be
													// parsed. When all three prices end up equal, for
													// example all 0, the line is not recomputed.
													decimal.TryParse(row["CenaZakProznosciowa"].ToString(), out cenaProznosciowa);
													decimal.TryParse(row["Rabat"].ToString(), out cenaRabat);
													decimal.TryParse(row["BruttoPoRabacie"].ToString(), out bruttoPoRabacie);
													decimal.TryParse(row["Vat"].ToString(), out stawkaVat);
													line.Ilosc = Convert.ToDecimal(row["Ilosc"].ToString());
													// A line is recomputed only when IdProgramu is 1 and
													// the Rabat price differs from both
													// CenaZakProznosciowa and BruttoPoRabacie. The
													// CenyBrutto column decides whether Rabat is used as
													// the net or the gross price.
													if (IdProgramu == 1 && cenaRabat != cenaProznosciowa && cenaRabat != bruttoPoRabacie)
													{
														int cenyBrutto = 0;
														int.TryParse(row["CenyBrutto"].ToString(), out cenyBrutto);
														if (cenyBrutto == 1)
														{
															// Example with Rabat 100 and Vat 23: if CenyBrutto
															// is 1, CenaBrutto = round(100 × 1.23, 2) = 123.00
															// and CenaNetto = 100; otherwise CenaBrutto = 100
															// and CenaNetto = round(100 / 1.23, 2) = 81.30.
															line.CenaBrutto = Math.Round(cenaRabat * (decimal.One + stawkaVat / new decimal(100)), 2);
															line.CenaNetto = cenaRabat;
														}
														else
														{
															line.CenaBrutto = cenaRabat;
															line.CenaNetto = Math.Round(cenaRabat / (decimal.One + stawkaVat / new decimal(100)), 2);
														}
														line.CenaZakupu = Convert.ToDecimal(row["CenaZakupu"].ToString());
														// Line values are the rounded unit prices times the
														// quantity, without rounding again. With Ilosc 2 and
														// the second case above they are 162.60 net and 200
														// gross.
														line.WartoscNetto = line.CenaNetto * line.Ilosc;
														line.Wartosc = line.CenaBrutto * line.Ilosc;
														// Every line adds to the totals. A recomputed
														// line also marks the totals for replacement.
														sumaBrutto += line.Wartosc;
														sumaNetto += line.WartoscNetto;
														przeliczono = true;
													}
													else
													{
														// Lines that are not recomputed take their prices
														// and values from the query as they are. The
														// WartoscVAT column becomes Wartosc, the gross value
														// that is added to sumaBrutto.
														line.CenaBrutto = Convert.ToDecimal(row["CenaBrutto"].ToString());
														line.CenaNetto = Convert.ToDecimal(row["CenaNetto"].ToString());
														line.CenaZakupu = Convert.ToDecimal(row["CenaZakupu"].ToString());
														line.WartoscNetto = Convert.ToDecimal(row["Wartosc"].ToString());
														line.Wartosc = Convert.ToDecimal(row["WartoscVAT"].ToString());
														sumaBrutto += line.Wartosc;
														sumaNetto += line.WartoscNetto;
													}
													// int.Parse and Convert.ToDecimal throw on empty or
													// non-numeric columns, which ends this document in
													// the per-document catch.
													line.Dokument = int.Parse(row["DokumentId"].ToString());
													// The location is set only when the catalog index is
													// not empty and is not the placeholder text
													// "nieokreślony".
													if (!string.IsNullOrEmpty(row["DokumentIndeksKatalogowy"].ToString()) && row["DokumentIndeksKatalogowy"].ToString() != "nieokreślony")
													{
														line.Lokalizacja = row["DokumentIndeksKatalogowy"].ToString();
													}
													line.Waga = Convert.ToDecimal(row["Waga"].ToString());
													// A row whose Kod equals the SKU of a delivery-cost
													// entry with a name is sent with the symbol
													// "Koszty". Its name also fills Dok_DostawaTekst
													// when no delivery text was set from SposobDostawy.
													KosztyDostawy kosztyDostawy = lKosztyDostawy.Where(m => m.SKU.Equals(row["Kod"])).FirstOrDefault();
													if (kosztyDostawy != null && !string.IsNullOrEmpty(kosztyDostawy.Name))
													{
														line.Symbol = "Koszty";
														line.Nazwa = kosztyDostawy.Name.Trim();
														if (string.IsNullOrEmpty(dokument.Dok_DostawaTekst))
														{
															dokument.Dok_DostawaTekst = kosztyDostawy.Name.Trim();
														}
													}
													else
													{
														line.Symbol = row["Kod"].ToString();
													}
													line.Vat = 0;
													// VatW is the WartoscVat column divided by 100, and
													// VatS is the rate column with a percent sign added,
													// for example "23%".
													line.VatW = Convert.ToDecimal(row["WartoscVat"].ToString()) / new decimal(100);
													line.VatS = row["StawkaVat"].ToString() + "%";
													line.Nazwa = row["Towar"].ToString();
													line.Opis = row["Indeks"].ToString();
													line.Jms = row["JednPodPodst"].ToString();
													line.EAN = row["Ean"].ToString();
													line.Rabat = row["Rabat"].ToString();
													dokument.Linie.Add(line);
													// This parallel list, with gross price, quantity and
													// symbol, is what orderLog.Dodaj records after a
													// successful export.
													lines.Add(new emoToolKit.ERP.baza.zamowienia.Lines
													{
														Price = line.CenaBrutto,
														Produkt = 0L,
														Qty = line.Ilosc,
														SKU = line.Symbol
													});
												}
												// Totals are replaced only when at least one line
												// was recomputed and the net sum is positive.
												// Otherwise the header values from the ERP stay.
												if (przeliczono && sumaNetto > decimal.Zero)
												{
													dokument.SumaNetto = sumaNetto.ToString();
													dokument.Suma = sumaBrutto;
													dokument.SumaVat = (sumaBrutto - sumaNetto).ToString();
												}
												// The exporter gets no BackgroundWorker, so progress
												// comes only from this method's own ReportProgress.
												if (exporter.Export((BackgroundWorker)null, dokument, new zamowienia.Dane
												{
													Attribut2Description = uProdukty.Attribut2Description,
													EnableUrlEncode = uProdukty.EnableUrlEncode
												}))
												{
													orderEntry.Wyslano = true;
													orderEntry.Odebrano = true;
													orderEntry.Msg = "Prawidłowo wyeksportowano dokument";
													// After a successful export, the order log row
													// stores the shop's order id from
													// exporter.ExportOrderId together with the status
													// and total that were sent. Dodaj then writes it
													// with its lines.
													emoToolKit.ERP.baza.zamowienia orderLog = new emoToolKit.ERP.baza.zamowienia
													{
														ConnStrEmo = connStrEmo,
														Lz_data = DateTime.Now,
														Lz_numersklepu = string.Empty,
														Lz_sklep = IdUstawienia,
														Lz_zamowienie = document.dok_Id,
														Lz_email = document.kh_Email,
														Lz_wyslano = true,
														lz_Paczkomat = string.Empty,
														Lz_dostawa = string.Empty,
														Lz_Platnosc = dokument.PlatnoscTekst,
														lz_Zaplacono = 0,
														lz_IdSklepu = exporter.ExportOrderId,
														lz_Status = dokument.Status,
														lz_Suma = dokument.Suma
													};
													orderLog.Dodaj(lines);
													DbContextExtensions.SingleMerge<eksport_faktur>(ralrotro, new eksport_faktur
													{
														eksz_Data = DateTime.Now,
														eksz_Eksport = false,
														eksz_Id = document.dok_Id,
														eksz_SK = document.SK,
														eksz_Sklep = IdUstawienia
													});
													// Log type 8 records this order export for the
													// document in wyslane, in addition to the
													// eksport_faktur mark.
													DbContextExtensions.SingleInsert<wyslane>(ralrotro, new wyslane
													{
														log_Data = DateTime.Now,
														log_Dokument = document.dok_Id,
														log_Sklep = IdUstawienia,
														log_Typ = 8
													});
												}
												else
												{
													// A failed export still counts as sent, so a
													// configured change flag is applied below even
													// though the shop rejected the document.
													orderEntry.Wyslano = true;
													orderEntry.Odebrano = false;
													orderEntry.Msg = exporter.ErrMsg;
												}
											}
											else if (typWebserwisu == "WebserwisAllegro" || typWebserwisu == "allegroWS" || typWebserwisu.ToLower() == "webserwisemo")
											{
												if (printResult != null && printResult.Result)
												{
													orderEntry.PDF_Base64 = Convert.ToBase64String(printResult.ContentFile, 0, printResult.ContentFile.Length);
												}
												// With BlokujFaktZamBezPDF on and no PDF, continue
												// skips the rest of this document, so it gets no
												// report entry, no log entry and no progress update.
												if (BlokujFaktZamBezPDF && string.IsNullOrWhiteSpace(orderEntry.PDF_Base64))
												{
													continue;
												}
												try
												{
													if (lSellers.Count > 0)
													{
														// Every seller with zero store, warehouse and user
														// ids is copied in turn in ascending adrh_Id order,
														// so the last one, with the highest adrh_Id, decides
														// the seller fields.
														foreach (Seller seller in lSellers.Where(p => p.adrh_DStoreID == 0 && p.adrh_DMagID == 0 && p.adrh_DUserID == 0).OrderBy(m => m.adrh_Id))
														{
															orderEntry.SellerCity = seller.adrh_Miejscowosc;
															orderEntry.SellerStreet = seller.adrh_Adres;
															orderEntry.SellerCountry = seller.Kraj;
															orderEntry.SellerName = seller.adrh_NazwaPelna;
															orderEntry.SellerNIP = seller.adrh_NIP;
															orderEntry.SellerPhone = seller.adrh_Telefon;
															orderEntry.SellerPostcode = seller.adrh_Kod;
														}
													}
													orderEntry.DBName = erpDatabase;
													orderEntry.Brutto = document.dok_WartBrutto.ToString();
													orderEntry.Data = document.dok_DataWyst.ToShortDateString();
													orderEntry.Identyfikator = document.dok_Id;
													orderEntry.Netto = document.dok_WartNetto.ToString();
													orderEntry.Numer = document.dok_NrPelny.ToString();
													orderEntry.Pochodzenie = document.dok_DoDokId.GetValueOrDefault();
													orderEntry.PochodzenieTeskt = document.dok_DoDokNrPelny.ToString();
													orderEntry.Vat = document.dok_WartVat.ToString();
													// Typ is 1 for dok_Typ 16 and 2 for every other
													// type.
													orderEntry.Typ = ((document.dok_Typ == 16) ? 1 : 2);
													orderEntry.Klient8 = (string.IsNullOrEmpty(document.kh_Pole8) ? string.Empty : document.kh_Pole8);
													orderEntry.KlientSymbol = (string.IsNullOrEmpty(document.kh_Symbol) ? string.Empty : document.kh_Symbol);
													orderEntry.PlatnoscData = document.dok_PlatTermin.ToShortDateString();
													orderEntry.Email = document.kh_Email;
													orderEntry.PlatnoscDni = (document.fp_Termin.HasValue ? document.fp_Termin.ToString() : "brak terminu");
													orderEntry.PlatnoscTekst = (string.IsNullOrEmpty(document.fp_Nazwa) ? string.Empty : document.fp_Nazwa);
													orderEntry.Waluta = document.dok_Waluta ?? "PLN";
													orderEntry.Kurs = document.dok_CenyKurs.ToString();
													orderEntry.Adres_kod = (string.IsNullOrEmpty(document.adrh_Kod) ? string.Empty : document.adrh_Kod);
													orderEntry.Adres_miasto = (string.IsNullOrEmpty(document.adrh_Miejscowosc) ? string.Empty : document.adrh_Miejscowosc);
													orderEntry.Adres_nazwa = (string.IsNullOrEmpty(document.adrh_NazwaPelna) ? string.Empty : document.adrh_NazwaPelna);
													orderEntry.Adres_nip = (string.IsNullOrEmpty(document.adrh_NIP) ? string.Empty : document.adrh_NIP);
													orderEntry.Adres_ulica = (string.IsNullOrEmpty(document.adrh_Ulica) ? string.Empty : document.adrh_Ulica);
													orderEntry.Odbiorca_Id = document.dok_OdbiorcaId.GetValueOrDefault();
													orderEntry.TypTekst = document.TypTekst.ToString();
													orderEntry.Mag_id = document.dok_MagId.ToString();
													orderEntry.Zrealizowano = (document.Zrealizowano ? 1 : 0);
													DataTable dataTable = new DataTable();
													// Unlike the proforma path, the same line template
													// runs here on the already open ERP connection from
													// conn.GetSQLConn().
													new SqlDataAdapter(string.Format(ConfigurationManager.GetWartosc(IdProgramu, "DOKUMENTY_ELEMENTY"), IdUstawienia, document.dok_Id, uProdukty.ProduktyLokalizacja), conn.GetSQLConn()).Fill(dataTable);
													foreach (DataRow dataRow in dataTable.Rows)
													{
														linie linie = new linie();
														linie.CenaBrutto = dataRow["CenaBrutto"].ToString();
														linie.CenaNetto = dataRow["CenaNetto"].ToString();
														linie.CenaZakupu = dataRow["CenaZakupu"].ToString();
														linie.DokId = int.Parse(dataRow["DokumentId"].ToString());
														linie.Ilosc = dataRow["Ilosc"].ToString();
														linie.Indeks = dataRow["Kod"].ToString();
														linie.Pole8 = dataRow["Vat"].ToString();
														linie.VatProcent = dataRow["StawkaVat"].ToString();
														linie.VatProcent = dataRow["StawkaVat"].ToString() + "%";
														linie.WartoscNetto = dataRow["Wartosc"].ToString();
														linie.WartoscBrutto = dataRow["WartoscVAT"].ToString();
														linie.WartoscVAT = dataRow["StawkaVat"].ToString();
														linie.Nazwa = dataRow["Towar"].ToString();
														linie.JM = dataRow["JednPodPodst"].ToString();
														linie.Rabat = dataRow["Rabat"].ToString();
														orderEntry.Linia.Add(linie);
													}
													dataTable.Dispose();
													if (exporter.Export(orderEntry, null, null))
													{
														orderEntry.Wyslano = true;
														orderEntry.Odebrano = true;
														orderEntry.Msg = "Prawidłowo wyeksportowano dokument";
														DbContextExtensions.SingleMerge<eksport_faktur>(ralrotro, new eksport_faktur
														{
															eksz_Data = DateTime.Now,
															eksz_Eksport = false,
															eksz_Id = document.dok_Id,
															eksz_SK = document.SK,
															eksz_Sklep = IdUstawienia
														});
													}
													else
													{
														orderEntry.Wyslano = true;
														orderEntry.Odebrano = false;
														orderEntry.Msg = exporter.ErrMsg;
													}
												}
												catch (Exception ex)
												{
													orderEntry.Identyfikator = document.dok_Id;
													orderEntry.Msg = ex.Message;
												}
											}
											else if (typWebserwisu == "WebserwisPresta" && (document.dok_Typ == 10 || document.dok_Typ == 1 || document.dok_Typ == 9))
											{
												orderEntry.Wyslano = true;
												if (EOrderType == 1 || document.dok_Typ == 9)
												{
													// A location setting of "Brak" is replaced with
													// "nieokreślony" before formatting the
													// GET_DOKUMENTY_ELEMENTY template.
													string query = string.Format(ConfigurationManager.GetWartosc(IdProgramu, "GET_DOKUMENTY_ELEMENTY"), IdUstawienia, document.dok_Id, (uProdukty.ProduktyLokalizacja == "Brak") ? "nieokreślony" : uProdukty.ProduktyLokalizacja);
													if (IdProgramu == 1)
													{
														// For IdProgramu 1 every "dokument" in the query
														// text gets the ERP database prefix, and the
														// location text is widened. For 2 and 7 one join
														// condition is redirected to the tw__IloscMag table
														// in the ERP database.
														query = query.Replace("dokument", string.Format("{0}.dbo.dokument", erpDatabase));
														query = query.Replace("nieokreślony", "obcy kraj/nieokreślony");
													}
													else if (IdProgramu == 2 || IdProgramu == 7)
													{
														query = query.Replace("sl_MagazynNumer = towar.tw_MagKodKresk", string.Format("sl_MagazynNumer = {0}.dbo.tw__IloscMag.ist_MagKodKresk", erpDatabase));
													}
													List<faktury_linie> pzLines = ralrotro.Database.SqlQuery<faktury_linie>(query).ToList();
													// When a type-1 document returns no lines, the query
													// runs again with every "desc" in its text replaced
													// by "asc".
													if (pzLines.Count == 0 && document.dok_Typ == 1)
													{
														query = query.Replace("desc", "asc");
														pzLines = ralrotro.Database.SqlQuery<faktury_linie>(query).ToList();
													}
													zamowienia.InputPZ inputPZ = new zamowienia.InputPZ
													{
														eorder = document.eOrder,
														id = document.dok_Id,
														number = document.dok_NrPelny,
														warehouse_from = document.MagazynSKU,
														warehouse_from_sku = document.MagazynSKU,
														warehouse_from_id = document.dok_MagId,
														warehouse_to = document.ToMagazyn
													};
													inputPZ.warehouse_to_id = document.dok_OdbiorcaId.GetValueOrDefault();
													inputPZ.warehouse_to_sku = document.ToMagazynSKU;
													// Each PZ line carries the shop id, gross price,
													// quantity, symbol and weight; a null Masa is sent
													// as 0.
													inputPZ.lines = pzLines.Select(m => new zamowienia.PZItem
													{
														id = m.SklepId,
														price = m.ob_CenaBrutto,
														quantity = m.ob_Ilosc,
														sku = m.tw_Symbol,
														weight = m.Masa ?? 0m
													}).ToList();
													if (exporter.SetPZ(inputPZ))
													{
														orderEntry.Msg = "Prawidłowo wyeksportowano dokument";
														orderEntry.Odebrano = true;
													}
													else
													{
														orderEntry.Odebrano = false;
														orderEntry.Msg = exporter.ErrMsg;
													}
												}
												else if (EOrderType == 2)
												{
													Message pzResult = faktura.SetPZ(document.dok_Id);
													if (pzResult.Result)
													{
														orderEntry.Wyslano = true;
														orderEntry.Odebrano = true;
														orderEntry.Msg = "Prawidłowo wyeksportowano dokument";
													}
													else
													{
														orderEntry.Odebrano = false;
														orderEntry.Wyslano = false;
														orderEntry.Msg = pzResult.Msg;
													}
												}
												else
												{
													orderEntry.Odebrano = false;
													orderEntry.Wyslano = false;
													orderEntry.Msg = "Zamówienie nie jest poprawne";
												}
											}
											else if (printResult != null && printResult.Result)
											{
												long? orderId = 0L;
												bool isInvoiceFromShop = false;
												string orderNumber = string.Empty;
												bool isProforma = false;
												string orderGuid = string.Empty;
												// For these service types, a document with no
												// InvoiceId yet and a source document looks up its
												// shop order through GetOrderNumber. InvoiceId is
												// set only when the lookup returns an id above 0.
												if ((typWebserwisu.ToLower() == "webserwisemo" || typWebserwisu.ToLower() == "wszService_1_8_9".ToLower() || typWebserwisu.ToLower() == "WebserwisPresta".ToLower() || typWebserwisu.ToLower() == "presta") && !document.InvoiceId.HasValue && document.dok_DoDokId.HasValue)
												{
													ShopNumber shopNumber = GetOrderNumber(document.dok_DoDokId.Value, ralrotro);
													orderId = shopNumber.Id;
													orderNumber = shopNumber.Number;
													if (orderId > 0)
													{
														document.InvoiceId = orderId;
													}
												}
												else if (typWebserwisu.ToLower() == "presta")
												{
													orderId = (int)document.ShopOrderId.Value;
												}
												else if (typWebserwisu.ToLower() == "prestashopws" && document.TypTekst.Contains("Faktura Proforma"))
												{
													orderId = (int)document.ShopOrderId.Value;
													orderNumber = document.dok_NrPelny;
													isProforma = true;
													if (orderId > 0)
													{
														document.InvoiceId = orderId;
													}
												}
												else if (typWebserwisu.ToLower() == "prestashopws" && document.TypTekst.Contains("Faktura VAT"))
												{
													orderId = (int)document.ShopOrderId.Value;
													orderNumber = document.dok_NrPelny;
													isProforma = false;
													if (orderId > 0)
													{
														document.InvoiceId = orderId;
													}
												}
												else if (addInvoice && (typWebserwisu.ToLower() == "prestashop" || typWebserwisu.ToLower() == "prestashop_1_7" || typWebserwisu.ToLower() == "prestashop_1_4"))
												{
													if (document.dok_DoDokId.HasValue)
													{
														ShopNumber shopNumber = null;
														if (document.dok_Typ == 6)
														{
															if (IdProgramu == 1)
															{
																shopNumber = GetOrderFaktura(document.dok_DoDokId);
															}
															else if (IdProgramu == 2 || IdProgramu == 7)
															{
																shopNumber = GetOrderFaktura(document.dok_DoDokId, document.dok_NrPelny);
															}
														}
														else
														{
															shopNumber = GetOrderNumber(document.dok_DoDokId.Value, ralrotro);
														}
														if (shopNumber != null && !string.IsNullOrEmpty(shopNumber.Number) && shopNumber.Id > 0)
														{
															orderNumber = shopNumber.Number;
															orderId = shopNumber.Id;
															isInvoiceFromShop = true;
														}
														else
														{
															orderNumber = document.dok_Id.ToString();
															orderId = document.dok_Id;
															isInvoiceFromShop = false;
														}
													}
													else
													{
														orderNumber = document.dok_Id.ToString();
														orderId = document.dok_Id;
														isInvoiceFromShop = false;
													}
													// Forcing invoiceSeries to 1 here also makes the
													// send check below pass for AddInvoice, and the
													// value carries over to later documents in the run.
													invoiceSeries = 1;
												}
												else if (typWebserwisu.ToLower() == "" || typWebserwisu.ToLower() == "prestashop_1_5" || typWebserwisu.ToLower() == "prestashop_1_6" || typWebserwisu.ToLower() == "")
												{
													// When the source document's shop order has a
													// non-zero id, it supplies the number, id and GUID
													// and becomes InvoiceId. Otherwise the document's
													// own shop order fields are used.
													ShopNumber shopNumber = document.dok_DoDokId.HasValue ? GetOrderNumber(document.dok_DoDokId.Value, ralrotro) : null;
													if (shopNumber != null && shopNumber.Id != 0)
													{
														orderNumber = shopNumber.Number;
														orderId = shopNumber.Id;
														orderGuid = shopNumber.GUID;
														document.InvoiceId = shopNumber.Id;
													}
													else
													{
														orderId = document.ShopOrderId;
														orderNumber = document.ShopOrderNumber;
														orderGuid = document.ShopOrderGUID;
													}
													invoiceSeries = 1;
												}
												else if (addInvoice && typWebserwisu.ToLower() == "")
												{
													ShopNumber shopNumber = GetOrderNumber(document.dok_DoDokId.Value, ralrotro);
													orderNumber = shopNumber.Number;
													orderId = shopNumber.Id;
													document.InvoiceId = shopNumber.Id;
													if (document.InvoiceId == 0)
													{
														document.InvoiceId = document.ShopOrderId;
													}
													invoiceSeries = 1;
												}
												else if (addInvoice && invoiceSeries > 0)
												{
													ShopNumber shopNumber = GetOrderNumber(document.dok_DoDokId.Value, ralrotro);
													orderNumber = shopNumber.Number;
													orderId = shopNumber.Id;
												}
												// A still-zero orderId falls back to the document's
												// ShopOrderId.
												if (orderId == 0 && document.ShopOrderId > 0)
												{
													orderId = (int)document.ShopOrderId.Value;
												}
												// Sending needs an existing InvoiceId, or else
												// AddInvoice on with a positive series and a
												// positive orderId. For example, AddInvoice off and
												// no InvoiceId leaves the document unsent with a
												// message, and Wyslano stays false, so no flag is
												// set.
												if (!document.InvoiceId.HasValue && (!addInvoice || invoiceSeries <= 0 || !(orderId > 0)))
												{
													if (addInvoice && invoiceSeries == 0)
													{
														orderEntry.Msg = "Paragon nie jest powiązany ze sklepem";
													}
													else
													{
														orderEntry.Msg = "Dokument niewyeksportowany lub nie znaleziono zmian";
													}
												}
												else
												{
													orderEntry.Wyslano = true;
													// receiptToInvoice is true for the prestashop,
													// prestashop_1_7 and prestashop_1_4 types, and for
													// webserwisemo with SendReceipt2Invoice. Otherwise
													// it comes from ReceiptToInvoice. When true,
													// receipts go down the invoice path below.
													bool receiptToInvoice = uProdukty.SendReceipt2Invoice && typWebserwisu.ToLower() == "webserwisemo";
													if (typWebserwisu.ToLower() == "prestashop" || typWebserwisu.ToLower() == "prestashop_1_7" || typWebserwisu.ToLower() == "prestashop_1_4")
													{
														receiptToInvoice = true;
													}
													else if (!receiptToInvoice)
													{
														receiptToInvoice = uProdukty.ReceiptToInvoice;
													}
													int status = 0;
													string message = string.Empty;
													if (document.TypTekst.Contains("Paragon") && !receiptToInvoice)
													{
														// Receipts need a source document. If dok_DoDokId is
														// null, .Value throws and the document ends in the
														// per-document catch.
														ShopNumber receiptOrder = GetOrderNumber(document.dok_DoDokId.Value, ralrotro);
														orderId = receiptOrder.Id;
														if (orderId > 0)
														{
															// The status sent is ReceiptChangeStatus unless the
															// document carries a positive ShopState, which takes
															// priority. The log message adds the status name
															// when lShopState knows that id.
															status = uProdukty.ReceiptChangeStatus;
															if (document.ShopState.HasValue && document.ShopState.Value > 0)
															{
																status = document.ShopState.Value;
															}
															message = string.Format("Status oplacawszy potwierzono w sklepie automatycznie zmianą statusu na: {0}", status);
															statusy statusy = lShopState.Where(m => m.st_SklepId == status).FirstOrDefault();
															if (statusy != null)
															{
																message = string.Format("Status oplacawszy potwierzono w sklepie automatycznie zmianą statusu na: {0} ({1})", status, statusy.st_Nazwa);
															}
															InputReceipt inputReceipt = new InputReceipt
															{
																date = document.dok_DataWyst,
																OrderStatus = status,
																order_id = orderId.Value,
																printer_error = false,
																receipt_id = ((!document.InvoiceId.HasValue) ? 0 : ((int)document.InvoiceId.Value)),
																receipt_nr = document.dok_NrPelny,
																document_name = document.TypTekst,
																order_number = receiptOrder.Number,
																ErpID = document.dok_Id,
																ErpNumber = document.dok_NrPelny,
																ContentFile = printResult.ContentFile
															};
															bool receiptExported = exporter.SetReceipt(inputReceipt, new inputFTP
															{
																Host = uFTP.Host,
																Pwd = uFTP.Pwd,
																User = uFTP.User,
																Type = uFTP.Type,
																Port = uFTP.Port,
																Passive = uFTP.Pasive
															});
															orderEntry.Odebrano = receiptExported;
															if (receiptExported)
															{
																orderEntry.Msg = "Prawidłowo wyeksportowano dokument";
																DbContextExtensions.SingleMerge<eksport_faktur>(ralrotro, new eksport_faktur
																{
																	eksz_Data = DateTime.Now,
																	eksz_Eksport = false,
																	eksz_Id = document.dok_Id,
																	eksz_SK = document.SK,
																	eksz_Sklep = IdUstawienia
																});
																wyslane wyslane = new wyslane
																{
																	log_Data = DateTime.Now
																};
																// The receipt log row refers to the ERP order when
																// ErpOrderId is set and otherwise to the source
																// document; log type 22 marks a receipt.
																wyslane.log_Dokument = document.ErpOrderId ?? document.dok_DoDokId.Value;
																wyslane.log_Sklep = IdUstawienia;
																wyslane.log_Typ = 22;
																wyslane.log_ShopStatus = null;
																wyslane.log_Msg = message;
																DbContextExtensions.SingleInsert<wyslane>(ralrotro, wyslane);
															}
															else
															{
																orderEntry.Msg = "Błąd eksportu dokumentu: " + exporter.ErrMsg;
															}
														}
														else
														{
															orderEntry.Odebrano = false;
															orderEntry.Msg = string.Format("Brak zamówienia paragonu. ERP: {0}", document.dok_NrPelny);
														}
													}
													else
													{
														// Status priority: a positive ShopState wins, then
														// InvoiceCorrectingStatus for dok_TypEksport 140 or
														// 60, then InvoiceChangeStatus. For example,
														// settings 5 and 7 with dok_TypEksport 60 and no
														// ShopState give 7.
														status = uProdukty.InvoiceChangeStatus;
														if (document.dok_TypEksport.GetValueOrDefault() == 140 || document.dok_TypEksport.GetValueOrDefault() == 60)
														{
															status = uProdukty.InvoiceCorrectingStatus;
														}
														if (document.ShopState.HasValue && document.ShopState.Value > 0)
														{
															status = document.ShopState.Value;
														}
														message = $"Status oplacawszy zmieniono w sklepie automatycznie zmianą statusu na: {status} dla {document.dok_NrPelny}";
														statusy statusy = lShopState.Where(m => m.st_SklepId == status).FirstOrDefault();
														// Because statusy is found by st_SklepId equal to
														// status, the first message variant applies only
														// when status is 0.
														if (statusy != null)
														{
															if (statusy.st_SklepId == 0)
															{
																message = $"Status zmieniono w sklepie z {document.ShopState} na {status} automatycznie. ID dokumentu ERP: {document.dok_NrPelny}";
															}
															else
															{
																message = $"Status oplacawszy zmieniono w sklepie automatycznie zmianą statusu na: {status} ({statusy.st_Nazwa}). ID dokumentu ERP: {document.dok_NrPelny}";
															}
														}
														InputInvoice inputInvoice = new InputInvoice
														{
															IsCorrectionDocument = document.dok_Typ == 6 || document.dok_Typ == 14,
															order_GUID = orderGuid,
															IsProforma = isProforma,
															order_number = orderNumber,
															order_id = orderId.Value,
															SeriesId = invoiceSeries,
															AddInvoice = addInvoice,
															CorrectingStatus = status,
															ContentFile = printResult.ContentFile
														};
														inputInvoice.invoice_id = document.InvoiceId.GetValueOrDefault();
														inputInvoice.invoice_number = document.dok_NrPelny;
														inputInvoice.OrderStatus = status;
														inputInvoice.invoice_date = document.dok_DataWyst;
														inputInvoice.payment_date = document.dok_PlatTermin;
														inputInvoice.payment_method = document.fp_Nazwa;
														inputInvoice.currency = document.dok_Waluta;
														inputInvoice.sum = document.dok_WartBrutto;
														inputInvoice.invoice_ERPID = document.dok_Id;
														inputInvoice.companyVatNumber = document.adrh_NIP;
														inputInvoice.email = document.kh_Email;
														inputInvoice.isInvoiceFromShop = isInvoiceFromShop;
														inputInvoice.document_name = document.TypTekst;
														bool invoiceExported = exporter.SetInvoice(inputInvoice, new inputFTP
														{
															Host = uFTP.Host,
															Pwd = uFTP.Pwd,
															User = uFTP.User,
															Type = uFTP.Type,
															Port = uFTP.Port,
															Passive = uFTP.Pasive
														});
														// Odebrano mirrors the SetInvoice result, and only
														// success writes the mark and logs.
														orderEntry.Odebrano = invoiceExported;
														if (invoiceExported)
														{
															orderEntry.Msg = "Prawidłowo wyeksportowano dokument";
															DbContextExtensions.SingleMerge<eksport_faktur>(ralrotro, new eksport_faktur
															{
																eksz_Data = DateTime.Now,
																eksz_Eksport = false,
																eksz_Id = document.dok_Id,
																eksz_SK = document.SK,
																eksz_Sklep = IdUstawienia
															});
															wyslane wyslane = new wyslane
															{
																log_Data = DateTime.Now
															};
															// Log rows refer to the ERP order, else the source
															// document, else the document itself. Type 21
															// records the added invoice.
															wyslane.log_Dokument = document.ErpOrderId ?? document.dok_DoDokId ?? document.dok_Id;
															wyslane.log_Sklep = IdUstawienia;
															wyslane.log_Typ = 21;
															wyslane.log_ShopStatus = null;
															wyslane.log_Msg = $"Dodano nową fakturę {document.dok_NrPelny}";
															DbContextExtensions.SingleInsert<wyslane>(ralrotro, wyslane);
															// A second log row of type 31 with the status
															// message is written only when a positive status was
															// sent with the invoice.
															if (status > 0)
															{
																wyslane wyslaneStatus = new wyslane
																{
																	log_Data = DateTime.Now
																};
																wyslaneStatus.log_Dokument = document.ErpOrderId ?? document.dok_DoDokId ?? document.dok_Id;
																wyslaneStatus.log_Sklep = IdUstawienia;
																wyslaneStatus.log_Typ = 31;
																wyslaneStatus.log_ShopStatus = null;
																wyslaneStatus.log_Msg = message;
																DbContextExtensions.SingleInsert<wyslane>(ralrotro, wyslaneStatus);
															}
														}
														else
														{
															orderEntry.Msg = "Błąd eksportu dokumentu: " + exporter.ErrMsg;
														}
													}
												}
											}
											else if (printResult != null && !printResult.Result)
											{
												orderEntry.Msg = printResult.Msg;
											}
											else
											{
												orderEntry.Msg = "Dokument nie jest fakturą";
											}
											// The change flag is applied whenever the document
											// counts as sent (Wyslano), whether or not the shop
											// accepted it. It needs an export setting with a
											// positive doce_ChangeFlag.
											if (orderEntry.Wyslano && docExport != null && docExport.doce_ChangeFlag.HasValue && docExport.doce_ChangeFlag.Value > 0)
											{
												// For IdProgramu 1 the command prepared at the start
												// is reused, with fresh parameter values for each
												// document. It runs only when pracownik is positive
												// and SubiektFlagMap returns a positive value for
												// the document type.
												if (IdProgramu == 1 && pracownik > 0)
												{
													int flagMap = SubiektFlagMap(document.dok_Typ);
													if (flagMap > 0)
													{
														sqlCommand.Parameters["@exr_PodmiotId"].Value = flagMap;
														sqlCommand.Parameters["@exr_RekordId"].Value = pracownik;
														sqlCommand.Parameters["@exr_BazaTyp"].Value = document.dok_Id;
														sqlCommand.Parameters["@exr_OperatorId"].Value = docExport.doce_ChangeFlag;
														sqlCommand.Parameters["@exr_OperacjaId"].Value = "2Sklep: " + document.dok_NrPelny;
														sqlCommand.ExecuteNonQuery();
													}
												}
												else if (IdProgramu == 2 || IdProgramu == 7)
												{
													// For IdProgramu 2 and 7 the flag goes through the
													// IFaktura instead of the stored procedure.
													faktura.AddFlag(new FlagInput
													{
														DocumentId = document.dok_Id,
														FlagID = docExport.doce_ChangeFlag.Value,
														TypeDocument = document.dok_Typ
													});
												}
											}
										}
									}
									// Every path reaches here unless it skipped the document, so
									// the report item always ends up with orderEntry's final
									// message and success.
									reportItem.Komunikat = orderEntry.Msg;
									reportItem.Result = orderEntry.Odebrano;
									// Failures are always written to the event log when one
									// exists. Successes are written only with ErrorLogCmd.
									// Documents with an eOrder also get that number and the label
									// picked by EOrderType.
									if (!orderEntry.Odebrano && evLog != null)
									{
										if (!string.IsNullOrEmpty(document.eOrder))
										{
											evLog.WriteEntry(string.Format("Dokument: {0}, Błąd: {1}, Zamówieńie {2} typ: {3}", new object[4]
											{
												document.dok_NrPelny.ToString(),
												orderEntry.Msg,
												document.eOrder,
												(EOrderType == 1) ? "zwrot" : "rozchód"
											}), EventType.Error);
										}
										else
										{
											evLog.WriteEntry(string.Format("Dokument: {0}, Błąd: {1}", document.dok_NrPelny.ToString(), orderEntry.Msg), EventType.Error);
										}
									}
									else if (uProdukty.ErrorLogCmd && evLog != null)
									{
										if (!string.IsNullOrEmpty(document.eOrder))
										{
											evLog.WriteEntry(string.Format("Dokument: {0}, Status poprawny: 1, Zamówieńie {1} typ: {2}", document.dok_NrPelny.ToString(), document.eOrder, (EOrderType == 1) ? "zwrot" : "rozchód"), EventType.Information);
										}
										else
										{
											evLog.WriteEntry(string.Format("Dokument: {0}, Status poprawny: 1", document.dok_NrPelny.ToString()), EventType.Information);
										}
									}
									// Entries are added only after the document finished without
									// an exception, so failed-with-exception documents appear in
									// the event log but not in the report.
									raport.Zamowienia.Add(orderEntry);
									report.Add(reportItem);
								}
								catch (Exception exception)
								{
									// The exception text and the document number are the only
									// trace of such a failure; processing continues with the next
									// document.
									if (evLog != null)
									{
										evLog.WriteEntry($"Błąd: {exception.Message} dla numeru: {document.dok_NrPelny}", EventLogEntryType.Error);
									}
								}
								// Progress is reported after every document handled, including
								// those that threw, but not after a document skipped by continue.
								bw.ReportProgress(current, $"Przeprowadzono eksport dokumentu {current}/{count}");
								current++;
							}
						}
					}
				}
			}
			catch (Exception exception2)
			{
				// A failure outside the per-document handler stops the run. The method still
				// returns normally, and report keeps any entries already made.
				if (evLog != null)
				{
					evLog.WriteEntry($"Błąd: {exception2.Message}", EventLogEntryType.Error);
				}
			}
		}
	}
}
