/*
 * Stores warehouse records in the MAGAZYN table through LINQ to SQL, using a connection and
 * transaction supplied by the caller. Dodaj and Zmien insert or update one row from the base
 * class's Mag_ fields plus FirmaId. Both report success as a bool and leave the exception text in
 * ErrMsg. The static Sprawdz overloads map a symbol, optionally within one company, to a warehouse
 * ID, and Magazyny lists a company's warehouse IDs. Every method puts its commands in the given
 * transaction, so commit and rollback stay with the caller.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using subiekt_api;
using subiekt_api.slownik;

namespace erp_api.wapro.slownik
{
  public class magazyn: subiekt_api.slownik.magazyn
  {
    /// <summary>
    /// Holds the text of the most recent failure in Dodaj or Zmien; a later success does not clear
    /// it.
    /// </summary>
    public string ErrMsg 
    {
        get
        {
          return errMsg;
        }
        set
        {
          errMsg = value;
        }
    }
    public int FirmaId { get; set; }

    private SqlConnection conn;
    private SqlTransaction trans;
    private string errMsg = string.Empty;

    /// <summary>
    /// Every later Dodaj or Zmien call uses this connection and transaction; the instance never
    /// disposes them.
    /// </summary>
    public magazyn(SqlConnection conn, SqlTransaction trans):base()
    {
      this.conn = conn;
      this.trans = trans;
    }

    public override bool Dodaj()
    {
      bool rezultat = true;
      using (WaproDataContext dc = new WaproDataContext(conn))
      {
          dc.Transaction = trans;
          // While ANSI_WARNINGS is off, SQL Server truncates a string longer than its column
          // instead of failing the insert. The setting is turned back on after the try, even when
          // the insert failed.
          dc.ExecuteCommand("SET ANSI_WARNINGS OFF");
          MAGAZYN nowyMagazyn = new MAGAZYN
          {
             ID_FIRMY = FirmaId,
             NAZWA = base.Mag_nazwa,
             SYMBOL = base.Mag_symbol,
             OPIS = base.Mag_opis,
             STAN_MAGAZYNU = "Praca",
             ID_RACHUNKU = 0,
             REMANENT_CZASTKOWY = 0,
             WSPOLNA_NUM_INDEKSOW = 0,
             WYROZNIK_SYNCHRONIZACJI = string.Empty
          };
          try
          {
            dc.MAGAZYNs.InsertOnSubmit(nowyMagazyn);
            dc.SubmitChanges();
            // numer wstawionego magazynu
            base.Mag_id = Convert.ToInt32(nowyMagazyn.ID_MAGAZYNU);
          }
          catch (Exception err)
          {
            // On failure Mag_id keeps its previous value.
            errMsg = err.Message;
            rezultat = false;
          }
          finally
          {
            nowyMagazyn = null;
          }
          dc.ExecuteCommand("SET ANSI_WARNINGS ON");
      }
      return rezultat;
    }

    public override bool Zmien()
    {
      bool rezultat = true;
      using (WaproDataContext dc = new WaproDataContext(conn))
      {
        try
        {
          dc.Transaction = trans;
          // Single throws when Mag_id matches no row or several rows, and the catch turns that
          // into false. Only the name, company and symbol are written back, so OPIS keeps its
          // stored value.
          MAGAZYN zmienianyMagazyn = dc.MAGAZYNs.Where(g => g.ID_MAGAZYNU == this.Mag_id).Single();
          zmienianyMagazyn.NAZWA = base.Mag_nazwa;
          zmienianyMagazyn.ID_FIRMY = FirmaId;
          zmienianyMagazyn.SYMBOL = base.Mag_symbol;
          dc.SubmitChanges();
          
        }
        catch (Exception err)
        {
          errMsg = err.Message; rezultat = false;
        }
        finally
        {
          
        }
      }
      return rezultat;
    }

    /// <summary>
    /// Looks across all companies and returns the ID of a warehouse with this symbol, or 0 when
    /// none exists or the query fails.
    /// </summary>
    public static decimal Sprawdz(string _symbol, SqlConnection _conn, SqlTransaction _trans)
    {
      decimal rezultat = 0;
      using (WaproDataContext dc = new WaproDataContext(_conn))
      {
        dc.Transaction = _trans;
        MAGAZYN m;
        // When no row matches, Single throws, so a result of 0 comes from the catch, not from the
        // null check.
        try
        {
          // stwórz zestaw danych
          m = dc.MAGAZYNs.Where(p => p.SYMBOL == _symbol).Take(1).Single();
          if(m != null)
            rezultat = m.ID_MAGAZYNU;
        }
        catch
        {
          rezultat = 0;
        }
        finally
        {
          m = null;
        }
      }
      return rezultat;
    }

    /// <summary>
    /// Limits the lookup to one company. For example, symbol "MAG" in company 2 gives 0 when "MAG"
    /// exists only in company 1.
    /// </summary>
    public static decimal Sprawdz(int _firma, string _symbol, SqlConnection _conn, SqlTransaction _trans)
    {
        decimal rezultat = 0;
        using (WaproDataContext dc = new WaproDataContext(_conn))
        {
            dc.Transaction = _trans;
            MAGAZYN m;
            try
            {
                // stwórz zestaw danych
                m = dc.MAGAZYNs.Where(p => p.SYMBOL == _symbol && p.ID_FIRMY == _firma).Take(1).Single();
                if (m != null)
                    rezultat = m.ID_MAGAZYNU;
            }
            catch
            {
                rezultat = 0;
            }
            finally
            {
                m = null;
            }
        }
        return rezultat;
    }

    public static System.Data.DataSet Magazyny(int _firma, SqlConnection _conn, SqlTransaction _trans)
    {
        System.Data.DataSet ds = new System.Data.DataSet();
        // Drops symbols that start with EMO. Rows with a NULL SYMBOL are dropped too, because the
        // comparison is then unknown.
        string query = "Select [ID_MAGAZYNU] as mag_Id from [dbo].[MAGAZYN] where [ID_FIRMY]=@firma AND LEFT(SYMBOL, 3) <> 'EMO'";
        try
        {
            SqlCommand cmd = new SqlCommand(query, _conn);
            cmd.Transaction = _trans;
            cmd.Parameters.Add("@firma", System.Data.SqlDbType.Int).Value = _firma;
            System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmd);
            da.Fill(ds);
        }
        catch
        {
            // The caller gets null, not an empty DataSet, when the query fails.
            ds = null;
        }
        return ds;
    }

  }

}
