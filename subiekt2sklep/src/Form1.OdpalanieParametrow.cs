/*
 * Turns the command-line arguments into start-up state and, when a database connection works,
 * prepares the list of orders to work on. Results are not returned. Login values go into
 * DbConfigParameters. Shop, task and filter settings go into the static parametryLiniiPolecen.
 * Document type and status go into TypeBSWDoc and StateBSW. The arguments are read in several
 * passes: one looks only for --crypto, one reads and checks the login values, and one reads shop
 * and task options. That third pass runs even without a connection. With a connection the method
 * then picks the shop, registers the process through AddPID and checks the module license. With
 * the license it fills OneOrderIDs or Numbers from the BSW calls (GetBSWDocs, CheckBSWDocs,
 * BlockQueue, GetBlockBSW, AddOrderToQueue). Because options change shared state as they are read,
 * their order on the command line can change the outcome.
 */
using Newtonsoft.Json;
using System;
using System.Data;
using System.Windows.Forms;
using valroDex.Connection.Helpers;
using bralaVik.Cryptography;
using emoToolKit.formatki;
using System.Diagnostics.Eventing.Reader;
using System.Web;
using Telerik.WinControls.UI;
using bralaVik.Helpers.New;
using System.IO;
using emoToolKit.ERP.baza;
using System.Linq;
using System.Collections.Generic;
using emo.SharedCode.Helpers;
using static emoToolKit.formatki.firma_licencja;
using static emoToolKit.objekty.licencje;
using System.Diagnostics;
using Microsoft.Win32.TaskScheduler;
using emoToolKit.objekty;
using allegro_api.obiekty.Allegro;
using Newtonsoft.Json.Linq;
using Exception = System.Exception;
using System.Data.Entity.Core.EntityClient;
using System.Threading;
using System.Diagnostics.Eventing;
using System.Windows.Forms.Integration;
using System.Media;
using bralaVik.Helpers;
using System.Security.Policy;
using Telerik.WinControls;
using System.Data.SqlClient;
using System.Xml.Linq;
using static subiekt2sklep.Form1;
using subiekt2sklep.model;

namespace subiekt2sklep
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Most options are found with string.Contains, so an option is recognised anywhere inside
        /// an argument, and its value is the text after '='. An option given twice is read twice:
        /// for single settings the later one wins, while most list options add to what is already
        /// there. Nothing is returned. The outcome is left in DbConfigParameters,
        /// parametryLiniiPolecen, IsConnection, sqlCmd, errMsg, SklepId, TypeBSWDoc, StateBSW and
        /// IsCheckFileBWS.
        /// </summary>
        private void OdpalanieParametrow(string[] arg)
        {
            // flag records which required login parts were supplied: index 0 user, 1 password, 2
            // database (--osys), 3 server, 4 the authentication mode. ab becomes true as soon as
            // any of these options is seen. Only then is the completeness of all five checked;
            // with none of them the saved configuration is used instead.
            bool[] flag = new bool[5];
            var ab = false;
            flag[0] = false;
            flag[1] = false;
            flag[2] = false;
            flag[3] = false;
            flag[4] = false;

            // --crypto is searched for in a pass of its own. That way it may stand before or after
            // the login options, and the decryption after the next pass still covers every value
            // read there.
            bool wersjaSzyfrowa = false;
            foreach (string param in arg)
            {
                if (param.Contains("--crypto"))
                {
                    wersjaSzyfrowa = true;
                }
            }

            // The login options are split at the first '=' only (count 2), so a value that itself
            // contains '=' stays whole: "--pwd=ab=c" gives "ab=c". --emo_user, --autoauth and
            // --navireo split at every '=' and take only the piece between the first and the
            // second '='. --user is tested first, and none of the later names contains "--user",
            // so each argument lands in one branch.
            foreach (string param in arg)
            {
                if (param.Contains("--user"))
                {
                    flag[0] = true;
                    DbConfigParameters.cmdUser = param.Split(new char[] { '=' }, 2)[1];
                    ab = true;
                }
                else if (param.Contains("--pwd"))
                {
                    // A password counts as choosing the authentication mode (flag 4) and turns
                    // cmdIsAuth off, so --pwd alone meets the --autoauth requirement. Arguments
                    // are handled in order, so a later --autoauth can still change cmdIsAuth
                    // again.
                    flag[1] = true;
                    DbConfigParameters.cmdPwd = param.Split(new char[] { '=' }, 2)[1];
                    flag[4] = true;
                    DbConfigParameters.cmdIsAuth = false;
                    ab = true;
                }
                else if (param.Contains("--osys"))
                {
                    flag[2] = true;
                    DbConfigParameters.cmdDatabase = param.Split(new char[] { '=' }, 2)[1];
                    ab = true;
                }
                else if (param.Contains("--server"))
                {
                    flag[3] = true;
                    DbConfigParameters.cmdServer = param.Split(new char[] { '=' }, 2)[1];
                    ab = true;
                }
                else if (param.Contains("--asql_user"))
                {
                    // --asql_user and --asql_login both fill cmdAppUser; when both are given,
                    // whichever comes later on the command line wins.
                    DbConfigParameters.cmdAppUser = param.Split(new char[] { '=' }, 2)[1];
                }
                else if (param.Contains("--asql_login"))
                {
                    DbConfigParameters.cmdAppUser = param.Split(new char[] { '=' }, 2)[1];
                }
                else if (param.Contains("--emo_user"))
                {
                    // EmoUser and EmoPwd go into parametryLiniiPolecen, not DbConfigParameters, so
                    // they are not among the six values decrypted under --crypto.
                    parametryLiniiPolecen.EmoUser = param.Split(new Char[] { '=' })[1];
                }
                else if (param.Contains("--emo_pwd"))
                {
                    // The pattern takes the password up to the first whitespace or quote, or a
                    // whole quoted value with its quote characters. "--emo_pwd=abc" gives abc,
                    // "--emo_pwd=ab'c" gives ab, and "--emo_pwd='a b'" gives 'a b' with the
                    // quotes. When the group is empty, for example with "--emo_pwd=", the plain
                    // split is used and stores an empty string.
                    var m = System.Text.RegularExpressions.Regex.Match(param, "--emo_pwd=(?<emo_pwd>[^\\s\"']+|\"[^\"]*\"|'[^']*')");
                    if (!string.IsNullOrEmpty(m.Groups["emo_pwd"].Value))
                    {
                        parametryLiniiPolecen.EmoPwd = m.Groups["emo_pwd"].Value;
                    }
                    else
                    {
                        parametryLiniiPolecen.EmoPwd = param.Split(new Char[] { '=' })[1];
                    }
                }
                else if (param.Contains("--asql_pwd"))
                {
                    DbConfigParameters.cmdAppPwd = param.Split(new char[] { '=' }, 2)[1];
                }
                else if (param.Contains("--autoauth"))
                {
                    flag[4] = true;
                    string[] tmp = param.Split(new char[] { '=' });
                    // Convert.ToBoolean accepts only the words true or false, in any case and with
                    // surrounding spaces. Text such as "1" or "yes" throws FormatException, and
                    // nothing in this loop catches it. flag[4] is set before the conversion,
                    // whatever the value.
                    DbConfigParameters.cmdIsAuth = Convert.ToBoolean(tmp[1]);
                    ab = true;
                    // With --autoauth=true the user and password count as supplied, so "--server=S
                    // --osys=D --autoauth=true" sets all five flags. This test compares the
                    // lowercased value exactly with "true" and does not trim it. " true" therefore
                    // converts to true above but does not mark the flags here.
                    if (tmp[1].ToLower() == "true")
                    {
                        flag[1] = true;
                        flag[0] = true;
                    }
                }
                else if (param.Contains("--navireo"))
                {
                    // Unlike the other login options, --navireo does not set ab, so it alone does
                    // not switch to the command-line login path.
                    DbConfigParameters.cmdIsNavireo = Convert.ToBoolean(param.Split(new char[] { '=' })[1]);
                }
                else if (param.Contains("--eorder2"))
                {
                    parametryLiniiPolecen.EOrder = true;
                    parametryLiniiPolecen.EOrderType = 2;
                }
                else if (param.Contains("--eorder"))
                {
                    parametryLiniiPolecen.EOrder = true;
                    parametryLiniiPolecen.EOrderType = 1;
                }
            }

            // All six DbConfigParameters values go through CryptoDES.Decrypt, whether or not the
            // matching option was given in this run. The emo and navireo values are left as read.
            if (wersjaSzyfrowa)
            {
                DbConfigParameters.cmdUser = CryptoDES.Decrypt(DbConfigParameters.cmdUser);
                DbConfigParameters.cmdPwd = CryptoDES.Decrypt(DbConfigParameters.cmdPwd);
                DbConfigParameters.cmdDatabase = CryptoDES.Decrypt(DbConfigParameters.cmdDatabase);
                DbConfigParameters.cmdServer = CryptoDES.Decrypt(DbConfigParameters.cmdServer);
                DbConfigParameters.cmdAppUser = CryptoDES.Decrypt(DbConfigParameters.cmdAppUser);
                DbConfigParameters.cmdAppPwd = CryptoDES.Decrypt(DbConfigParameters.cmdAppPwd);
            }

            if (ab)
            {
                // Collects the names of the missing login parts, one per line; an empty string
                // means all five were supplied. Example: "--server=S --osys=D" leaves "--user",
                // "--pwd" and "--autoauth=[true|false]" on three lines. "--server=S --osys=D
                // --pwd=x" leaves only "--user", because --pwd also set flag 4.
                string strbrakopcji = string.Empty;

                for (int i = 0; i < 5; ++i)
                {
                    if (!flag[i])
                    {
                        switch (i)
                        {
                            case 0:
                                strbrakopcji += $@"--user{Environment.NewLine}";
                                break;
                            case 1:
                                strbrakopcji += $@"--pwd{Environment.NewLine}";
                                break;
                            case 2:
                                strbrakopcji += $@"--osys{Environment.NewLine}";
                                break;
                            case 3:
                                strbrakopcji += $@"--server{Environment.NewLine}";
                                break;
                            case 4:
                                strbrakopcji += $@"--autoauth=[true|false]{Environment.NewLine}";
                                break;
                        }

                    }
                }

                // The || stops at the first true part. When an option is missing, CheckConnection
                // is not called and errMsg keeps its earlier value. When all options are present
                // but the connection fails, the logged list of missing options is empty. ExitCode
                // 2 is written only if Exit is already true at this point.
                if (strbrakopcji != string.Empty || !ConnectionHelper.CheckConnection(GetConnStr(Form1.DbType.calmeRel), out errMsg))
                {
                    IsConnection = false;

                    evLog().WriteEntry($@"Brak nazw parametrów lub wartości parametrów są błędne: {strbrakopcji}", EventLogEntryType.Error);

                    if (parametryLiniiPolecen.Exit)
                    {
                        parametryLiniiPolecen.ExitCode = 2;
                    }
                }
                else
                {
                    // sqlCmd marks that the working connection was built from login values given
                    // on the command line.
                    sqlCmd = true;
                    IsConnection = true;
                }
            }
            else
            {
                // No login options were given, so the connection comes from the saved
                // configuration. If that fails, only the task options are read below.
                IsConnection = ConnectionHelper.CheckConnection(GetConnStr(Form1.DbType.calmeRel), out errMsg);

                if (!IsConnection)
                {
                    if (parametryLiniiPolecen.Exit)
                    {
                        parametryLiniiPolecen.ExitCode = 2;
                    }
                }
            }

            if (IsConnection)
            {
                // The connection string is saved to calmeRelData.eMag through ProtectedConnStrFile
                // only when that file does not exist yet, so an existing file is never overwritten
                // here. Any exception while saving is swallowed, and start-up carries on without
                // the file.
                if (!ProtectedConnStrFile.Exists("calmeRelData.eMag"))
                {
                    try
                    {
                        ProtectedConnStrFile.Save("calmeRelData.eMag", GetConnStr(Form1.DbType.calmeRel), "PROTECT_KEY_PLACEHOLDER");
                    }
                    catch
                    {}
                }
            }

            // State for the task pass. tmpNazwaUstawienia ends up in
            // parametryLiniiPolecen.Ustawienie. sklId is the shop id, where 0 means none was
            // given. szakt holds an error text that is logged only for task runs.
            var tmpUst = new string[2];

            var szakt = string.Empty;

            int sklId = 0;

            var tmpNazwaUstawienia = string.Empty;

            // TypeBSWDoc and StateBSW are reset on each call, then changed by options in argument
            // order, so a later option overrides an earlier one. "--typeBSW=2 --select1" ends with
            // type 4, and "--select1 --typeBSW=2" ends with type 2. In the code below, types 1, 2
            // and 3 choose a queue in SetQueue, and type 4 filters documents by StateBSW.
            TypeBSWDoc = 1;
            StateBSW = string.Empty;

            // Set only by --StanyBSWA. It is read after the license check, where it chooses the
            // first and highest-priority branch of the BSW handling.
            bool blockBSW = false;

            foreach (string param in arg)
            {
                // --shop takes a numeric shop id. A positive id is turned into a name by
                // sklepy.GetName. Zero or a negative id stays in sklId and records an error text
                // in szakt. A non-numeric value is kept as the name, and sklId is left unchanged.
                // Example: "--shop=7" gives id 7 and the name read for it, while "--shop=abc"
                // keeps "abc" with id 0. Any exception, including an argument without '=', is
                // written to the event log instead of stopping the pass.
                if (param.Contains("--shop"))
                {
                    try
                    {
                        tmpUst = param.Split(Convert.ToChar("="));
                        tmpNazwaUstawienia = tmpUst[1];
                        int idInt = 0;

                        if (int.TryParse(tmpNazwaUstawienia, out idInt))
                        {
                            sklId = idInt;

                            if (sklId > 0)
                            {
                                tmpNazwaUstawienia = emoToolKit.ERP.baza.sklepy.GetName(sklId, GetConnStr(Form1.DbType.calmeRel));
                            }
                            else
                            {
                                szakt = $"Sklep o identyfikatorze? '{tmpNazwaUstawienia}'? {Environment.NewLine}Brak konfiguracji wprowadź inne parametry wejściowe!";
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        using (var log = evLog())
                        {
                            log.WriteEntry($"Któś zmienił nazwę metody z 'DodajTowar' na {ex.Message}?", EventLogEntryType.Error);
                            log.Close();
                        }
                    }
                }
                else if (param.Length > 12 && ("-ustid=" == param.Substring(0, 11)))
                {
                    try
                    {
                        tmpUst = param.Split(Convert.ToChar("="));
                        tmpNazwaUstawienia = tmpUst[1];
                        sklId = emoToolKit.ERP.baza.sklepy.GetId(tmpNazwaUstawienia, GetConnStr(Form1.DbType.calmeRel));

                        if(sklId < 1)
                        {
                            szakt = $"Sklep o nazwach? '{tmpNazwaUstawienia}'? {Environment.NewLine}Brak konfiguracji wprowadź inne parametry wejściowe!";
                        }
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            var objLog = new emoToolKit.objekty.EventLog(GetConnStr(Form1.DbType.calmeRel))
                            {
                                Source = "calmeReldane"
                            };
                            objLog.WriteEntry($"Któś zmienił nazwę metody z 'DodajTowar' na {ex.Message}?", EventLogEntryType.Error);
                        }
                        catch (Exception ex1)
                        {
                            szakt = ex1.Message;
                        }
                    }
                }
                else if (param.Contains("--onlyupdate"))
                {
                    // UpdateData is stamped with the moment the arguments were read.
                    Form1.parametryLiniiPolecen.Update = true;
                    Form1.parametryLiniiPolecen.UpdateData = DateTime.Now;
                }
                else if (param.Contains("--listStates"))
                {
                    // Replaces any earlier state list with the comma-separated states, each
                    // lowercased and trimmed. Duplicates are dropped after that normalisation, so
                    // "--listStates=New, new ,Sent" gives ["new", "sent"].
                    tmpUst = param.Split(Convert.ToChar("="));
                    string[] tmpsate = tmpUst[1].Split(',');

                    if (tmpsate.Length > 0)
                    {
                        parametryLiniiPolecen.CurrentStates = new List<string>();

                        foreach (var item in tmpsate)
                        {
                            if (parametryLiniiPolecen.CurrentStates.Where(e => e == item.ToLower().Trim()).Count() == 0)
                            {
                                parametryLiniiPolecen.CurrentStates.Add(item.ToLower().Trim());
                            }
                        }
                    }
                }
                else if (param.Contains("--SKUs"))
                {
                    // Works like --listStates: "--SKUs=AB1,ab1 ,C2" gives ["ab1", "c2"]. The
                    // option name itself is matched case-sensitively, so "--skus" is not
                    // recognised.
                    tmpUst = param.Split(Convert.ToChar("="));
                    string[] SKUs = tmpUst[1].Split(',');

                    if (SKUs.Length > 0)
                    {
                        parametryLiniiPolecen.SKUs = new List<string>();

                        foreach (var item in SKUs)
                        {
                            if (parametryLiniiPolecen.SKUs.Where(e => e == item.ToLower().Trim()).Count() == 0)
                            {
                                parametryLiniiPolecen.SKUs.Add(item.ToLower().Trim());
                            }
                        }
                    }
                }
                else if (param.Contains("--typeBSW"))
                {
                    // A non-numeric value leaves TypeBSWDoc as it was, either 1 from the reset
                    // above or the value set by an earlier option.
                    tmpUst = param.Split(Convert.ToChar("="));
                    int typ = 0;

                    if (int.TryParse(tmpUst[1], out typ))
                    {
                        TypeBSWDoc = typ;
                    }
                }
                else if (param.Contains("--allmarket"))
                {
                    parametryLiniiPolecen.AllMarketPlaces = true;
                }
                else if (param.Contains("--marketid"))
                {
                    // MarketPlaceIDs is not cleared here, so several --marketid arguments add up.
                    // A plain number is added directly. A comma list adds each number not yet
                    // present and skips parts that are not numbers, so "--marketid=3,x,5,3" adds 3
                    // and 5. A value with no comma that is not a number adds nothing.
                    tmpUst = param.Split(Convert.ToChar("="));
                    Form1.parametryLiniiPolecen.IsNumber = false;
                    tmpUst = param.Split(Convert.ToChar("="));

                    int marketId = 0;

                    if (int.TryParse(tmpUst[1], out marketId))
                    {
                        parametryLiniiPolecen.MarketPlaceIDs.Add(marketId);
                    }
                    else if (tmpUst[1].Contains(','))
                    {
                        var tmp = tmpUst[1].Split(',');

                        foreach (var item in tmp)
                        {
                            if (int.TryParse(item, out marketId))
                            {
                                if (parametryLiniiPolecen.MarketPlaceIDs.Where(e => e == marketId).Count() == 0)
                                {
                                    parametryLiniiPolecen.MarketPlaceIDs.Add(marketId);
                                }
                            }
                        }
                    }

                }
                else if (param.Contains("--limit"))
                {
                    // Limit caps how many documents from GetBSWDocs are passed to CheckBSWDocs in
                    // the --StanyBSWA branch. A non-numeric value leaves Limit as it was.
                    tmpUst = param.Split(Convert.ToChar("="));

                    int limit = 0;

                    if (int.TryParse(tmpUst[1], out limit))
                    {
                        parametryLiniiPolecen.Limit = limit;
                    }
                }
                else if (param.Contains("--order"))
                {
                    // "--order=12" sets OneOrderID to 12 and turns OneOrder on.
                    // "--order=12,AB/3,12" turns OneOrder on, puts 12 once into OneOrderIDs and
                    // puts "AB/3" into Numbers. "--order=AB/3" alone only adds to Numbers, without
                    // OneOrder. Duplicates are checked against what the lists already hold.
                    Form1.parametryLiniiPolecen.IsNumber = false;
                    tmpUst = param.Split(Convert.ToChar("="));

                    int order = 0;

                    if (int.TryParse(tmpUst[1], out order))
                    {
                        parametryLiniiPolecen.OneOrderID = order;

                        parametryLiniiPolecen.OneOrder = true;

                        // When --oceny (the Scheduler task) was read earlier, the single id is
                        // copied into OneOrderIDs as well. The --oceny branch does the same copy
                        // when --order comes first, so both argument orders end with the same
                        // list.
                        if (parametryLiniiPolecen.Polecenie == parametryLiniiPolecen.Polecenia.Scheduler)
                        {
                            if(parametryLiniiPolecen.OneOrderIDs.Count == 0 && parametryLiniiPolecen.OneOrderID.Value > 0)
                            {
                                if(parametryLiniiPolecen.OneOrderIDs.Where(e => e == parametryLiniiPolecen.OneOrderID.Value).Count() == 0)
                                {
                                    parametryLiniiPolecen.OneOrderIDs.Add(parametryLiniiPolecen.OneOrderID.Value);
                                }
                            }
                        }
                    }
                    else if (tmpUst[1].Contains(','))
                    {
                        Form1.parametryLiniiPolecen.IsNumber = false;
                        var t = tmpUst[1].Split(',');

                        parametryLiniiPolecen.OneOrder = true;

                        foreach (var item in t)
                        {
                            if (int.TryParse(item, out order))
                            {
                                if (parametryLiniiPolecen.OneOrderIDs.Where(e => e == order).Count() == 0)
                                {
                                    parametryLiniiPolecen.OneOrderIDs.Add(order);
                                }
                            }
                            else
                            {
                                if (parametryLiniiPolecen.Numbers.Where(e => e == item).Count() == 0)
                                {
                                    parametryLiniiPolecen.Numbers.Add(item);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (parametryLiniiPolecen.Numbers.Where(e => e == tmpUst[1]).Count() == 0)
                        {
                            parametryLiniiPolecen.Numbers.Add(tmpUst[1]);
                        }
                    }
                }
                else if (param.Contains("--number"))
                {
                    // --number treats every value as text, never as an id. A comma list turns
                    // OneOrder on and adds each entry not yet present. A single value is added
                    // without turning OneOrder on. Entries are not trimmed, so "A1, A1" yields two
                    // entries, "A1" and " A1".
                    Form1.parametryLiniiPolecen.IsNumber = true;
                    tmpUst = param.Split(Convert.ToChar("="));

                    if (tmpUst[1].Contains(','))
                    {
                        var oi = tmpUst[1].Split(',');

                        parametryLiniiPolecen.OneOrder = true;

                        foreach (var item in oi)
                        {
                            if (parametryLiniiPolecen.Numbers.Where(e => e == item).Count() == 0)
                            {
                                parametryLiniiPolecen.Numbers.Add(item);
                            }
                        }

                    }
                    else
                    {
                        parametryLiniiPolecen.Numbers.Add(tmpUst[1]);
                    }
                }
                else if (param.Contains("--quanto"))
                {
                    // int.TryParse sets its out value to 0 when parsing fails, so a non-numeric
                    // value stores 0 here and in --ponumber and --period.
                    tmpUst = param.Split(Convert.ToChar("="));

                    int w = 0;

                    int.TryParse(tmpUst[1], out w);

                    parametryLiniiPolecen.ProduktyRoznicaCzas = w;
                }
                else if (param.Contains("--ponumber"))
                {
                    tmpUst = param.Split(Convert.ToChar("="));

                    int w = 0;

                    int.TryParse(tmpUst[1], out w);

                    // HowManyOrders caps the documents kept after CheckBSWDocs; 0, which is also
                    // what a bad value gives, means no cap.
                    parametryLiniiPolecen.HowManyOrders = w;
                }
                else if (param.Contains("--period"))
                {
                    tmpUst = param.Split(Convert.ToChar("="));

                    int w = 0;

                    int.TryParse(tmpUst[1], out w);

                    // Days becomes the period passed to GetBSWDocs and GetBlockBSW. There a 0 is
                    // raised to 1 day.
                    parametryLiniiPolecen.Days = w;
                }
                else if (param.Contains("--unit"))
                {
                    tmpUst = param.Split(Convert.ToChar("="));

                    // The unit text is stored exactly as given, with no check against known
                    // values.
                    parametryLiniiPolecen.ProduktyRoznicaJednostka = tmpUst[1];
                }
                else if (param.Contains("--toquantity"))
                {
                    tmpUst = param.Split(Convert.ToChar("="));

                    int w = 10000000;

                    int.TryParse(tmpUst[1], out w);

                    parametryLiniiPolecen.IsQtyTo = w;
                }
                else if (param.Contains("--quantity") && !param.Contains("--toquantity"))
                {
                    tmpUst = param.Split(Convert.ToChar("="));

                    int w = 0;

                    int.TryParse(tmpUst[1], out w);

                    parametryLiniiPolecen.IsQty = w;
                }
                else if (param.IndexOf("--co_aktualizowac", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    // This is the only option matched case-insensitively, so "--CO_AKTUALIZOWAC=x"
                    // is also accepted. The value is stored as plain text.
                    tmpUst = param.Split(Convert.ToChar("="));

                    parametryLiniiPolecen.CoAktualizowac = tmpUst[1];
                }
                else if (param.Contains("--idws"))
                {
                    tmpUst = param.Split(Convert.ToChar("="));

                    // Surrounding double quotes are trimmed from the value, so "--idws=\"42\""
                    // stores 42.
                    parametryLiniiPolecen.WorkerStateId = tmpUst[1].Trim('"');;
                }

                // The exact-match options below are compared with the whole argument; one block per
                // group of options. Adding an option means adding its comparison to a group's test
                // and its branch inside that group.
                {
                        {
                            // These options carry no value and must match the whole argument,
                            // including case. Many of them set Polecenie and Exit. When several
                            // are given, the last one in argument order decides Polecenie, while
                            // flags set by the earlier ones stay set.
                            if (param == "--BSWLicense")
                            {
                                if (param == "--BSWLicense")
                                {
                                    parametryLiniiPolecen.Polecenie = parametryLiniiPolecen.Polecenia.LicenseForBSW;
                                    parametryLiniiPolecen.Exit = true;
                                }
                            }
                            else if (param == "--BSWAddToQueue")
                            {
                                if (param == "--BSWAddToQueue")
                                {
                                    parametryLiniiPolecen.Polecenie = parametryLiniiPolecen.Polecenia.KlienciImport;
                                    parametryLiniiPolecen.Exit = true;
                                }
                            }
                            else if (param == "--onlyflagwork")
                            {
                                if (param == "--onlyflagwork")
                                {
                                    parametryLiniiPolecen.Polecenie = parametryLiniiPolecen.Polecenia.FakturyImport;
                                    parametryLiniiPolecen.Exit = true;
                                    // The FakturyImport task here comes with document type 3,
                                    // which points SetQueue at "Faktury" and makes BSWBlockInvoice
                                    // decide withStockService.
                                    TypeBSWDoc = 3;
                                }
                            }
                            else if (param == "--onlypackagework")
                            {
                                if (param == "--onlypackagework")
                                {
                                    parametryLiniiPolecen.OnlyNotExists = true;
                                }
                            }
                        }

                        {
                            if (param == "--AllStates")
                            {
                                if (param == "--AllStates")
                                {
                                    // AddToQueue changes what the --StanyBSWA branch does with the
                                    // documents it finds: they go to SetQueue instead of into
                                    // OneOrderIDs or Numbers. Close is set as well as Exit.
                                    parametryLiniiPolecen.AddToQueue = true;
                                    parametryLiniiPolecen.Exit = true;
                                    parametryLiniiPolecen.Close = true;
                                }
                            }
                            else if (param == "--zamowienia")
                            {
                                if (param == "--zamowienia")
                                {
                                    // Type 4 from an earlier status option is kept. "--select1
                                    // --zamowienia" therefore ends with type 4 and the status text
                                    // from --select1, while "--zamowienia" alone gives type 1.
                                    if (TypeBSWDoc != 4)
                                    {
                                        TypeBSWDoc = 1;
                                    }
                                    Form1.parametryLiniiPolecen.Polecenie = parametryLiniiPolecen.Polecenia.Zamówienia;
                                    Form1.parametryLiniiPolecen.Exit = true;
                                }
                            }
                        }

                        {
                            if (param == "--StanyBSWA")
                            {
                                if (param == "--StanyBSWA")
                                {
                                    // Only blockBSW is set here; nothing happens until after the
                                    // license check, where it selects the GetBSWDocs branch ahead
                                    // of every other branch.
                                    blockBSW = true;
                                }
                            }
                            else if (param == "--clozeBSW")
                            {
                                if (param == "--clozeBSW")
                                {
                                    Form1.parametryLiniiPolecen.Polecenie = parametryLiniiPolecen.Polecenia.Gradacja;
                                    Form1.parametryLiniiPolecen.Exit = true;
                                }
                            }
                            else if (param == "--listaBSW")
                            {
                                if (param == "--listaBSW")
                                {
                                    parametryLiniiPolecen.ProduktyRoznica = true;
                                }
                            }
                            else if (param == "--stanyBSW")
                            {
                                if (param == "--stanyBSW")
                                {
                                    Form1.parametryLiniiPolecen.Polecenie = parametryLiniiPolecen.Polecenia.Produkty;
                                    Form1.parametryLiniiPolecen.Exit = true;
                                }
                            }
                            else if (param == "--select1")
                            {
                                if (param == "--select1")
                                {
                                    // Each option that sets type 4 also sets StateBSW. The text is
                                    // used for more than messages. With --StanyBSWA it is compared
                                    // exactly with each document's state. It is also passed to
                                    // GetBlockBSW, BlockQueue and AddOrderToQueue, so rewording it
                                    // changes which documents match.
                                    StateBSW = "aktualizacji flag.";
                                    TypeBSWDoc = 4;
                                    Form1.parametryLiniiPolecen.Polecenie = parametryLiniiPolecen.Polecenia.Flagi;
                                    Form1.parametryLiniiPolecen.Exit = true;
                                }
                            }
                            else if (param == "--produktyw")
                            {
                                if (param == "--produktyw")
                                {
                                    parametryLiniiPolecen.TrybPracyAllegro = allegro_api.obiekty.Allegro.szablon.TrybPracy.Produkty;
                                }
                            }
                        }

                        {
                            if (param == "--AtrybutyWymus")
                            {
                                if (param == "--AtrybutyWymus")
                                {
                                    parametryLiniiPolecen.WymusAtrybuty = true;
                                }
                            }
                            else if (param == "--ProduktyzaMM")
                            {
                                if (param == "--ProduktyzaMM")
                                {
                                    // Document type 2 goes with this task: SetQueue uses
                                    // "Paragony", and BSWBlockReceipt decides withStockService.
                                    TypeBSWDoc = 2;
                                    Form1.parametryLiniiPolecen.Polecenie = parametryLiniiPolecen.Polecenia.ParagonyImport;
                                    Form1.parametryLiniiPolecen.Exit = true;
                                }
                            }
                            else if (param == "--StanyBSWaddND")
                            {
                                if (param == "--StanyBSWaddND")
                                {
                                    // WithOutLockBSW turns off both order-id branches after the
                                    // license check (the single --order id and the OneOrderIDs
                                    // list), so BlockQueue is not called for them.
                                    parametryLiniiPolecen.WithOutLockBSW = true;
                                }
                            }
                            else if (param == "--slowniklengths")
                            {
                                if (param == "--slowniklengths")
                                {
                                    Form1.parametryLiniiPolecen.Polecenie = parametryLiniiPolecen.Polecenia.KlienciEksport;
                                    Form1.parametryLiniiPolecen.Exit = true;
                                }
                            }
                            else if (param == "--ProduktyzaOstatnie")
                            {
                                if (param == "--ProduktyzaOstatnie")
                                {
                                    parametryLiniiPolecen.OnlyDifference = true;
                                }
                            }
                            else if (param == "--produkty_rzniica")
                            {
                                if (param == "--produkty_rzniica")
                                {
                                    Form1.parametryLiniiPolecen.Polecenie = parametryLiniiPolecen.Polecenia.ProduktyImport;
                                    Form1.parametryLiniiPolecen.Exit = true;
                                }
                            }
                        }

                        {
                            if (param == "--StanyBSW")
                            {
                                if (param == "--StanyBSW")
                                {
                                    Form1.parametryLiniiPolecen.BezZdjec = true;
                                }
                            }
                            else if (param == "--PlatnosciDP")
                            {
                                if (param == "--PlatnosciDP")
                                {
                                    parametryLiniiPolecen.Metoda = parametryLiniiPolecen.Metody.Dokładna;
                                }
                            }
                            else if (param == "--FakturyIP")
                            {
                                if (param == "--FakturyIP")
                                {
                                    parametryLiniiPolecen.TrybPracyAllegro = allegro_api.obiekty.Allegro.szablon.TrybPracy.Faktury;
                                }
                            }
                            else if (param == "--oceny")
                            {
                                if (param == "--oceny")
                                {
                                    StateBSW = "harmonogramu zadań.";
                                    TypeBSWDoc = 4;
                                    Form1.parametryLiniiPolecen.Polecenie = parametryLiniiPolecen.Polecenia.Scheduler;

                                    // If --order came earlier, its id is copied into OneOrderIDs
                                    // now. OneOrderID is checked for null because --oceny may be
                                    // given without --order.
                                    if (parametryLiniiPolecen.OneOrderIDs.Count == 0 && parametryLiniiPolecen.OneOrderID != null && parametryLiniiPolecen.OneOrderID.Value > 0)
                                    {
                                        if (parametryLiniiPolecen.OneOrderIDs.Where(e => e == parametryLiniiPolecen.OneOrderID.Value).Count() == 0)
                                        {
                                            parametryLiniiPolecen.OneOrderIDs.Add(parametryLiniiPolecen.OneOrderID.Value);
                                        }
                                    }

                                    Form1.parametryLiniiPolecen.Exit = true;
                                }
                            }
                            else if (param == "--paczki")
                            {
                                if (param == "--paczki")
                                {
                                    parametryLiniiPolecen.Polecenie = parametryLiniiPolecen.Polecenia.Platnosci;
                                    parametryLiniiPolecen.Exit = true;
                                }
                            }
                            else if (param == "--noimage")
                            {
                                if (param == "--noimage")
                                {
                                    // UnlockBSW chooses the GetBlockBSW branch after the license
                                    // check, unless --StanyBSWA is also present, which takes
                                    // precedence.
                                    parametryLiniiPolecen.UnlockBSW = true;
                                }
                            }
                        }

                        {
                            if (param == "--StanyBSWWithLock")
                            {
                                if (param == "--StanyBSWWithLock")
                                {
                                    parametryLiniiPolecen.Polecenie = parametryLiniiPolecen.Polecenia.WaybillState;
                                    parametryLiniiPolecen.Exit = true;
                                }
                            }
                            else if (param == "--StanyBSWWithOutLock")
                            {
                                if (param == "--StanyBSWWithOutLock")
                                {
                                    // The WithLock and WithOutLock variants set the same task and
                                    // differ in nothing else here.
                                    parametryLiniiPolecen.Polecenie = parametryLiniiPolecen.Polecenia.WaybillState;
                                    parametryLiniiPolecen.Exit = true;
                                }
                            }
                            else if (param == "--StanyBSWWithOutDebug")
                            {
                                if (param == "--StanyBSWWithOutDebug")
                                {
                                    parametryLiniiPolecen.Polecenie = parametryLiniiPolecen.Polecenia.AllegroZamowienia;
                                    parametryLiniiPolecen.Exit = true;
                                }
                            }
                        }

                        {
                            if (param == "--PlatnosciaZapis")
                            {
                                if (param == "--PlatnosciaZapis")
                                {
                                    parametryLiniiPolecen.TylkoAktualizacja = true;
                                }
                            }
                            else if (param == "--allegroparowanie")
                            {
                                if (param == "--allegroparowanie")
                                {
                                    parametryLiniiPolecen.Polecenie = parametryLiniiPolecen.Polecenia.PaczkadoAllegro;
                                    parametryLiniiPolecen.Exit = true;
                                }
                            }
                            else if (param == "--epaczkaidallegro")
                            {
                                if (param == "--epaczkaidallegro")
                                {
                                    Form1.parametryLiniiPolecen.SearchByOnlyEAN = true;
                                }
                            }
                            else if (param == "--maxondayproducts")
                            {
                                if (param == "--maxondayproducts")
                                {
                                    StateBSW = "importu produktów.";
                                    TypeBSWDoc = 4;
                                    parametryLiniiPolecen.Polecenie = parametryLiniiPolecen.Polecenia.ProduktyImport;
                                    parametryLiniiPolecen.Exit = true;
                                }
                            }
                            else if (param == "--documentsallegro")
                            {
                                if (param == "--documentsallegro")
                                {
                                    Form1.parametryLiniiPolecen.Polecenie = parametryLiniiPolecen.Polecenia.KopiaBazyDanych;
                                    Form1.parametryLiniiPolecen.Exit = true;
                                }
                            }
                        }

                        {
                            if (param == "-UseTransactionBSW_ManualUpdate")
                            {
                                if (param == "-UseTransactionBSW_ManualUpdate")
                                {
                                    // Each of these status options sets exactly one of the four
                                    // UpdateOrder* flags to true and the other three to false.
                                    // Only the last such option in argument order therefore takes
                                    // effect. -UseTransactionBSW_FV_Read sets the same values as
                                    // this one.
                                    StateBSW = "aktualizacji paczki w sklepie.";
                                    TypeBSWDoc = 4;
                                    Form1.parametryLiniiPolecen.UpdateOrderShopStatus = false;
                                    Form1.parametryLiniiPolecen.UpdateOrderOnlyFlag = false;
                                    Form1.parametryLiniiPolecen.UpdateOrderOnlyPayment = false;
                                    Form1.parametryLiniiPolecen.UpdateOrderOnlyPackage = true;
                                }
                            }
                            else if (param == "-parametryPrzeslacprodukty")
                            {
                                if (param == "-parametryPrzeslacprodukty")
                                {
                                    parametryLiniiPolecen.UkryjNiezaktualizowane = true;
                                }
                            }
                        }

                        {
                            if (param == "-UseTransactionBSW_FV_Read" || param == "-UseTransactionBSW_Payment")
                            {
                                if (param == "-UseTransactionBSW_FV_Read")
                                {
                                    StateBSW = "aktualizacji paczki w sklepie.";
                                    TypeBSWDoc = 4;
                                    Form1.parametryLiniiPolecen.UpdateOrderShopStatus = false;
                                    Form1.parametryLiniiPolecen.UpdateOrderOnlyFlag = false;
                                    Form1.parametryLiniiPolecen.UpdateOrderOnlyPayment = false;
                                    Form1.parametryLiniiPolecen.UpdateOrderOnlyPackage = true;
                                }
                                else if (param == "-UseTransactionBSW_Payment")
                                {
                                    StateBSW = "aktualizacji płatności w sklepie.";
                                    TypeBSWDoc = 4;
                                    Form1.parametryLiniiPolecen.UpdateOrderShopStatus = false;
                                    Form1.parametryLiniiPolecen.UpdateOrderOnlyFlag = false;
                                    Form1.parametryLiniiPolecen.UpdateOrderOnlyPayment = true;
                                    Form1.parametryLiniiPolecen.UpdateOrderOnlyPackage = false;
                                }
                            }
                            else if (param == "-doDokumentyPrzeslacklientow")
                            {
                                if (param == "-doDokumentyPrzeslacklientow")
                                {
                                    parametryLiniiPolecen.AddOnlyNewProduct = true;
                                }
                            }
                            else if (param == "-WRDaneATrybuty")
                            {
                                if (param == "-WRDaneATrybuty")
                                {
                                    parametryLiniiPolecen.WorkerOrderOnlyPackage = true;
                                }
                            }
                        }

                        {
                            if (param == "-UseTransactionBSW_Update")
                            {
                                if (param == "-UseTransactionBSW_Update")
                                {
                                    StateBSW = "aktualizacji flagi w sklepie.";
                                    TypeBSWDoc = 4;
                                    Form1.parametryLiniiPolecen.UpdateOrderShopStatus = false;
                                    Form1.parametryLiniiPolecen.UpdateOrderOnlyFlag = true;
                                    Form1.parametryLiniiPolecen.UpdateOrderOnlyPayment = false;
                                    Form1.parametryLiniiPolecen.UpdateOrderOnlyPackage = false;
                                }
                            }
                            else if (param == "-WRObrazki")
                            {
                                if (param == "-WRObrazki")
                                {
                                    parametryLiniiPolecen.WorkerOrderOnlyFlag = true;
                                }
                            }
                            else if (param == "-adowaniezdjedocache")
                            {
                                if (param == "-adowaniezdjedocache")
                                {
                                    Form1.parametryLiniiPolecen.Polecenie = parametryLiniiPolecen.Polecenia.AktualizacjaAllegro;
                                    Form1.parametryLiniiPolecen.Exit = true;
                                }
                            }
                        }

                        {
                            if (param == "-WRParametryNieNieCzytaj")
                            {
                                if (param == "-WRParametryNieNieCzytaj")
                                {
                                    parametryLiniiPolecen.WithOutPaymentTransaction = true;
                                }
                            }
                            else if (param == "-ReadNumberProductSKUEAN")
                            {
                                if (param == "-ReadNumberProductSKUEAN")
                                {
                                    // Besides choosing the Zamówienia task, this sets
                                    // ReprocessIncompleteOrders. That makes
                                    // ReprocessIncompleteOrders run after the BSW handling even
                                    // when no order ids were collected.
                                    Form1.parametryLiniiPolecen.ReprocessIncompleteOrders = true;
                                    Form1.parametryLiniiPolecen.Polecenie = parametryLiniiPolecen.Polecenia.Zamówienia;
                                    Form1.parametryLiniiPolecen.Update = true;
                                    Form1.parametryLiniiPolecen.UpdateData = DateTime.Now;
                                    Form1.parametryLiniiPolecen.Exit = true;
                                }
                            }
                        }

                        {
                            if (param == "-UseTransactionBSW")
                            {
                                if (param == "-UseTransactionBSW")
                                {
                                    parametryLiniiPolecen.UkryjNiedostepne = true;
                                }
                            }
                            else if (param == "-onlyOrderToDelete")
                            {
                                if (param == "-onlyOrderToDelete")
                                {
                                    // -onlyOrderToDelete sets the same AddOnlyNewProduct flag as
                                    // -doDokumentyPrzeslacklientow.
                                    parametryLiniiPolecen.AddOnlyNewProduct = true;
                                }
                            }
                            else if (param == "-onlyUpdateStatus")
                            {
                                if (param == "-onlyUpdateStatus")
                                {
                                    parametryLiniiPolecen.Polecenie = parametryLiniiPolecen.Polecenia.AllegroParowanie;
                                    parametryLiniiPolecen.Exit = true;
                                }
                            }
                        }

                        {
                            if (param == "--updatesate1")
                            {
                                if (param == "--updatesate1")
                                {
                                    parametryLiniiPolecen.ForceUpdate = true;
                                }
                            }
                            else if (param == "--onlyInvoice")
                            {
                                if (param == "--onlyInvoice")
                                {
                                    parametryLiniiPolecen.OnlyInvoice = true;
                                }
                            }
                            else if (param == "--onlyReceipt")
                            {
                                if (param == "--onlyReceipt")
                                {
                                    parametryLiniiPolecen.OnlyReceipt = true;
                                }
                            }
                        }

                        {
                            if (param == "--onlyMM")
                            {
                                if (param == "--onlyMM")
                                {
                                    parametryLiniiPolecen.TrybPracyAllegro = allegro_api.obiekty.Allegro.szablon.TrybPracy.Magazyn;
                                }
                            }
                            else if (param == "--onlyEAN")
                            {
                                if (param == "--onlyEAN")
                                {
                                    parametryLiniiPolecen.TrybPracyAllegro = allegro_api.obiekty.Allegro.szablon.TrybPracy.EAN;
                                }
                            }
                            else if (param == "--select2")
                            {
                                if (param == "--select2")
                                {
                                    parametryLiniiPolecen.Polecenie = parametryLiniiPolecen.Polecenia.Serwis;
                                    parametryLiniiPolecen.Exit = true;
                                }
                            }
                            else if (param == "--select3")
                            {
                                if (param == "--select3")
                                {
                                    Form1.parametryLiniiPolecen.OnlyMM = true;
                                }
                            }
                        }

                        {
                            if (param == "-awork")
                            {
                                if (param == "-awork")
                                {
                                    parametryLiniiPolecen.TrybPracyAllegro = allegro_api.obiekty.Allegro.szablon.TrybPracy.Praca;
                                }
                            }
                            else if (param == "-cache")
                            {
                                if (param == "-cache")
                                {
                                    Form1.parametryLiniiPolecen.Polecenie = parametryLiniiPolecen.Polecenia.Cechy;
                                    Form1.parametryLiniiPolecen.Exit = true;
                                }
                            }
                            else if (param == "-fraza")
                            {
                                if (param == "-fraza")
                                {
                                    Form1.parametryLiniiPolecen.Polecenie = parametryLiniiPolecen.Polecenia.Flagi;
                                    Form1.parametryLiniiPolecen.Exit = true;
                                }
                            }
                            else if (param == "-lista1")
                            {
                                if (param == "-lista1")
                                {
                                    Form1.parametryLiniiPolecen.Polecenie = parametryLiniiPolecen.Polecenia.Listy;
                                    Form1.parametryLiniiPolecen.Exit = true;
                                }
                            }
                            else if (param == "-subMag")
                            {
                                if (param == "-subMag")
                                {
                                    Form1.parametryLiniiPolecen.Polecenie = parametryLiniiPolecen.Polecenia.Stany;
                                    Form1.parametryLiniiPolecen.Exit = true;
                                }
                            }
                        }

                        {
                            if (param == "-awork2")
                            {
                                if (param == "-awork2")
                                {
                                    parametryLiniiPolecen.TrybPracyAllegro = allegro_api.obiekty.Allegro.szablon.TrybPracy.Praca2;
                                }
                            }
                            else if (param == "-faktury")
                            {
                                if (param == "-faktury")
                                {
                                    Form1.parametryLiniiPolecen.Polecenie = parametryLiniiPolecen.Polecenia.Faktury;
                                    Form1.parametryLiniiPolecen.Exit = true;
                                }
                            }
                            else if (param == "-notsent")
                            {
                                if (param == "-notsent")
                                {
                                    parametryLiniiPolecen.NotSent = true;
                                }
                            }
                            else if (param == "-oceny")
                            {
                                if (param == "-oceny")
                                {
                                    Form1.parametryLiniiPolecen.OnlyEAN = true;
                                }
                            }
                            else if (param == "-paczkip")
                            {
                                if (param == "-paczkip")
                                {
                                    // --PlatnosciDP, -paczkip and -ppkowkmZ_os each set Metoda;
                                    // the last of them in argument order wins.
                                    parametryLiniiPolecen.Metoda = parametryLiniiPolecen.Metody.Szybka;
                                }
                            }
                            else if (param == "-select4")
                            {
                                if (param == "-select4")
                                {
                                    parametryLiniiPolecen.Polecenie = parametryLiniiPolecen.Polecenia.Statusy;
                                    parametryLiniiPolecen.Exit = true;
                                }
                            }
                        }

                        {
                            if (param == "-a_crosselling")
                            {
                                if (param == "-a_crosselling")
                                {
                                    parametryLiniiPolecen.TrybPracyAllegro = allegro_api.obiekty.Allegro.szablon.TrybPracy.CrossSelling;
                                }
                            }
                            else if (param == "-ppkowkmZ_os" || param == "-removeImages")
                            {
                                if (param == "-ppkowkmZ_os")
                                {
                                    parametryLiniiPolecen.Metoda = parametryLiniiPolecen.Metody.Przyrostowa;
                                }
                                else if (param == "-removeImages")
                                {
                                    parametryLiniiPolecen.UsunZdjecia = true;
                                }
                            }
                            else if (param == "-tm_git_indytor")
                            {
                                if (param == "-tm_git_indytor")
                                {
                                    Form1.parametryLiniiPolecen.Polecenie = parametryLiniiPolecen.Polecenia.TylkoZdjecia;
                                    Form1.parametryLiniiPolecen.Exit = true;
                                }
                            }
                            else if (param == "-wait_pm_cache")
                            {
                                if (param == "-wait_pm_cache")
                                {
                                    parametryLiniiPolecen.WithOutDebug = true;
                                }
                            }
                        }

                        {
                            if (param == "--onlyinvoiceemail")
                            {
                                if (param == "--onlyinvoiceemail")
                                {
                                    parametryLiniiPolecen.OnlyInvoiceEmail = true;
                                }
                            }
                            else if (param == "--onlyreceiptemail")
                            {
                                if (param == "--onlyreceiptemail")
                                {
                                    parametryLiniiPolecen.OnlyReceiptEmail = true;
                                }
                            }
                            else if (param == "--sendDocuments")
                            {
                                if (param == "--sendDocuments")
                                {
                                    Form1.parametryLiniiPolecen.Polecenie = parametryLiniiPolecen.Polecenia.DocumentsAllegro;
                                    Form1.parametryLiniiPolecen.Exit = true;
                                }
                            }
                            else if (param == "--add_order")
                            {
                                if (param == "--add_order")
                                {
                                    Form1.parametryLiniiPolecen.Polecenie = parametryLiniiPolecen.Polecenia.ZamowieniaImport;
                                    Form1.parametryLiniiPolecen.Exit = true;
                                    // With ZamowieniaImport the license check and all BSW handling
                                    // after the process registration are skipped.
                                    TypeBSWDoc = 1;
                                }
                            }
                        }

                        {
                            if (param == "--updateShopStatus")
                            {
                                // This sets the shop-status flag alone, with type 4 and its own
                                // StateBSW text, and clears the other three UpdateOrder* flags.
                                StateBSW = "aktualizacji statusu w sklepie.";
                                TypeBSWDoc = 4;
                                Form1.parametryLiniiPolecen.UpdateOrderShopStatus = true;
                                Form1.parametryLiniiPolecen.UpdateOrderOnlyFlag = false;
                                Form1.parametryLiniiPolecen.UpdateOrderOnlyPayment = false;
                                Form1.parametryLiniiPolecen.UpdateOrderOnlyPackage = false;
                            }
                        }

                        {
                            if (param == "--shippingInfoToERP")
                            {
                                parametryLiniiPolecen.Polecenie = parametryLiniiPolecen.Polecenia.SendShipingInfoToERP;
                                parametryLiniiPolecen.Exit = true;
                            }
                        }

                        {
                            if (param == "-help")
                            {
                                // -help is matched with a single dash only; "--help" does not
                                // reach this branch.
                                parametryLiniiPolecen.Polecenie = parametryLiniiPolecen.Polecenia.Help;
                                parametryLiniiPolecen.Exit = true;
                            }
                        }
                }
            }

            // Without a connection nothing below can run. The task options are read by now, so
            // Form1_Load sees Exit and ends a task run with exit code 2.
            if (!IsConnection)
            {
                return;
            }

            // Joins every argument into one string, each followed by a space. Arguments containing
            // "hevctrace" or "0x2" in any case are left out. Example: "--shop=2 --HEVCTrace" gives
            // "--shop=2 ". It is empty when no other arguments are present, which decides whether
            // the Idle handler below is attached.
            string errApp = string.Empty;

            foreach (string param in arg)
            {
                if (!param.ToLower().Contains("hevctrace") && !param.ToLower().Contains("0x2"))
                {
                    errApp += $"{param} ";
                }
            }

            // Without a usable --shop id (none given, or below 1), sklepy.GetDefault supplies the
            // shop. Ustawienie keeps the text parsed above. After "--shop=abc", Sklep is the
            // default id and Ustawienie is "abc".
            SklepId = sklId;
            if(SklepId < 1)
            {
                SklepId = emoToolKit.ERP.baza.sklepy.GetDefault(GetConnStr(DbType.calmeRel));
            }

            Form1.parametryLiniiPolecen.Sklep = SklepId;

            Form1.parametryLiniiPolecen.Ustawienie = tmpNazwaUstawienia;

            // Called only after the shop id is final, including the default fallback.
            SetUstawienieId(SklepId);

            // The --shop error text is logged only for task runs (Exit set). If writing that entry
            // fails, the exception message is written through a second evLog() call, outside any
            // try.
            if (Form1.parametryLiniiPolecen.Exit && szakt != string.Empty)
            {
                try
                {
                    evLog().WriteEntry($"{Environment.NewLine}{szakt}", EventLogEntryType.Error);
                }
                catch (Exception ex1)
                {
                    evLog().WriteEntry(ex1.Message, EventType.Error);
                }
            }

            // The command line is logged only with ErrorLogCmd. The pattern replaces everything
            // after each "pwd=" up to the next whitespace, which also covers --emo_pwd and
            // --asql_pwd. "--pwd=abc --osys=D" is logged as "--pwd=*** --osys=D ".
            if (uProdukty.ErrorLogCmd)
            {
                if (!string.IsNullOrEmpty(errApp))
                {
                    evLog().WriteEntry($"{Environment.NewLine}Linia poleceń ki-op-twa-błę-c: {System.Text.RegularExpressions.Regex.Replace(errApp, "(pwd=)\\S+", "$1***")}", EventType.Information);
                }
            }

            // AddPID records this process for the shop together with its arguments. It returns a
            // list of entries with an Id, and entries matching a running calmeRel process are
            // taken out of that list below.
            var pidList = AddPID(SklepId, Process.GetCurrentProcess().Id, errApp);

            if (string.IsNullOrWhiteSpace(errApp))
            {
                // The variable is declared as null first so that the lambda can refer to the same
                // delegate and detach itself. The handler runs once, on the first Idle event of
                // the message loop, and does nothing else.
                EventHandler b2bIdleOnce = null;

                b2bIdleOnce = (s, ev) =>
                {
                    Application.Idle -= b2bIdleOnce;   // odwołujemy się do PEŁNEJ referencji
                };

                Application.Idle += b2bIdleOnce;
            }

            if (uProdukty.ErrorLogCmd)
            {
                try
                {
                    string err = string.Empty;
                    // Only when more than one calmeRel process is running: every running id is
                    // taken out of pidList, and with ErrorLogCmd each instance is logged with its
                    // start time. With one process or none, pidList is not changed.
                    List<Process> processes = Process.GetProcessesByName("calmeRel").ToList();

                    if (processes != null && processes.Count > 1)
                    {
                        err = $"Ilość posiadanych uruchomień programu '{processes.Count}':{Environment.NewLine}";

                        foreach (var item in processes)
                        {
                            var tmp = pidList.FirstOrDefault(e => e.Id == item.Id);
                            if (tmp != null)
                            {
                                pidList.Remove(tmp);
                            }

                            // Any exception in this block, for example while reading a process's
                            // StartTime, is caught below and logged. It does not leave the method.
                            err += $"Id programu '{item.Id}', uruchomiony '{item.StartTime.ToString("dd-MM-yyyy HH:mm:ss")}'{Environment.NewLine}";
                        }
                    }

                    if (!string.IsNullOrEmpty(err) && evLog() != null)
                    {
                        evLog().WriteEntry(err, EventType.Information);
                    }
                }
                catch (Exception ex)
                {
                    if (evLog() != null)
                    {
                        evLog().WriteEntry($"Błąd: {ex.Message}", EventType.Error);
                    }
                }
            }
            else
            {
                // Without ErrorLogCmd the same pidList removal is done with nothing logged and no
                // try/catch around it.
                List<Process> processes = Process.GetProcessesByName("calmeRel").ToList();

                if (processes != null && processes.Count > 1)
                {
                    foreach (var item in processes)
                    {
                        var tmp = pidList.FirstOrDefault(e => e.Id == item.Id);
                        if (tmp != null)
                        {
                            pidList.Remove(tmp);
                        }
                    }
                }
            }

            // Skipped entirely for the ZamowieniaImport task (--add_order). The license check
            // stands outside the try, so an exception from SprawdzLicencjeModule leaves the
            // method. Exceptions from everything after it are caught and logged at the end of the
            // block.
            if (Form1.parametryLiniiPolecen.Polecenie != Form1.parametryLiniiPolecen.Polecenia.ZamowieniaImport)
            {
                ResultLicense res1 = SprawdzLicencjeModule(LicencjaModule, 21);
                try
                {                    
                    IsCheckFileBWS = CheckFileBWS(SklepId);

                    if (uProdukty.ErrorLogCmd)
                    {
                        evLog().WriteEntry($@"{Environment.NewLine}", EventType.Information);
                    }

                    // Without the module license, none of the BSW branches run. Instead, the entry
                    // for this shop is removed from BwsSetup_OffLine.json in the calmeRel folder
                    // under CommonApplicationData, and that folder is created when missing. Only
                    // the first entry whose BWSconfig.Id equals SklepId is removed. The file is
                    // rewritten only when such an entry was found, and read or parse errors are
                    // logged.
                    if (!res1.IsLicense)
                    {
                        string targetFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "calmeRel");

                        if (!Directory.Exists(targetFolder))
                        {
                            Directory.CreateDirectory(targetFolder);
                        }

                        string path = string.Format($@"{targetFolder}\BwsSetup_OffLine.json");

                        if (File.Exists(path))
                        {
                            try
                            {
                                var txtJson = File.ReadAllText(path); //Wczytanie pliku jako tekst.

                                List<BWSConfig> bwsConfigs = JsonConvert.DeserializeObject<List<BWSConfig>>(txtJson);

                                if (bwsConfigs != null && bwsConfigs.Count > 0)
                                {
                                    var curr1 = bwsConfigs.Where(e => e.BWSconfig.Id == SklepId).FirstOrDefault();

                                    if (curr1 != null)
                                    {
                                        bwsConfigs.Remove(curr1);

                                        File.WriteAllText(path, JsonConvert.SerializeObject(bwsConfigs));

                                        evLog().WriteEntry("Dokument został pomyślnie usunięty", EventType.Information);
                                    }
                                }

                            }
                            catch (Exception ex)
                            {
                                evLog().WriteEntry($@"Błąd: {ex.Message}", EventType.Error);
                            }

                        }

                        path = string.Format($@"{targetFolder}\BwsSetup_Backup.json");
                    }
                    else
                    {
                        bool withStockService = false;

                        // addToReadyToQueue is at least 3: BSWBlockToCount 5 gives 5, and 2 gives
                        // 3. It is passed to BlockQueue and shown in the messages about BlockQueue
                        // results.
                        int addToReadyToQueue = 3;
                        if (addToReadyToQueue <= uProdukty.BSWBlockToCount)
                        {
                            addToReadyToQueue = uProdukty.BSWBlockToCount;
                        }

                        // withStockService is true only when the uProdukty setting for the current
                        // document type is on: type 1 BSWBlockOrder, 2 BSWBlockReceipt, 3
                        // BSWBlockInvoice, 4 BSWBlockState. Any other type leaves it false.
                        if (TypeBSWDoc == 1 && uProdukty.BSWBlockOrder)
                        {
                            withStockService = true;
                        }
                        else if (TypeBSWDoc == 2 && uProdukty.BSWBlockReceipt)
                        {
                            withStockService = true;
                        }
                        else if (TypeBSWDoc == 3 && uProdukty.BSWBlockInvoice)
                        {
                            withStockService = true;
                        }
                        else if (TypeBSWDoc == 4 && uProdukty.BSWBlockState)
                        {
                            withStockService = true;
                        }

                        // Days comes from --period. Each branch that uses it raises 0 to 1 before
                        // calling the BSW methods.
                        int daysBlockConfig = Form1.parametryLiniiPolecen.Days;

                        // The four branches are exclusive and tested in this order: --StanyBSWA,
                        // --noimage (UnlockBSW), a single --order id, then a OneOrderIDs list. The
                        // BSWUpdateQueue step after them runs whichever branch was taken, even one
                        // that has set Exit.
                        if (blockBSW)
                        {                            
                            if (uProdukty.ErrorLogCmd)
                            {
                                evLog().WriteEntry($"Odpalenie zablokuj dokumenty dla serwera.", EventType.Information);
                            }

                            if (daysBlockConfig == 0) daysBlockConfig = 1;

                            // Limit is applied before CheckBSWDocs and HowManyOrders after it.
                            // With 50 documents, --limit=20, CheckBSWDocs keeping 12 and
                            // --ponumber=5, five documents remain. For type 4 the list is first
                            // narrowed to documents whose state equals StateBSW exactly.
                            List<BSWDoc> bswDocs = GetBSWDocs(SklepId, TypeBSWDoc, daysBlockConfig);

                            if (TypeBSWDoc == 4)
                            {
                                bswDocs = bswDocs.Where(e => e.state == StateBSW).ToList();
                            }

                            if (parametryLiniiPolecen.Limit.HasValue)
                            {
                                bswDocs = bswDocs.Take(parametryLiniiPolecen.Limit.Value).ToList();
                            }

                            if (bswDocs.Count > 0)
                            {
                                if(uProdukty.ErrorLogCmd)
                                {
                                    evLog().WriteEntry($"Sprawdzam dokumenty ...", EventType.Information);
                                }

                                List<BSWDoc> bswLook = CheckBSWDocs(bswDocs, SklepId, TypeBSWDoc, daysBlockConfig,
                                    evLog(), uProdukty.ErrorLogCmd);

                                if (uProdukty.ErrorLogCmd)
                                {
                                    evLog().WriteEntry($"Sprawdzenie danych skończone.", EventType.Information);
                                }

                                if (parametryLiniiPolecen.HowManyOrders > 0)
                                {
                                    bswLook = bswLook.Take(parametryLiniiPolecen.HowManyOrders).ToList();
                                }

                                if (bswLook.Count > 0)
                                {
                                    // OneOrder is turned on for every document found. With
                                    // AddToQueue each document goes to SetQueue under its type's
                                    // queue name, with an 800 ms pause after each one. Type 4 has
                                    // no queue name, so nothing is queued but the pause still
                                    // happens. Otherwise a numeric documentID goes into
                                    // OneOrderIDs and any other into Numbers, both without
                                    // duplicates.
                                    Form1.parametryLiniiPolecen.OneOrder = true;

                                    foreach (var ord in bswLook)
                                    {
                                        int orderKey = 0;
                                        if (Form1.parametryLiniiPolecen.AddToQueue)
                                        {
                                            switch (TypeBSWDoc)
                                            {
                                                case 1:
                                                    SetQueue("Zamówienia", ord.documentID, SklepId, string.Empty);
                                                    break;

                                                case 2:
                                                    SetQueue("Paragony", ord.documentID, SklepId, string.Empty);
                                                    break;

                                                case 3:
                                                    SetQueue("Faktury", ord.documentID, SklepId, string.Empty);
                                                    break;
                                            }

                                            Thread.Sleep(800);
                                        }
                                        else if (int.TryParse(ord.documentID, out orderKey))
                                        {
                                            if (Form1.parametryLiniiPolecen.OneOrderIDs.Where(e => e == orderKey).Count() == 0)
                                            {
                                                Form1.parametryLiniiPolecen.OneOrderIDs.Add(orderKey);
                                            }
                                        }
                                        else
                                        {
                                            if (Form1.parametryLiniiPolecen.Numbers.Where(e => e == ord.documentID).Count() == 0)
                                            {
                                                Form1.parametryLiniiPolecen.Numbers.Add(ord.documentID);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    evLog().WriteEntry($@"Wybrany typ {TypeBSWDoc}, ze statusem {StateBSW}, brak zamówień w okresie {Form1.parametryLiniiPolecen.Days} dni.", EventType.Information);
                                    // Close and Exit are set so that a run with nothing to process
                                    // ends.
                                    Form1.parametryLiniiPolecen.Close = true;
                                    Form1.parametryLiniiPolecen.Exit = true;
                                }
                            }
                            else
                            {
                                evLog().WriteEntry($@"Wybrany typ {TypeBSWDoc}, ze statusem {StateBSW}, brak zamówień w okresie {Form1.parametryLiniiPolecen.Days} dni.", EventType.Information);
                                Form1.parametryLiniiPolecen.Close = true;
                                Form1.parametryLiniiPolecen.Exit = true;
                            }
                        }
                        else if (Form1.parametryLiniiPolecen.UnlockBSW)
                        {
                            if (uProdukty.ErrorLogCmd)
                            {
                                evLog().WriteEntry($@"{Environment.NewLine}", EventType.Information);
                            }

                            if (daysBlockConfig == 0) daysBlockConfig = 1;

                            // The ids from GetBlockBSW replace OneOrderIDs entirely, so ids
                            // gathered from --order are dropped in this branch.
                            List<int> toOrders = GetBlockBSW(SklepId, TypeBSWDoc, StateBSW, daysBlockConfig);

                            if (toOrders.Count > 0)
                            {
                                Form1.parametryLiniiPolecen.OneOrder = true;
                                Form1.parametryLiniiPolecen.OneOrderIDs = toOrders;
                            }
                            else
                            {
                                evLog().WriteEntry($@"Wybrany typ {TypeBSWDoc}, ze statusem {StateBSW}, brak zamówień w okresie {Form1.parametryLiniiPolecen.Days} dni.", EventType.Information);
                                Form1.parametryLiniiPolecen.Close = true;
                                Form1.parametryLiniiPolecen.Exit = true;
                            }
                        }
                        else if (Form1.parametryLiniiPolecen.OneOrder && Form1.parametryLiniiPolecen.OneOrderID != null && !Form1.parametryLiniiPolecen.WithOutLockBSW)
                        {
                            if (uProdukty.ErrorLogCmd)
                            {
                                evLog().WriteEntry($@"{Environment.NewLine}", EventType.Information);
                            }

                            // A zero or negative --order id skips BlockQueue. When BlockQueue
                            // returns no ids, Close and Exit end the run.
                            if (Form1.parametryLiniiPolecen.OneOrderID.Value > 0)
                            {
                                var orderIDs = BlockQueue(new List<int> { Form1.parametryLiniiPolecen.OneOrderID.Value }, SklepId, TypeBSWDoc, StateBSW, addToReadyToQueue, withStockService);

                                if (orderIDs.Count == 0)
                                {
                                    evLog().WriteEntry($@"Typ [{TypeBSWDoc}] wybrany z linii poleceń stan [{StateBSW}] i ilość dni {addToReadyToQueue}, id z linii poleceń {Form1.parametryLiniiPolecen.OneOrderID.Value}{Environment.NewLine}", EventType.Information);
                                    Form1.parametryLiniiPolecen.Close = true;
                                    Form1.parametryLiniiPolecen.Exit = true;
                                }
                            }
                        }
                        else if (Form1.parametryLiniiPolecen.OneOrderIDs.Count > 0 && !Form1.parametryLiniiPolecen.WithOutLockBSW)
                        {
                            if (uProdukty.ErrorLogCmd)
                            {
                                evLog().WriteEntry($@"ID do BSW: {String.Join(",", Form1.parametryLiniiPolecen.OneOrderIDs) } {Environment.NewLine}", EventType.Information);
                            }

                            // BlockQueue's result replaces OneOrderIDs, so only the ids it returns
                            // remain. Given [4, 8, 15] and a result of [8], the list becomes [8].
                            // An empty result sets Close and Exit.
                            var orderIDs = BlockQueue(Form1.parametryLiniiPolecen.OneOrderIDs, SklepId, TypeBSWDoc, StateBSW, addToReadyToQueue, withStockService);

                            if (orderIDs.Count() == 0)
                            {
                                if (uProdukty.ErrorLogCmd)
                                {
                                    evLog().WriteEntry($@"Typ [{TypeBSWDoc}] wybrany z linii poleceń stan [{StateBSW}] i ilość dni {addToReadyToQueue}, id z linii poleceń [{String.Join(",", Form1.parametryLiniiPolecen.OneOrderIDs)}]{Environment.NewLine}", EventType.Information);
                                }
                                Form1.parametryLiniiPolecen.Close = true;
                                Form1.parametryLiniiPolecen.Exit = true;
                            }
                            else
                            {
                                if (uProdukty.ErrorLogCmd)
                                {
                                    evLog().WriteEntry($@"Dodane do kolejki: [{String.Join(",", orderIDs)}] prześniesione.{Environment.NewLine}", EventType.Information);
                                }
                                Form1.parametryLiniiPolecen.OneOrderIDs = orderIDs;
                            }
                        }

                        if (uProdukty.BSWUpdateQueue)
                        {
                            if (uProdukty.ErrorLogCmd)
                            {
                                evLog().WriteEntry($@"Auto dodawanie BSW Query", EventType.Information);
                            }

                            // The minimum queue size passed to AddOrderToQueue is at least 10; a
                            // larger BSWUpdateToMinQueue replaces it.
                            int bswUpdateToMinQueue = 10;
                            if (uProdukty.BSWUpdateToMinQueue > bswUpdateToMinQueue)
                            {
                                bswUpdateToMinQueue = uProdukty.BSWUpdateToMinQueue;
                            }

                            List<int> qOrder = AddOrderToQueue(SklepId, TypeBSWDoc, StateBSW, bswUpdateToMinQueue);
                            if (qOrder.Count > 0)
                            {
                                // A single order is turned into list mode. With OneOrderID 7 and
                                // qOrder [3, 7, 9], OneOrderIDs becomes [7, 3, 9], OneOrder is
                                // turned off and OneOrderID is cleared.
                                if (Form1.parametryLiniiPolecen.OneOrder && Form1.parametryLiniiPolecen.OneOrderID != null)
                                {
                                    Form1.parametryLiniiPolecen.OneOrderIDs = new List<int>();

                                    Form1.parametryLiniiPolecen.OneOrderIDs.Add(Form1.parametryLiniiPolecen.OneOrderID.Value);

                                    foreach (var q in qOrder)
                                    {
                                        if (Form1.parametryLiniiPolecen.OneOrderIDs.Where(e => e == q).Count() == 0)
                                        {
                                            Form1.parametryLiniiPolecen.OneOrderIDs.Add(q);
                                        }
                                    }

                                    Form1.parametryLiniiPolecen.OneOrder = false;
                                    Form1.parametryLiniiPolecen.OneOrderID = null;
                                }
                                else
                                {
                                    // Without a single order, the queued ids are appended only
                                    // when OneOrderIDs already has entries. With an empty list,
                                    // qOrder is dropped.
                                    if (Form1.parametryLiniiPolecen.OneOrderIDs.Count > 0)
                                    {
                                        foreach (var q in qOrder)
                                        {
                                            if (Form1.parametryLiniiPolecen.OneOrderIDs.Where(e => e == q).Count() == 0)
                                            {
                                                Form1.parametryLiniiPolecen.OneOrderIDs.Add(q);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // This step runs with or without the module license. A single order replaces
                    // the whole list with just its id. ReprocessIncompleteOrders is called when
                    // there are ids or when -ReadNumberProductSKUEAN was given. The "no orders"
                    // entry is logged whenever the list is empty, even when reprocessing ran.
                    if (uProdukty.ReprocessIncompleteOrders || Form1.parametryLiniiPolecen.ReprocessIncompleteOrders)
                    {
                        if (Form1.parametryLiniiPolecen.OneOrder && Form1.parametryLiniiPolecen.OneOrderID != null)
                        {
                            Form1.parametryLiniiPolecen.OneOrderIDs = new List<int>() { Form1.parametryLiniiPolecen.OneOrderID.Value };
                        }

                        if (Form1.parametryLiniiPolecen.OneOrderIDs.Count > 0 || Form1.parametryLiniiPolecen.ReprocessIncompleteOrders)
                        {
                            ReprocessIncompleteOrders(SklepId, GetConnStr(DbType.calmeRel), uProdukty.SubMagazyn);
                        }

                        if (Form1.parametryLiniiPolecen.OneOrderIDs.Count == 0)
                        {
                            evLog().WriteEntry($@"Brak zamówień {Environment.NewLine}", EventType.Information);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is only logged, so the control timer below is still started
                    // after a failure.
                    if (evLog() != null)
                    {
                        evLog().WriteEntry($@"Błąd: {ex.Message}", EventType.Error);
                    }
                }

                // Runs only with ErrorLogCmd. System.Timers.Timer raises Elapsed every 60000 ms
                // (60 s) and keeps repeating, since AutoReset defaults to true. Without a
                // SynchronizingObject it calls ATimer_Elapsed on a thread-pool thread, not on the
                // UI thread.
                if (uProdukty.ErrorLogCmd)
                {
                    evLog().WriteEntry("Uruchomienie timera kontrolnego.", EventType.Information);

                    System.Timers.Timer aTimer = new System.Timers.Timer();
                    aTimer.Elapsed += ATimer_Elapsed;
                    aTimer.Interval = 60000d;
                    aTimer.Enabled = true;
                }
            }
        }
    }
}
