/*
 * Creates stock-transfer (MM) documents in InsERT Subiekt through its COM interface, moving goods
 * from subordinate warehouses to their main warehouse. For each main warehouse and each of its
 * subordinate warehouses listed by the input, the matching lines are gathered and one MM document
 * is saved for them. The work runs on a separate task that the calling thread waits for, so the
 * call is synchronous, and the outcome comes back through a TaskCompletionSource. Login details
 * come from ConnectionInfo and document options from the input's Opcje. Exceptions are caught,
 * leaving Result false and the message in ErrMsg.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Threading.Tasks;
using static emo.SharedCode.webAPI.Order.Dokumenty;
using bralaVik.web;
using InsERT;
using InsERT.Moria.Klienci;
using InsERT.Mox.DatabaseAccess;





namespace lormeVan.Set.Zamowienia {
    public partial class Navireo : IZamowienia, IDisposable {
        
        
        
        // Utworzenie dokumentów MM z magazynów podrzędnych do magazynów głównych.
        public ResultMM obslugaRW(MM _przedmioty) {
            // The task's own result object reuses this line list, so the returned object carries
            // the same lines the caller passed in.
            ResultMM result = new ResultMM() { Linias = _przedmioty.Linije };
            var source = new TaskCompletionSource<ResultMM>();
            Opcje.MM Ustawienia = _przedmioty.Opcje;

            Task task = Task.Factory.StartNew(() => {
                // Result starts false and is set true only after every warehouse pair has been
                // processed without an exception.
                ResultMM b = new ResultMM() { Linias = result.Linias, Result = false };
                try
                {
                    InsERT.GT g = (InsERT.GT)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("F8605331-7454-4A45-98DB-A69EBB3D2947")));

                    g.Produkt = ProduktEnum.gtaProduktSubiekt;
                    // Windows authentication needs no user name or password. Mixed mode passes the
                    // SQL login from ConnectionInfo.
                    if (ConnectionInfo.IsWindowsAuthentication)
                        g.Autentykacja = AutentykacjaEnum.gtaAutentykacjaWindows;
                    else 
                    {
                        g.Autentykacja = AutentykacjaEnum.gtaAutentykacjaMieszana;
                        g.Uzytkownik = ConnectionInfo.UserName;
                        g.UzytkownikHaslo = ConnectionInfo.Password;
                    }

                    g.Serwer = ConnectionInfo.Server;
                    g.Baza = ConnectionInfo.DatabaseName;
                    // The application operator login is set separately from the database login
                    // above.
                    g.Operator = ConnectionInfo.AppUserName;
                    g.OperatorHaslo = ConnectionInfo.AppPassword;
                    int t = 6;
                    InsERT.Navireo n = (InsERT.Navireo)g.Uruchom(2, t);

                    try
                    {
                        foreach (string magazynGlownyS in _przedmioty.PobierzMagazynyGlowne())
                        {
                            int magazynGlowny = 0;
                            // If the ID does not parse, TryParse leaves 0, and that value is still
                            // used to look up subordinate warehouses.
                            int.TryParse(magazynGlownyS, out magazynGlowny);

                            foreach (mmMagazyn _magMM in _przedmioty.PobierzMagazyny(magazynGlowny))
                            {
                                // Lines are matched on main warehouse, source warehouse and order
                                // number. A document is created only when at least one line
                                // matches.
                                List<LiniaMM> lm = b.Linias.Where(a => a.MagazynGlowny == magazynGlowny && a.Magazyn == _magMM.mag_Id && a.Numer == _magMM.NumerZam).ToList();
                                if (lm.Count > 0)
                                {
                                    SuDokument MM = n.SuDokumentyManager.DodajMM();

                                    MM.MagazynNadawczyId = _magMM.mag_Id;
                                    MM.OdbiorcaId = magazynGlowny;
                                    MM.MagazynOdbiorczyId = magazynGlowny;
                                    MM.Tytul = "s2s - sklep";
                                    MM.Podtytul = "MM - automat";
                                    MM.Uwagi = "Braki na magazynie.";
                                    // With OneToOne enabled, the order number replaces the default
                                    // note.
                                    if (Ustawienia.OneToOne)
                                        MM.Uwagi = "Zamówienie numer:" + _magMM.NumerZam;
                                    MM.KategoriaId = 10;
                                    MM.MiejsceWystawienia = Ustawienia.MiejsceWystawienia;
                                    MM.DataWystawienia = DateTime.Now;
                                    MM.DataMagazynowa = DateTime.Now;
                                    MM.DataOtrzymania = DateTime.Now;
                                    MM.Wystawil = "robotSklepowy";
                                    MM.Odebral = "robotSklepowy";
                                    MM.WalutaSymbol = "PLN";
                                    MM.WalutaKurs = 1;
                                    MM.TerminRealizacji = DateTime.Now;
                                    // If both flags are set, the deferred status wins over the
                                    // source-side status.
                                    if (Ustawienia.MMOdlozonySkutekMagazynowy)
                                        MM.StatusDokumentu = SubiektDokumentStatusEnum.gtaSubiektDokumentStatusOdlozony;
                                    else if (Ustawienia.MMZeSkutkiemNaZrodlowym)
                                        MM.StatusDokumentu = SubiektDokumentStatusEnum.gtaSubiektDokumentStatusWywolanyNa;
                                    else
                                        MM.StatusDokumentu = SubiektDokumentStatusEnum.gtaSubiektDokumentStatusWywolany;

                                    foreach (LiniaMM l in lm)
                                    {
                                        // The discount is set to zero, so the net price before
                                        // discount is the line's full price.
                                        SuPozycja pos = MM.Pozycje.Dodaj(l.Towar);
                                        pos.CenaNettoPrzedRabatem = l.Cena;
                                        pos.IloscJm = l.Ilosc;
                                        pos.VatId = l.VAT;
                                        pos.RabatProcent = 0m;
                                    }
                                    // Each document is saved on its own. An exception in a later
                                    // pair leaves earlier documents saved while Result stays
                                    // false.
                                    MM.Zapisz();
                                }
                            }
                        }
                        b.Result = true;
                    }
                    catch (Exception ex)
                    {
                        b.Result = false;
                        ErrMsg = ex.Message;
                    }

                    // These steps run after an inner exception too, because the inner catch does
                    // not rethrow.
                    n.Zakoncz();
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(n);

                    System.Runtime.InteropServices.Marshal.ReleaseComObject(g);
                }
                catch (Exception ex) {
                    b.Result = false;
                    ErrMsg = ex.Message;
                }
                // Both catch blocks swallow their exception, so this line is reached and the
                // result is set before the task ends.
                source.SetResult(b);
            });
            task.Wait();

            // The task has already finished, so Result is available without blocking.
            return source.Task.Result;
        }
    }
}
