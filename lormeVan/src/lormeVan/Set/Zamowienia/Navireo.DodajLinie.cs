/*
 * Converts incoming order lines into stored document positions and offers helpers that gather
 * transfer data and query stock, all through the connection and transaction held in the shared
 * Conn and Trans fields. The main flow goes through DodajLinie: it can first expand sets into
 * NoweLinie, then for each line it finds or creates the product, settles the VAT id and rate,
 * prices the line, converts it to the document currency and inserts it. Errors are reported by
 * returning false with ErrMsg set, sometimes with EventID as well, so callers check ErrMsg after a
 * false result. NoweLinie is a field that stays filled after the call, and the input line objects
 * can be changed on the way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using static emo.SharedCode.webAPI.Order.Dokumenty;
using lormeVan.Set;
using Newtonsoft.Json.Linq;
using subiekt_api;
using subiekt_api.dok;
using pro = subiekt_api.pro;
using kontr = subiekt_api.kontr;
using bralaVik;
using InsERT;
using InsERT.Moria.Klienci;
using InsERT.Mox.DatabaseAccess;
using System.Net.Http;
using System.Net.Http.Headers;
using emo.Context;
using Newtonsoft.Json;
using System.IO.Compression;
using static subiekt_api.dok.dokument;
using Microsoft.Win32;

namespace lormeVan.Set.Zamowienia
{
	public partial class Navireo : IZamowienia, IDisposable
	{
        /// <summary>
        /// Writes the lines of an already created document and returns the summed values through
        /// wyjscie. Returns false on the first failing line, with ErrMsg set. Positions inserted
        /// before that failure stay in the open transaction.
        /// </summary>
        private bool DodajLinie(dokument Dokument, int poziomCenowy, List<emo.SharedCode.webAPI.Order.Dokumenty.Linia> Linie, Opcje.Linia Ustawienia, out Wartosci wyjscie, List<VatMap> VatMaps, int kraj, bool orderPurchisePrice, DaneDoKursu jakiKursSubiekt, long dokumentSklepId = 0, decimal totalWithRabat = 0, bool kompensata = true, bool isUpdated = false, List<RemoveItem> removeItems = null)
		{
            // Assigned before any return, so callers get zeroed totals even on early failure;
            // ErrMsg is reset so the checks below only see errors raised during this call.
            wyjscie = new Wartosci();
			ErrMsg = string.Empty;

			bool wartoscZwrotu = true;

			// Position number shared by the trade and warehouse numbering. It only grows when a
			// line is actually written, so skipped lines leave no gaps.
			int iLp = 1;

			NoweLinie = new List<emo.SharedCode.webAPI.Order.Dokumenty.Linia>();

            if (Ustawienia.rozbijKomplet)
            {
                // RozbijKomplety reports failure only through ErrMsg, which is checked after the
                // optional merge; failure gives EventID 24.
                NoweLinie = RozbijKomplety(Linie, Ustawienia, jakiKursSubiekt, Dokument.Dok_Waluta);

                if (Ustawienia.KompletMergeLines)
                {
                    NoweLinie = ImportDokumentu.MergeLinie(NoweLinie);
                }

                if (!string.IsNullOrEmpty(ErrMsg))
                {
					EventID = 24;
					return false;
				}
            } else
            {
                // Same list instance as the caller's Linie, so changes made to items below, such
                // as a rewritten Symbol, are visible to the caller.
                NoweLinie = Linie;
            }

			if (Ustawienia.MontazKompletow)
			{
				// Runs on the original Linie rather than on the expanded NoweLinie; failure is
				// again detected through ErrMsg and gives EventID 23.
				MontazKompletow(Linie, Ustawienia, dokumentSklepId);

				if (!string.IsNullOrEmpty(ErrMsg))
				{
					EventID = 23;
					return false;
				}
			}

			// Entries searched by prefixed symbol before the database is asked. DodajProdukt also
			// receives this list.
			var remember = new List<RememberItem>();

			if (ErrMsg == string.Empty)
			{
                int ili = 1;

				var comout = NoweLinie.Where(a => a.Pomin == false && a.CzyUsluga == true).LastOrDefault();

                foreach (var itm in NoweLinie.Where(a=>a.Pomin == false))
				{
					// Each position gets its own linie object bound to the shared connection and
					// transaction, so the insert joins the document's transaction.
					var currentLine = new linie();
					currentLine.Conn = (SqlConnection)Conn;
					currentLine.Trans = (SqlTransaction)Trans;

					// A line needs a symbol or an EAN unless it is a one-off service, which is
					// stored without a product.
					if (!itm.CzyUslugaJednorazowa && itm.Symbol.Trim() == string.Empty && itm.EAN == string.Empty)
					{
						ErrMsg = "Linia zamówienia. Pozycja:" + iLp.ToString() + ", Nazwa :" + itm.Nazwa + ", Opis: symbol nie może być pustą wartością.";
						EventID = 22;
						return false;
					}

                    bool isAttr = false;

                    bool isUsluga = false;

                    string SymbolAttr = string.Empty;

                    // A result of 0 or below means no product matched. The value -1 is the case
                    // the creation branch below acts on, and isAttr and SymbolAttr are passed on
                    // to DodajProdukt there.
                    int IdProdukt = SzukajSymbolu(iLp, itm, Ustawienia, out isAttr, out SymbolAttr);

					// Retry with the configured prefix, e.g. prefix "X-" and symbol "123" give
					// "X-123". A hit in remember also rewrites the line's Symbol to the prefixed
					// form. A hit from the database leaves Symbol unchanged.
					if (IdProdukt <= 0 && !string.IsNullOrEmpty(Ustawienia.PrefixProdukt))
					{
                        var prefixSymbol = $"{Ustawienia.PrefixProdukt}{itm.Symbol}";
						var alreadyImport = remember.Where(a => a.Symbol == prefixSymbol).FirstOrDefault();
						if (alreadyImport != null)
						{
                            itm.Symbol = prefixSymbol;
                            IdProdukt = alreadyImport.Id;
						}
						else
						{
                            IdProdukt = sys.znajdzTowar(Ustawienia.poCzymSzykacProduktu, prefixSymbol, (SqlConnection)Conn, (SqlTransaction)Trans);
                        }
                    }
					
					// VAT is the VAT id and VatSWartosc its rate in percent. vatUstalony records
					// whether the product's own VAT was used, so the line-based fallback below is
					// skipped.
					int VAT = 0;
					
					decimal VatSWartosc = 0;

					bool vatUstalony = false;
					
					// The product's VAT is used when the option says so or when the line carries a
					// zero rate, but only for a known product.
					if (Ustawienia.VATzSubiektGT || itm.VatW == 0)
					{
						if (IdProdukt > 0)
						{
							VAT = sys.znajdzVATProduktu(IdProdukt, (SqlConnection)Conn, (SqlTransaction)Trans);
							VatSWartosc = sys.znajdzVATStawkaProduktu(IdProdukt, (SqlConnection)Conn, (SqlTransaction)Trans);
							vatUstalony = true;
							
							// Only reached with VatW equal to 0. If the line's VAT symbol (dots
							// removed) resolves to a different id, that id wins and the rate
							// becomes 0.
							if (!Ustawienia.VATzSubiektGT)
							{
								int withVatS = sys.znajdzVATSymbol(itm.VatS.Replace(".", string.Empty), (SqlConnection)Conn, (SqlTransaction)Trans);
								if (withVatS > 0 && withVatS != VAT)
								{
									VatSWartosc = Math.Round(itm.VatW * 100, 2);
									VAT = withVatS;
								}
							}
						}
					}

					// Fallback from line data. Mode 2 forces the "ue" symbol at 0 percent, other
					// positive modes take the line's symbol, and mode 0 tries the symbol for
					// zero-rate lines and otherwise looks up the rate, e.g. VatW 0.08 gives 8.00.
					if (!vatUstalony)
					{
						if (Ustawienia.RodzajOperacjiVat == 2)
						{
							VAT = sys.znajdzVATSymbol("ue",(SqlConnection)Conn, (SqlTransaction)Trans);
							VatSWartosc = 0;
						} else if (Ustawienia.RodzajOperacjiVat > 0)
						{
							VAT = sys.znajdzVATSymbol(itm.VatS.Replace(".", string.Empty), (SqlConnection)Conn, (SqlTransaction)Trans);
							VatSWartosc = Math.Round(itm.VatW*100 , 2);
						}
						else
						{
							if(itm.VatW == 0)
							{
								VAT = sys.znajdzVATSymbol(itm.VatS.Replace(".",string.Empty), (SqlConnection)Conn, (SqlTransaction)Trans);
								VatSWartosc = Math.Round(itm.VatW * 100, 2);
							}
							if (VAT < 1)
							{
								VAT = sys.znajdzVAT(Convert.ToDecimal(itm.VatW) * 100, (SqlConnection)Conn, (SqlTransaction)Trans);
								VatSWartosc = Math.Round(itm.VatW * 100, 2);
							}
						}
					}

                    // Country-specific remapping. An entry matching the VAT id as text wins, and
                    // an entry with VAT "-1" acts as the catch-all for the country. If NewVAT does
                    // not parse, VAT becomes 0, and the rate is always re-read for the new id.
                    if (VatMaps != null && VatMaps.Count>0)
                    {
						var vatMap = VatMaps.Where(a => a.VAT == VAT.ToString() && a.Country == kraj).FirstOrDefault();
						if (vatMap != null)
						{
							Int32.TryParse(vatMap.NewVAT, out VAT);
							VatSWartosc = sys.znajdzVATStawke(VAT, (SqlConnection)Conn, (SqlTransaction)Trans);
						}
						else
						{
							vatMap = VatMaps.Where(a => a.VAT == "-1" && a.Country == kraj).FirstOrDefault();
							if (vatMap != null)
							{
								Int32.TryParse(vatMap.NewVAT, out VAT);
								VatSWartosc = sys.znajdzVATStawke(VAT, (SqlConnection)Conn, (SqlTransaction)Trans);
							}
						}
                    }
                    // Inside this block IdProdukt is below 1, so the inner test reduces to the
                    // UslugaJednorazowaJezeliNieMa option being off. Only the id -1 leads to
                    // creation or to the block message, and blokujNowyProdukt is only consulted
                    // when niedodawajProZam is set.
                    if (IdProdukt<1 && !itm.CzyUslugaJednorazowa)
                    {
                        if (!Ustawienia.UslugaJednorazowaJezeliNieMa || IdProdukt >= 1)
                        {
                            if (IdProdukt == -1 && !Ustawienia.niedodawajProZam)
                            {
                                // On success DodajProdukt replaces IdProdukt with the new product
                                // id, so the line continues as a normal product line.
                                if (!DodajProdukt(iLp, VAT, isAttr, SymbolAttr, itm, Ustawienia, out IdProdukt, remember))
                                {
                                    return false;
                                }
                            } else if (IdProdukt == -1 && Ustawienia.blokujNowyProdukt)
                            {
                                ErrMsg = $"Włączono blokadę niedodawania zamówień w przypadku nowego produktu. Symbol: {itm.Symbol}";
                                return false;
                            }
                        }
                    }
					// Lines that match none of these cases, such as an unknown product that was
					// not created, are skipped without an error and without using a position
					// number.
					if (IdProdukt > 0 || itm.CzyUslugaJednorazowa || (Ustawienia.UslugaJednorazowaJezeliNieMa && IdProdukt < 1))
					{
						// A product that is not active stops the whole document with the message
						// in the else branch.
						if (pro.Produkt.CzyAktwny(IdProdukt, (SqlConnection)Conn, (SqlTransaction)Trans))
						{
							if (Ustawienia.ReservationType > 0)
							{
								currentLine.Rezerwuj = true;
							}
							else
							{
								currentLine.Rezerwuj = false;
							}

							currentLine.Ob_DokId		= Dokument.Dok_Id;
							// Position id taken from the dok_Pozycja identity inside the same
							// transaction, then stored on both the document and trade document
							// keys.
							currentLine.Ob_Id			= sys.Identity("dok_Pozycja", (SqlConnection)Conn, (SqlTransaction)Trans);
							currentLine.Ob_Znak			= 1;
							currentLine.Ob_DokHanId		= Dokument.Dok_Id;
                            // Both kinds of one-off service are stored with product id 0, so no
                            // stock item is linked.
                            if (Ustawienia.UslugaJednorazowaJezeliNieMa && IdProdukt<1)
                            {
                                currentLine.Ob_TowId = 0;
                            } else if (itm.CzyUslugaJednorazowa)
                            {
                                currentLine.Ob_TowId = 0;
                            } else
                            {
                                currentLine.Ob_TowId = IdProdukt;
                            }

                            // Longer descriptions are cut to their first 254 characters; a null
                            // description becomes empty.
                            if (itm.Opis?.Length>255) currentLine.Ob_Opis = itm.Opis.Substring(0,254);
                            else currentLine.Ob_Opis = itm.Opis ?? string.Empty;

                            // The column check runs for every line. The flag passed to linie and
                            // the CN and PKWiU codes are only filled when dok_Pozycja has the
                            // ob_TowKodCN column.
                            var CNn = sys.isExistTableColumn("dok_Pozycja", "ob_TowKodCN", (SqlConnection)Conn, (SqlTransaction)Trans);

                            if (CNn)
							{
								currentLine.CNnPKWIuCodes = true;
							} else
							{
								currentLine.CNnPKWIuCodes = false;
							}

							if (CNn)
							{
								string cn = string.Empty;
								string pkwiu = string.Empty;

								cn = sys.GetCNProductCode(IdProdukt, (SqlConnection)Conn, (SqlTransaction)Trans);

								pkwiu = sys.GetPKWiUProductCode(IdProdukt, (SqlConnection)Conn, (SqlTransaction)Trans);

								currentLine.Ob_TowKodCN = cn;
								currentLine.Ob_TowPkwiu = pkwiu;
							}

							currentLine.Ob_DokHanLp		= iLp;
							currentLine.Ob_DokMagLp		= iLp;
							currentLine.Ob_Ilosc		= itm.Ilosc;
                            // Ob_Jm is also the unit that PoliczIloscMagazynowa converts the
                            // quantity from further down.
                            if (IdProdukt>0 && Ustawienia.CzyJednostkaSubiekta)
                            {
                                currentLine.Ob_Jm = pro.Produkt.GetJednostka(IdProdukt, (SqlConnection)Conn, (SqlTransaction)Trans);
                            } else
                            {
                                currentLine.Ob_Jm = itm.JMs;
                            }
							
							// A one-off service gets a description built from its parts separated
							// by line feeds, e.g. symbol "A1" and name "Kabel" give
							// "A1\nKabel\n\n"; the order flips when JednorazowaSymboldoOpisu is
							// set or the symbol is empty.
							if (itm.CzyUslugaJednorazowa || (Ustawienia.UslugaJednorazowaJezeliNieMa && IdProdukt<1))
							{
								isUsluga = true;

								currentLine.Ob_TowRodzaj = 2;
								string opis = string.Format("{0}{2}{1}{2}{2}",itm.Symbol.Trim(),itm.Nazwa.Trim(),(char)10);
								if(Ustawienia.JednorazowaSymboldoOpisu || string.IsNullOrEmpty(itm.Symbol))
									opis = string.Format("{0}{2}{1}{2}{2}",itm.Nazwa.Trim(),itm.Symbol.Trim(),(char)10);
								if(!string.IsNullOrWhiteSpace(itm.Opis))
								{
									if(Ustawienia.JednorazowaSymboldoOpisu) 
										opis = string.Format("{0}{3}{1}{3}{2}{3}{3}",itm.Nazwa.Trim(),itm.Symbol.Trim(),itm.Opis.Trim(),(char)10);
									else			
										opis = string.Format("{0}{3}{1}{3}{2}{3}{3}",itm.Symbol.Trim(),itm.Nazwa.Trim(),itm.Opis.Trim(),(char)10);
								}
								
								currentLine.Ob_Opis	= opis;
								// Keeps the description at 50 characters at most: take 49
								// characters, strip line feeds from both ends, then add one line
								// feed back.
								if (currentLine.Ob_Opis.Length > 50)
								{
									currentLine.Ob_Opis = currentLine.Ob_Opis.Substring(0, 49);
									currentLine.Ob_Opis = string.Format("{0}{1}", currentLine.Ob_Opis.Trim(new char[] { (char)10 }), (char)10);
								}
								
								// A one-off service counts as one warehouse unit at zero cost
								// whatever the ordered quantity.
								currentLine.Ob_IloscMag = 1;
								currentLine.Ob_CenaMag = 0;
							} else  if (CzyUsluga(itm.Symbol.ToLower()))
							{
								isUsluga = true;

								currentLine.Ob_TowRodzaj = 2;
								currentLine.Ob_IloscMag = pro.Produkt.PoliczIloscMagazynowa(IdProdukt, currentLine.Ob_Jm, itm.Ilosc, (SqlConnection)Conn, (SqlTransaction)Trans);
								currentLine.Ob_CenaMag = 0;
							}
							else
							{
								// Goods take their kind from the product and the purchase price
								// from GetCenaZakupu, which gets the orderPurchisePrice flag.
								currentLine.Ob_TowRodzaj	= sys.znajdzRodzajTowaru(IdProdukt, (SqlConnection)Conn, (SqlTransaction)Trans);
								currentLine.Ob_IloscMag		= pro.Produkt.PoliczIloscMagazynowa(IdProdukt, currentLine.Ob_Jm, itm.Ilosc, (SqlConnection)Conn, (SqlTransaction)Trans);
								currentLine.Ob_CenaMag		= sys.GetCenaZakupu(IdProdukt, Ustawienia.Magazyn, (SqlConnection)Conn, (SqlTransaction)Trans, orderPurchisePrice);
							}

                            currentLine.Ob_VatId		= VAT;
                            currentLine.Ob_VatProc		= VatSWartosc;
							currentLine.Ob_MagId		= Ustawienia.Magazyn;

                            // The contractor's discount replaces the line's own discount when
                            // RabatUst is set; both are percentages.
                            if (Ustawienia.RabatUst)
                            {
                                currentLine.Ob_Rabat = kontr.Kontrahent.GetRabat(Ustawienia.Kontrahent, (SqlConnection)Conn, (SqlTransaction)Trans);
                            }
                            else
                            {
                                currentLine.Ob_Rabat = Math.Round(itm.Rabat, 4);
                            }

                            decimal tempNetto = 0;

                            decimal tempBrutto = 0;


                            // LEO pricing asks for a reference price (mode 0 for gross, 1 for net)
                            // and turns the gap into a discount percent. E.g. net 100.00 with a
                            // reference of 80.00 gives 20%, and quantity 2 then gives 200.00 -
                            // 40.00 = 160.00 net.
                            if (!itm.CzyUslugaJednorazowa && Ustawienia.CzyRabatLEO && Ustawienia.CennikLEO > 0 && IdProdukt > 0)
                            {
								decimal leoRabat = pro.Ceny.GetLeoRabat(IdProdukt, Ustawienia.Kontrahent, Ustawienia.CennikLEO, Ustawienia.Magazyn, Ustawienia.CzyBrutto ? 0 : 1, (SqlConnection)Conn, (SqlTransaction)Trans);
                                if (leoRabat > 0 && Ustawienia.CzyBrutto == false)
                                {
                                    currentLine.Ob_CenaNetto = Math.Round(itm.CenaNetto, 2);
                                    currentLine.Ob_CenaBrutto = Math.Round(itm.CenaNetto * (1 + VatSWartosc / 100), 2);
                                    currentLine.Ob_CenaWaluta = currentLine.Ob_CenaNetto;
                                    // A zero price keeps the existing discount, which avoids
                                    // dividing by zero.
                                    currentLine.Ob_Rabat = currentLine.Ob_CenaNetto == 0 ? currentLine.Ob_Rabat : Math.Round((currentLine.Ob_CenaNetto - leoRabat) / currentLine.Ob_CenaNetto * 100, 4);
                                    tempNetto = Math.Round(currentLine.Ob_CenaNetto * currentLine.Ob_Ilosc, 2);
                                    tempNetto = Math.Round(tempNetto - tempNetto * currentLine.Ob_Rabat / 100, 2);
                                    tempBrutto = tempNetto * (1 + VatSWartosc / 100);
                                }
                                else if (leoRabat > 0 && Ustawienia.CzyBrutto)
                                {
                                    currentLine.Ob_CenaBrutto = Math.Round(itm.CenaBrutto, 2);
                                    currentLine.Ob_CenaNetto = Math.Round(itm.CenaBrutto / (1 + VatSWartosc / 100), 2);
                                    currentLine.Ob_CenaWaluta = currentLine.Ob_CenaBrutto;                                    
                                    currentLine.Ob_Rabat = currentLine.Ob_CenaBrutto == 0 ? currentLine.Ob_Rabat : Math.Round((currentLine.Ob_CenaBrutto - leoRabat) / currentLine.Ob_CenaBrutto * 100, 4);                                    
                                    // Gross variant: the discounted unit price is rounded before
                                    // multiplying by quantity, e.g. 123.00 at 20% gives 98.40 per
                                    // unit.
                                    tempBrutto = Math.Round(currentLine.Ob_CenaBrutto * (1 - currentLine.Ob_Rabat / 100), 2) * currentLine.Ob_Ilosc;
                                    tempNetto = Math.Round(tempBrutto / (1 + VatSWartosc / 100), 2);
                                }
                                else if (Ustawienia.CzyBrutto)
                                {
                                    currentLine.Ob_CenaNetto = Math.Round(itm.CenaBrutto / (1 + VatSWartosc / 100), 2);
                                    currentLine.Ob_CenaBrutto = Math.Round(itm.CenaBrutto, 2);
                                    currentLine.Ob_CenaWaluta = currentLine.Ob_CenaBrutto;
                                    tempBrutto = Math.Round(currentLine.Ob_CenaBrutto * currentLine.Ob_Ilosc, 2);
                                    tempNetto = Math.Round(tempBrutto / (1 + VatSWartosc / 100), 2);
                                }
								else
								{
									currentLine.Ob_CenaNetto = Math.Round(itm.CenaNetto, 2);
									currentLine.Ob_CenaBrutto = Math.Round(itm.CenaNetto * (1 + VatSWartosc / 100), 2);
									currentLine.Ob_CenaWaluta = currentLine.Ob_CenaNetto;
									tempNetto = Math.Round(currentLine.Ob_CenaNetto * currentLine.Ob_Ilosc, 2);
									tempBrutto = tempNetto * (1 + VatSWartosc / 100);
								}
                            } else {
								// In gross mode the net price is derived from the gross one, and
								// in net mode the other way round. Math.Round on decimal rounds
								// halves to even, so 10.005 becomes 10.00 while 10.015 becomes
								// 10.02.
								if (Ustawienia.VATzSubiektGT && Ustawienia.CzyBrutto)
								{
									currentLine.Ob_CenaNetto = Math.Round(itm.CenaBrutto / (1 + VatSWartosc / 100), 2);
									currentLine.Ob_CenaBrutto = Math.Round(itm.CenaBrutto, 2);
									currentLine.Ob_CenaWaluta = currentLine.Ob_CenaBrutto;
									tempBrutto = Math.Round(currentLine.Ob_CenaBrutto * currentLine.Ob_Ilosc, 2);
									tempNetto = Math.Round(tempBrutto / (1 + VatSWartosc / 100), 2);                                    
                                }
								else if (Ustawienia.VATzSubiektGT && !Ustawienia.CzyBrutto)
								{
									currentLine.Ob_CenaNetto = Math.Round(itm.CenaNetto, 2);
									currentLine.Ob_CenaBrutto = Math.Round(itm.CenaNetto * (1 + VatSWartosc / 100), 2);
									currentLine.Ob_CenaWaluta = currentLine.Ob_CenaNetto;
									tempNetto = Math.Round(currentLine.Ob_CenaNetto * currentLine.Ob_Ilosc, 2);
									tempBrutto = tempNetto * (1 + VatSWartosc / 100);
								}
                                else if (Ustawienia.CzyBrutto)
                                {
                                    currentLine.Ob_CenaNetto = Math.Round(itm.CenaBrutto / (1 + VatSWartosc / 100), 2);
                                    currentLine.Ob_CenaBrutto = Math.Round(itm.CenaBrutto, 2);
                                    currentLine.Ob_CenaWaluta = currentLine.Ob_CenaBrutto;
                                    tempBrutto = Math.Round(currentLine.Ob_CenaBrutto * currentLine.Ob_Ilosc, 2);
                                    tempNetto = Math.Round(tempBrutto / (1 + VatSWartosc / 100), 2);
                                }
                                else
                                {
                                    currentLine.Ob_CenaNetto = Math.Round(itm.CenaNetto, 2);
                                    currentLine.Ob_CenaBrutto = Math.Round(currentLine.Ob_CenaNetto * (1 + VatSWartosc / 100), 2);
                                    currentLine.Ob_CenaWaluta = currentLine.Ob_CenaNetto;
                                    tempNetto = Math.Round(currentLine.Ob_CenaNetto * currentLine.Ob_Ilosc, 2);
                                    tempBrutto = tempNetto * (1 + VatSWartosc / 100);
                                }

								// Gross mode discounts the rounded unit price, e.g. 12.30 at 5%
								// gives 11.68, times 3 is 35.04, and the net value is 28.49. Net
								// mode discounts the line total, e.g. 30.00 at 5% gives 28.50 net
								// and 35.055 gross.
								if (currentLine.Ob_Rabat > 0 && Ustawienia.CzyBrutto)
								{
									tempBrutto = Math.Round(currentLine.Ob_CenaBrutto * (1 - currentLine.Ob_Rabat / 100), 2) * currentLine.Ob_Ilosc;
									tempNetto = Math.Round(tempBrutto / (1 + VatSWartosc / 100), 2);
								}
								else if (currentLine.Ob_Rabat > 0)
								{
									tempNetto = Math.Round(tempNetto - tempNetto * currentLine.Ob_Rabat / 100, 2);
									tempBrutto = tempNetto * (1 + VatSWartosc / 100);
								}
							}

                            // Prices and values of a foreign currency document are converted with
                            // rate divided by unit count, e.g. rate 4.30 per 1 unit turns 10.00
                            // into 43.00. Ob_CenaWaluta is left unconverted, and a unit count of 0
                            // throws DivideByZeroException.
                            if (Dokument.Dok_Waluta != "PLN")
                            {
                                currentLine.Ob_CenaNetto	= Math.Round(currentLine.Ob_CenaNetto * (Dokument.Dok_WalutaKurs / (decimal) Dokument.dok_WalutaLiczbaJednostek), 2);
                                currentLine.Ob_CenaBrutto	= Math.Round(currentLine.Ob_CenaBrutto * (Dokument.Dok_WalutaKurs / (decimal)Dokument.dok_WalutaLiczbaJednostek), 2);
                                currentLine.Ob_WartBrutto	= Math.Round(tempBrutto * (Dokument.Dok_WalutaKurs / (decimal)Dokument.dok_WalutaLiczbaJednostek), 2);
                                currentLine.Ob_WartNetto	= Math.Round(tempNetto * (Dokument.Dok_WalutaKurs / (decimal)Dokument.dok_WalutaLiczbaJednostek), 2);
                                currentLine.Ob_WartVat		= Math.Round(currentLine.Ob_WartBrutto - currentLine.Ob_WartNetto, 2);
                            } else
                            {
                                // Net-mode gross values are not rounded in this branch; only the
                                // VAT difference is rounded here, and the document totals are
                                // rounded after the loop.
                                currentLine.Ob_WartBrutto	= tempBrutto;
                                currentLine.Ob_WartNetto	= tempNetto;
                                currentLine.Ob_WartVat		= Math.Round(currentLine.Ob_WartBrutto - currentLine.Ob_WartNetto, 2);
                            }

							// Service and goods totals are kept apart, because the final gross
							// total is rebuilt from these two parts.
							if (isUsluga)
                            {
                                wyjscie.BruttoUS += currentLine.Ob_WartBrutto;
                                wyjscie.NettoUS += currentLine.Ob_WartNetto;
                            }
                            else
                            {
                                wyjscie.BruttoTW += currentLine.Ob_WartBrutto;
                                wyjscie.NettoTW += currentLine.Ob_WartNetto;
                            }
                            wyjscie.Vat += currentLine.Ob_WartVat;
                            wyjscie.Netto += currentLine.Ob_WartNetto;
                            wyjscie.Brutto += currentLine.Ob_WartBrutto;

                            var wejdz = true;

                            // removeItems holds every line of this order, and UsunPozycje has
                            // already deleted all old positions, so a matching line is written too.
                            if (isUpdated && removeItems != null)
                            {
                                if (removeItems.Where(a=>a.SKU == itm.Symbol || a.EAN == itm.EAN).Count() > 0)
                                {
                                    wejdz = true;
                                }
                            }
                            if (wejdz)
                            {
                                // The insert happens here; a failure carries linie's own message,
                                // prefixed with the position number.
                                if (!currentLine.Dodaj())
                                {
                                    ErrMsg = "Dodawanie pozycji nr " + iLp.ToString() + " : " + currentLine.ErrMsg;
                                    return false;
                                }
                            }
                            iLp++;
						}
						else
						{
							ErrMsg = $"Towar o symbolu: *{itm.Symbol}* jest zablokowany i nie może zostać dodany do zamówienia.";
							return false;
						}
					}

					ili++;    
				}
			}
			else
			{
				return false;
			}

            // Source lines whose symbol does not appear among the expanded lines are appended with
            // Pomin set on the caller's objects, so NoweLinie also lists them as lines that are
            // not to be written.
            if (Ustawienia.rozbijKomplet)
            {
                foreach (var l in Linie)
                {
                    if (NoweLinie.Where(a => a.Symbol == l.Symbol).Count() == 0)
                    {
                        l.Pomin = true;
                        NoweLinie.Add(l);
                    }
                }
            }

            // Gross total becomes the sum of the rounded goods and service parts, e.g. 35.055
            // rounds to 35.06. Netto is rounded from its own running sum, so it can differ from
            // NettoTW plus NettoUS by a cent. Vat is not rounded here.
            wyjscie.NettoTW = Math.Round(wyjscie.NettoTW, 2);
            wyjscie.NettoUS = Math.Round(wyjscie.NettoUS, 2);
            wyjscie.BruttoTW = Math.Round(wyjscie.BruttoTW, 2);
            wyjscie.BruttoUS = Math.Round(wyjscie.BruttoUS, 2);
            wyjscie.Brutto = Math.Round(wyjscie.BruttoTW + wyjscie.BruttoUS, 2);
            wyjscie.Netto = Math.Round(wyjscie.Netto,2);

            // wartoscZwrotu is never reassigned, so reaching this point returns true.
            return wartoscZwrotu;
		}

		/// <summary>
		/// Builds the transfer list: each non-service line of every order is resolved to a product
		/// and then to its symbol in the configured search field. Lines whose symbol comes back
		/// empty are left out.
		/// </summary>
		private void ZebranieDanych(List<emo.SharedCode.webAPI.Order.Dokumenty.Dokument> zam, Opcje.MM Ustawienia, MM przedmioty)
		{
			ErrMsg = string.Empty;

			foreach (emo.SharedCode.webAPI.Order.Dokumenty.Dokument dok in zam)
			{
				foreach (emo.SharedCode.webAPI.Order.Dokumenty.Linia itm in dok.Linie)
				{
					if (!CzyUsluga(itm.Symbol.ToLower()))
					{
						bool isAttr = false;
						string SymbolAttr = string.Empty;

						// Search options are copied from the transfer settings into a line
						// settings object; the position number is fixed at 1 and no prefix retry
						// is done here.
						int IdProdukt = SzukajSymbolu(1, itm , new Opcje.Linia() { SymbolToId = Ustawienia.SymbolToId, separatorAtrybutu = Ustawienia.separatorAtrybutu, CzyAtrybuty=Ustawienia.CzyAtrybut, szukajPoEAN=Ustawienia.szukajPoEAN, poCzymSzykacProduktu= Ustawienia.poCzymSzykacProduktu, CzyAtrybutyzPolaWlasnego= Ustawienia.CzyAtrybutzPolaWlasnego}, out isAttr, out SymbolAttr);
						string symbol = sys.znajdzSymbolTowarupoId(Ustawienia.poCzymSzykacProduktu , IdProdukt, (SqlConnection)Conn, (SqlTransaction)Trans);
						if (symbol!=string.Empty)
						{
							przedmioty.Dodaj(dok.Naglowek.OrderId, dok.Naglowek.Numer, dok.Naglowek.GUID, symbol, itm.Ilosc, dok.Naglowek.Magazyn, dok.Naglowek.AllwaysMM);
						}
					}		
				}
			}
		}

        /// <summary>
        /// Compares each warehouse id as text with the given string, so "3" matches 3 but "03" or "
        /// 3" do not; an empty list gives false.
        /// </summary>
        private bool CheckMagazyn(List<int> _jakieMag, string _magazyn)
        {

            bool CzyIstniejeMagazyn = false;

            foreach(int mag in _jakieMag)
            {
                if (mag.ToString() == _magazyn)
                {
                    CzyIstniejeMagazyn = true;
                    break;
                }
            }

            return CzyIstniejeMagazyn;

        }

		public ResultMM DodajZD(List<emo.SharedCode.webAPI.Order.Dokumenty.Dokument> zam, Opcje.MM Ustawienia)
		{
			ErrMsg = "Niezaimplementowano";
			return new ResultMM() { Linias = new List<emo.SharedCode.webAPI.Order.Dokumenty.LiniaMM>(), Result = false };
		}

		/// <summary>
		/// An empty warehouse order list fails before anything else; otherwise the work is handed
		/// to DodajMMPrzezSfere when that option is set.
		/// </summary>
		public ResultMM DodajMM(List<emo.SharedCode.webAPI.Order.Dokumenty.Dokument> zam, Opcje.MM Ustawienia)
		{
            if (Ustawienia.KolejnoscMagazynow.Count == 0)
            {
                ErrMsg = "Nie zaznaczono magazynów dla MM w zakładce s2s->Subiekt->Magazyny";
                return new ResultMM() { Linias = new List<emo.SharedCode.webAPI.Order.Dokumenty.LiniaMM>(), Result = false };
            }

            if (Ustawienia.WykonajMMPrzezSfere)
			{
				return DodajMMPrzezSfere(zam, Ustawienia);
			} else
            {
				ErrMsg = "Brak implementacji, należy wybrać opcję przez sferę.";
				return new ResultMM() { Linias = new List<emo.SharedCode.webAPI.Order.Dokumenty.LiniaMM>(), Result = false };
			}
		}

        /// <summary>
        /// Returns stock rows per warehouse for products whose chosen column equals the symbol.
        /// Inner joins drop products lacking a stock, price or VAT row, and several price rows
        /// repeat the stock rows.
        /// </summary>
        public static List<MagazynyStan> CheckStan(string _symbol, int _magazyn, decimal _ilosc, SqlConnection _conn, SqlTransaction _trans, string poleSymbol)
        {
            var wynik = new List<MagazynyStan>();

            try
            {
                using (dcDataContext db = new dcDataContext(_conn))
                {
                    db.Transaction = _trans;
                    // A custom column name is wrapped in brackets with any "]" doubled; without
                    // one the product symbol column is used.
                    string pole = string.IsNullOrEmpty(poleSymbol) ? "tw_Symbol" : "[" + poleSymbol.Replace("]", "]]") + "]";
                    string sql = string.Format("Select tw_Id, st_Stan, st_StanRez, st_MagId, mag_Nazwa, tw_IdVatSp, tw_JednMiary, tw_Symbol, tc_CenaNetto0, vat_Stawka from tw__Towar Inner JOIN tw_Stan on (st_TowId=tw_Id) Inner JOIN sl_Magazyn on (mag_Id=st_MagId) Inner JOIN tw_Cena on (tc_IdTowar=tw_Id) Inner JOIN sl_StawkaVAT on (vat_Id=tw_IdVatSp) Where {0}=@p0", pole);
                    // The symbol travels as the first query argument for @p0 rather than being
                    // pasted into the SQL text.
                    wynik = db.ExecuteQuery<MagazynyStan>(sql, _symbol).ToList();
                }
            }
            catch
            {
                
            }
                       
            // Any exception is swallowed before wynik is reassigned, so a failed query returns an
            // empty list.
            return wynik;
        }
    }
}
