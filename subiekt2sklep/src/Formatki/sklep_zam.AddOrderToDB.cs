/*
 * Saves one shop order, or several grouped orders, into the local order tables and writes log rows
 * about it. AddOrderToDB opens a ralrotro context on the given connection string and builds two
 * log texts from the message. For each order it looks up an existing zamowienia row: if none
 * exists it inserts log rows, the header and its lines; otherwise it logs, updates the header and
 * merges the lines. Any exception is caught and returned as an error Msg, so callers must check
 * Msg.Error rather than expect a throw.
 */
#define TRACE

using emoToolKit.objekty.ERP;
using bralaVik.web;
using static bralaVik.web.dok;
using emoToolKit.Helpers;
using emoToolKit.objekty;
using subiekt2sklep.model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.SqlServer;
using System.Linq;
using System.Net.Http;
using System.Xml.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using zamowienia = subiekt2sklep.model.zamowienia;
using GroupNumber = emoToolKit.objekty.ERP.GroupNumber;

namespace subiekt2sklep.Formatki
{
  public partial class sklep_zam : Telerik.WinControls.UI.RadForm
  {
    public static sklep_zam.Msg AddOrderToDB(
      bool bezStatusu,
      MakeOrderMsg msg,
      List<zamowienia_lines> lines,
      Decimal suma,
      int status,
      int IdUstawienia,
      string ConnStrEmo,
      bralaVik.Rejestry.Helpers.Produkty uProdukty,
      List<GroupNumber> manyOrders,
      int? marketplace = null,
      bool? isCOD = null,
      List<string> automatActions = null)
    {
      // The result starts as a success; only the catch block below turns it into an error, so
      // reaching the return without an exception means every write call returned normally.
      sklep_zam.Msg msg1 = new sklep_zam.Msg()
      {
        Error = false,
        Message = StringDecryptor.z2jc63LZPl5kWWzdgo.z2jc63fLkugS1X8Q9("立一⊭₸畆伧展₩┩℧Kᆌ⋪", '틉', '텉')
      };
      try
      {
        // The context is disposed when the block ends, so every query, insert and merge below has
        // to run inside it.
        using (ralrotro ralroTro = new ralrotro(ConnStrEmo))
        {
          zamowienia zamLog = null;
          // The status text takes one of two formats: with bezStatusu only the current status and
          // its name are filled in; otherwise the selected state and its name come first, followed
          // by the current status and name. Note that the stored lz_Status below is chosen by
          // uProdukty.BezStatusu, not by this parameter.
          string tekstStatusu = bezStatusu ? string.Format(StringDecryptor.z2jc63LZPl5kWWzdgo.z2jc63fLkugS1X8Q9("⃐⃌›≞≆⍡⧭⃗\u2B09∘≇≳⑇⾾₿廠伒┎✪┷♲堤┻❆⌖⏣╌◻┈❘┝╤┚♦┾⿨┯╾╠⬲◰┸⍋⾮⥢⃄⦩⍯", '벐', '뼐'), (object) msg.CurrentStatus, (object) msg.CurrentStateName) : string.Format(StringDecryptor.z2jc63LZPl5kWWzdgo.z2jc63fLkugS1X8Q9("⼪⡱ⴌⵕⶦ━≢╅≷⻩╶╵╨╒╉╁╬╇╵╹╛╰╌╵◫◂◭◊◭◍┷⬌♏♂⾩㨒⼠㤪⼚㤬", unchecked ((char) -907823)), (object) msg.SelectedState, (object) msg.SelectedStateName, (object) msg.CurrentStatus, (object) msg.CurrentStateName);
          // tekstDodatkowy gathers the optional parts (event, MMs, ZDs, automat actions), each
          // added only when present. If none are present it stays empty, and the log rows then
          // carry only the status text or nothing.
          string tekstDodatkowy = string.Empty;
          if (msg.EventID > 0)
            tekstDodatkowy = tekstDodatkowy + string.Format(StringDecryptor.z2jc63LZPl5kWWzdgo.z2jc63fLkugS1X8Q9("❳❈❆╾╂┱┥┳╶╯╵┰┰❔┲╈╳╉╶╯╵┰┰♖╹◣◢◚◔◿◃▉◫▮◰╴◲◥◴◵◷◦♊╱◇◅██◻♃◽♈◧◸◢◈◀▻◭◇◌◘▶▸◣◰▮◱◴◯◃◲◪∖▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦▦", '되', '됑'), (object) msg.EventName, (object) msg.EventID, (object) Environment.NewLine);
          if (!string.IsNullOrEmpty(msg.MMs))
            tekstDodatkowy = tekstDodatkowy + string.Format(StringDecryptor.z2jc63LZPl5kWWzdgo.z2jc63fLkugS1X8Q9("▿◴◠◅◫◃▵▾▇◤◻◃◈├░╮╸│┼███", '\uC848', '\uCD4C'), (object) msg.MMs, (object) Environment.NewLine);
          if (!string.IsNullOrEmpty(msg.ZDs))
            tekstDodatkowy = tekstDodatkowy + string.Format(StringDecryptor.z2jc63LZPl5kWWzdgo.z2jc63fLkugS1X8Q9("◺◢◔◽◨█", '\uCE90', '\uD344'), (object) msg.ZDs, (object) Environment.NewLine);
          // Each automat action goes on its own line after a fixed prefix, with a line break
          // before and after the block; a null or empty list adds nothing.
          if (automatActions != null && automatActions.Count > 0)
            tekstDodatkowy = tekstDodatkowy + Environment.NewLine + StringDecryptor.z2jc63LZPl5kWWzdgo.z2jc63fLkugS1X8Q9("▍█ƢƿƬ", '\uD44D', '\uD02F') + Environment.NewLine + StringDecryptor.z2jc63LZPl5kWWzdgo.z2jc63fLkugS1X8Q9("▍█ƢƿƬ", '\uD04F', '\uC051') + string.Join(Environment.NewLine + StringDecryptor.z2jc63LZPl5kWWzdgo.z2jc63fLkugS1X8Q9("▍█Ƣƿƫ", '\uC049', '\uD032'), (IEnumerable<string>) automatActions) + Environment.NewLine;
          // A null manyOrders throws here inside the try and comes back as an error Msg. A
          // non-empty list switches to one header per GroupNumber, keyed by o.ID, instead of the
          // single order described by msg.id or msg.numer.
          if (manyOrders.Count > 0)
          {
            foreach (GroupNumber o in manyOrders)
            {
              // The lookup is scoped to this shop setting (lz_Sklep), so the same shop-side ID
              // under another IdUstawienia counts as a new order.
              zamLog = ralroTro.zamowienia.FirstOrDefault<zamowienia>(w => w.lz_Sklep == IdUstawienia && w.lz_IdSklepu == o.ID);
              if (zamLog == null)
              {
                // A new order gets two log rows: type 59 with only the extra text, then type 44
                // when an event ID is set, otherwise 6, carrying the status text followed by the
                // extra text.
                ralroTro.SingleInsert<wyslane>(new wyslane()
                {
                  log_Data = new DateTime?(DateTime.Now),
                  log_Dokument = msg.extId,
                  log_Sklep = IdUstawienia,
                  log_Typ = 59,
                  log_Msg = tekstDodatkowy
                });
                ralroTro.SingleInsert<wyslane>(new wyslane()
                {
                  log_Data = new DateTime?(DateTime.Now),
                  log_Dokument = msg.extId,
                  log_Sklep = IdUstawienia,
                  log_Typ = msg.EventID > 0 ? 44 : 6,
                  log_Msg = tekstStatusu + tekstDodatkowy
                });
                // All grouped headers share msg's data, such as the totals, e-mail and delivery.
                // Only lz_NumerSklepu and lz_IdSklepu come from the GroupNumber, and
                // lz_MarketPlace keeps marketplace exactly as passed, including 0.
                zamLog = new zamowienia();
                zamLog.lz_Data = new DateTime?(DateTime.Now);
                zamLog.lz_NumerSklepu = o.Number;
                zamLog.lz_Sklep = IdUstawienia;
                zamLog.lz_Zamowienie = msg.extId;
                zamLog.lz_eMail = msg.Mail;
                zamLog.lz_Wyslano = new bool?(true);
                zamLog.lz_Paczkomat = msg.Paczkomat;
                zamLog.lz_Dostawa = msg.Dostawa;
                zamLog.lz_Platnosc = msg.Platnosc;
                zamLog.lz_Zaplacono = msg.Zaplacono;
                zamLog.lz_IdSklepu = o.ID;
                // With uProdukty.BezStatusu the caller's status value is stored; otherwise the
                // state selected in the message is stored.
                zamLog.lz_Status = uProdukty.BezStatusu ? status : msg.SelectedState;
                zamLog.lz_Suma = new Decimal?(suma);
                zamLog.lz_NumerListu = msg.NumerListu;
                zamLog.lz_GUID = msg.GUID;
                zamLog.lz_NumerERP = msg.extNr;
                zamLog.lz_Hash = msg.MD5Hash;
                zamLog.lz_Telefon = msg.Telefon;
                zamLog.lz_NumerFaktury = msg.NumerFaktury;
                zamLog.lz_CzyFaktura = new bool?(msg.CzyFaktura);
                zamLog.lz_MarketPlace = marketplace;
                zamLog.lz_COD = isCOD;
                // The application version and host name are written only when a header is created;
                // the update paths leave the earlier values in place.
                zamLog.lz_Version = Form1.GetAppVersion();
                zamLog.lz_HostName = Form1.HostName();
                zamLog.lz_CanBeFulfilled = new bool?(msg.Kompletacja);
                zamLog.lz_Source = msg.Source;
                ralroTro.SingleInsert<zamowienia>(zamLog);
                // The lines use zamLog.lz_Id, so the header insert above has to run first;
                // swapping the two calls would attach the lines to an unassigned key.
                ralroTro.BulkInsert<zamowienia_lines>(lines.Select<zamowienia_lines, zamowienia_lines>(l => new zamowienia_lines()
                {
                  lzl_Document = zamLog.lz_Id,
                  lzl_Price = l.lzl_Price,
                  lzl_Product = l.lzl_Product,
                  lzl_Qty = l.lzl_Qty,
                  lzl_SKU = l.lzl_SKU,
                  lzl_Remove = false
                }));
              }
              else
              {
                // An existing order gets a single log row: type 44 when an event ID is set,
                // otherwise 7, carrying only the extra text, with no status text.
                ralroTro.SingleInsert<wyslane>(new wyslane()
                {
                  log_Data = new DateTime?(DateTime.Now),
                  log_Dokument = msg.extId,
                  log_Sklep = IdUstawienia,
                  log_Typ = msg.EventID > 0 ? 44 : 7,
                  log_Msg = tekstDodatkowy
                });
                // This update does not touch lz_Data, lz_Sklep, lz_Zamowienie, version or host
                // name, so the first save's values remain for those fields.
                zamLog.lz_NumerSklepu = o.Number;
                zamLog.lz_Hash = msg.MD5Hash;
                zamLog.lz_eMail = msg.Mail;
                zamLog.lz_Wyslano = new bool?(true);
                zamLog.lz_Paczkomat = msg.Paczkomat;
                zamLog.lz_Dostawa = msg.Dostawa;
                zamLog.lz_Platnosc = msg.Platnosc;
                zamLog.lz_Zaplacono = msg.Zaplacono;
                zamLog.lz_IdSklepu = o.ID;
                zamLog.lz_Status = uProdukty.BezStatusu ? status : msg.SelectedState;
                zamLog.lz_Suma = new Decimal?(suma);
                zamLog.lz_GUID = msg.GUID;
                zamLog.lz_NumerListu = msg.NumerListu;
                zamLog.lz_NumerERP = msg.extNr;
                zamLog.lz_Telefon = msg.Telefon;
                zamLog.lz_NumerFaktury = msg.NumerFaktury;
                zamLog.lz_CzyFaktura = new bool?(msg.CzyFaktura);
                zamLog.lz_MarketPlace = marketplace;
                zamLog.lz_COD = isCOD;
                zamLog.lz_CanBeFulfilled = new bool?(msg.Kompletacja);
                zamLog.lz_Source = msg.Source;
                ralroTro.SingleUpdate<zamowienia>(zamLog);
                // Line sync: every stored line is first marked lzl_Remove, and each incoming line
                // that matches one by product and SKU clears the mark. Example: stored A and B,
                // incoming B (qty 3) and C. A stays marked, B gets qty 3 and its new price, and C
                // is appended as a new line.
                List<zamowienia_lines> list = ralroTro.zamowienia_linies.Where<zamowienia_lines>(w => w.lzl_Document == zamLog.lz_Id).ToList<zamowienia_lines>();
                foreach (zamowienia_lines zamowieniaLines in list)
                  zamowieniaLines.lzl_Remove = true;
                foreach (zamowienia_lines l in lines)
                {
                  // Matching searches the growing list, so two incoming lines with the same
                  // product and SKU hit the same entry and the later one's quantity and price win.
                  zamowienia_lines zamowieniaLines = list.Where<zamowienia_lines>(w => w.lzl_Product == l.lzl_Product && w.lzl_SKU == l.lzl_SKU).FirstOrDefault<zamowienia_lines>();
                  if (zamowieniaLines != null)
                  {
                    zamowieniaLines.lzl_Qty = l.lzl_Qty;
                    zamowieniaLines.lzl_Price = l.lzl_Price;
                    zamowieniaLines.lzl_Remove = false;
                  }
                  else
                  {
                    zamowienia_lines zamowieniaLines1 = new zamowienia_lines()
                    {
                      lzl_Document = zamLog.lz_Id,
                      lzl_Price = l.lzl_Price,
                      lzl_Product = l.lzl_Product,
                      lzl_Qty = l.lzl_Qty,
                      lzl_SKU = l.lzl_SKU,
                      lzl_Remove = false
                    };
                    list.Add(zamowieniaLines1);
                  }
                }
                // The merge writes the whole list, so lines no longer in the order stay in the
                // table with lzl_Remove set to true rather than being removed here.
                ralroTro.BulkMerge<zamowienia_lines>((IEnumerable<zamowienia_lines>) list);
              }
            }
          }
          else
          {
            // For a single order, a positive msg.id is the key; otherwise the shop order number
            // msg.numer is used. If several rows share that number, FirstOrDefault takes one of
            // them.
            if (msg.id > 0L)
              zamLog = ralroTro.zamowienia.FirstOrDefault<zamowienia>(w => w.lz_Sklep == IdUstawienia && w.lz_IdSklepu == msg.id);
            else
              zamLog = ralroTro.zamowienia.FirstOrDefault<zamowienia>(w => w.lz_Sklep == IdUstawienia && w.lz_NumerSklepu == msg.numer);
            if (zamLog == null)
            {
              // The logging here matches the grouped path: type 59 with the extra text, then 44 or
              // 6 with the status text followed by the extra text.
              ralroTro.SingleInsert<wyslane>(new wyslane()
              {
                log_Data = new DateTime?(DateTime.Now),
                log_Dokument = msg.extId,
                log_Sklep = IdUstawienia,
                log_Typ = 59,
                log_Msg = tekstDodatkowy
              });
              ralroTro.SingleInsert<wyslane>(new wyslane()
              {
                log_Data = new DateTime?(DateTime.Now),
                log_Dokument = msg.extId,
                log_Sklep = IdUstawienia,
                log_Typ = msg.EventID > 0 ? 44 : 6,
                log_Msg = tekstStatusu + tekstDodatkowy
              });
              // Only this path initialises lz_Spakowano, lz_Usunieto and lz_Zrealizowano to false.
              // Here lz_MarketPlace becomes null unless marketplace is above zero: null or 0 gives
              // null, while 5 gives 5.
              zamLog = new zamowienia()
              {
                lz_Data = new DateTime?(DateTime.Now),
                lz_NumerSklepu = msg.numer,
                lz_Sklep = IdUstawienia,
                lz_Zamowienie = msg.extId,
                lz_eMail = msg.Mail,
                lz_Wyslano = new bool?(true),
                lz_Paczkomat = msg.Paczkomat,
                lz_Dostawa = msg.Dostawa,
                lz_Platnosc = msg.Platnosc,
                lz_Zaplacono = msg.Zaplacono,
                lz_IdSklepu = msg.id,
                lz_Status = uProdukty.BezStatusu ? status : msg.SelectedState,
                lz_Suma = new Decimal?(suma),
                lz_NumerListu = msg.NumerListu,
                lz_GUID = msg.GUID,
                lz_NumerERP = msg.extNr,
                lz_Hash = msg.MD5Hash,
                lz_NumerFaktury = msg.NumerFaktury,
                lz_Telefon = msg.Telefon,
                lz_CzyFaktura = new bool?(msg.CzyFaktura),
                lz_Spakowano = new bool?(false),
                lz_Usunieto = false,
                lz_Zrealizowano = new bool?(false),
                lz_MarketPlace = !(marketplace > 0) ? new int?() : marketplace,
                lz_COD = isCOD,
                lz_Version = Form1.GetAppVersion(),
                lz_HostName = Form1.HostName(),
                lz_CanBeFulfilled = new bool?(msg.Kompletacja),
                lz_Source = msg.Source
              };
              ralroTro.SingleInsert<zamowienia>(zamLog);
              // As in the grouped path, lines are inserted after the header so that lz_Id is
              // available for lzl_Document.
              ralroTro.BulkInsert<zamowienia_lines>(lines.Select<zamowienia_lines, zamowienia_lines>(l => new zamowienia_lines()
              {
                lzl_Document = zamLog.lz_Id,
                lzl_Price = l.lzl_Price,
                lzl_Product = l.lzl_Product,
                lzl_Qty = l.lzl_Qty,
                lzl_SKU = l.lzl_SKU,
                lzl_Remove = false
              }));
            }
            else
            {
              // The update log row uses type 44 or 7 and holds only the extra text.
              ralroTro.SingleInsert<wyslane>(new wyslane()
              {
                log_Data = new DateTime?(DateTime.Now),
                log_Dokument = msg.extId,
                log_Sklep = IdUstawienia,
                log_Typ = msg.EventID > 0 ? 44 : 7,
                log_Msg = tekstDodatkowy
              });
              // Unlike the grouped update, this one also rewrites lz_Sklep and lz_Zamowienie, and
              // it applies the same zero-to-null rule to lz_MarketPlace as the insert.
              zamLog.lz_NumerSklepu = msg.numer;
              zamLog.lz_Sklep = IdUstawienia;
              zamLog.lz_Zamowienie = msg.extId;
              zamLog.lz_eMail = msg.Mail;
              zamLog.lz_Wyslano = new bool?(true);
              zamLog.lz_Paczkomat = msg.Paczkomat;
              zamLog.lz_Dostawa = msg.Dostawa;
              zamLog.lz_Platnosc = msg.Platnosc;
              zamLog.lz_Zaplacono = msg.Zaplacono;
              zamLog.lz_IdSklepu = msg.id;
              zamLog.lz_Status = uProdukty.BezStatusu ? status : msg.SelectedState;
              zamLog.lz_Suma = new Decimal?(suma);
              zamLog.lz_NumerListu = msg.NumerListu;
              zamLog.lz_GUID = msg.GUID;
              zamLog.lz_NumerERP = msg.extNr;
              zamLog.lz_Hash = msg.MD5Hash;
              zamLog.lz_NumerFaktury = msg.NumerFaktury;
              zamLog.lz_Telefon = msg.Telefon;
              zamLog.lz_CzyFaktura = new bool?(msg.CzyFaktura);
              zamLog.lz_MarketPlace = !(marketplace > 0) ? new int?() : marketplace;
              zamLog.lz_COD = isCOD;
              zamLog.lz_CanBeFulfilled = new bool?(msg.Kompletacja);
              zamLog.lz_Source = msg.Source;
              ralroTro.SingleUpdate<zamowienia>(zamLog);
              // This uses the same remove-flag and product-plus-SKU merge as the grouped path. If
              // lines is empty, every stored line ends up marked for removal.
              List<zamowienia_lines> list = ralroTro.zamowienia_linies.Where<zamowienia_lines>(w => w.lzl_Document == zamLog.lz_Id).ToList<zamowienia_lines>();
              foreach (zamowienia_lines zamowieniaLines in list)
                zamowieniaLines.lzl_Remove = true;
              foreach (zamowienia_lines l in lines)
              {
                zamowienia_lines zamowieniaLines = list.Where<zamowienia_lines>(w => w.lzl_Product == l.lzl_Product && w.lzl_SKU == l.lzl_SKU).FirstOrDefault<zamowienia_lines>();
                if (zamowieniaLines != null)
                {
                  zamowieniaLines.lzl_Qty = l.lzl_Qty;
                  zamowieniaLines.lzl_Price = l.lzl_Price;
                  zamowieniaLines.lzl_Remove = false;
                }
                else
                {
                  zamowienia_lines zamowieniaLines1 = new zamowienia_lines()
                  {
                    lzl_Document = zamLog.lz_Id,
                    lzl_Price = l.lzl_Price,
                    lzl_Product = l.lzl_Product,
                    lzl_Qty = l.lzl_Qty,
                    lzl_SKU = l.lzl_SKU,
                    lzl_Remove = false
                  };
                  list.Add(zamowieniaLines1);
                }
              }
              // Both new and changed lines are written in this one merge call, which runs after
              // the header update.
              ralroTro.BulkMerge<zamowienia_lines>((IEnumerable<zamowienia_lines>) list);
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Any failure, whether in a lookup, a log insert, a header or a line write, lands here.
        // The error text is a fixed prefix plus ex.Message; writes that finished before the
        // failure are not undone by this method.
        msg1.Error = true;
        msg1.Message = StringDecryptor.z2jc63LZPl5kWWzdgo.z2jc63fLkugS1X8Q9("㔐㘖㜔⏕㒙㘏㠓㞖㥑㩝", 'ࠇ', 'ࠠ') + ex.Message;
      }
      // The caller gets the same Msg object in both cases, and only Error and Message are ever
      // set.
      return msg1;
    }
  }
}
