/*
 * Maintains the article category tree for one firm and warehouse, overriding the operations of
 * subiekt_api.kat.Kategoria. Each method opens its own data context on the shared connection and
 * enlists it in the caller's transaction, so every change commits or rolls back with that
 * transaction. Branches are added through the AP_TreeDodajGalaz stored procedure. Renames and
 * checks address an existing row whose id is Kat_Wapro. Every method catches all exceptions and
 * reports false, or an empty string in GetTree.
 */
using System;
using System.Data.SqlClient;
using System.Linq;

namespace erp_api.wapro.kategorie
{
    public class kategoria: subiekt_api.kat.Kategoria
    {
        private SqlConnection conn; // polaczenie
        private SqlTransaction trans; // transakcja
        private Decimal kat_FirmaId;
        private Decimal kat_MagId;
        /// <summary>
        /// Level of the next branch. Dodaj sends one less to the procedure, so 1 is sent as 0.
        /// </summary>
        private int kat_Poziom;
        private String kat_KodTree = String.Empty;
        /// <summary>
        /// Id of the branch Dodaj created last. It stays 0 until a Dodaj succeeds.
        /// </summary>
        private int kat_lastId = 0;
        public Decimal Kat_FirmaId { get => kat_FirmaId; set => kat_FirmaId = value; }
        public Decimal Kat_MagId { get => kat_MagId; set => kat_MagId = value; }
        public int Kat_Poziom { get => kat_Poziom; set => kat_Poziom = value; }
        public String Kat_KodTree { get => kat_KodTree; set => kat_KodTree = value; }
        public int Kat_LastId { get => kat_lastId; set => kat_lastId = value; }
        /// <summary>
        /// Id of the existing tree row that ZmienTree, Zmien, Zmien2 and the Sprawdz methods read
        /// or change.
        /// </summary>
        private int kat_Wapro;
        public int Kat_Wapro { get => kat_Wapro; set => kat_Wapro = value; }

        public kategoria(SqlConnection conn, SqlTransaction trans)
        {
            this.conn = conn;
            this.trans = trans;
        }

        /// <summary>
        /// Adds a branch under the parent code in Kat_KodTree. Afterwards Kat_LastId and
        /// Kat_KodTree describe the new branch and Kat_Poziom is one higher, so a following call
        /// nests beneath it.
        /// </summary>
        public override bool Dodaj()
        {
            bool ok = true;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    // The count covers empty-code rows of every firm and warehouse. The root row
                    // is only queued here, so it reaches the database at SubmitChanges, after the
                    // procedure below has already run.
                    if (db.KATEGORIA_ARTYKULU_TREEs.Count(kod => kod.KOD_TREE == String.Empty) <= 0)
                    {
                        KATEGORIA_ARTYKULU_TREE idTree = new KATEGORIA_ARTYKULU_TREE
                        {
                            ID_FIRMY = kat_FirmaId, ID_MAGAZYNU = kat_MagId, ID_KATEGORII_TREE = 0.00M,
                            KOD_TREE = String.Empty, NAZWA = "Ogólne", POZIOM = 0, ROZWIN_ZWIN = 1
                        };
                        db.KATEGORIA_ARTYKULU_TREEs.InsertOnSubmit(idTree);
                    }
                    // ExecuteCommand runs at once and sends the {n} placeholders as SQL
                    // parameters. The parent code is the current Kat_KodTree.
                    db.ExecuteCommand("exec [dbo].[AP_TreeDodajGalaz] {0}, {1}, {2}, {3}, {4}",
                        kat_FirmaId, kat_MagId, Nazwa, kat_KodTree, kat_Poziom - 1);
                    // Takes the highest id among the firm's and warehouse's rows with the name just
                    // added as the new branch, so a row another session adds in between is not taken.
                    kat_lastId = (int)db.KATEGORIA_ARTYKULU_TREEs.Where(last => last.ID_FIRMY == kat_FirmaId && last.ID_MAGAZYNU == kat_MagId && last.NAZWA == Nazwa).OrderByDescending(last => last.ID_KATEGORII_TREE).Select(last => last.ID_KATEGORII_TREE).First();
                    // The new branch's code becomes the parent code for the next call. If this
                    // read throws, kat_lastId has already changed but the level has not.
                    kat_KodTree = db.KATEGORIA_ARTYKULU_TREEs.Where(tree => tree.ID_KATEGORII_TREE == kat_lastId).Select(tree => tree.KOD_TREE).First();
                    // The level is raised only after both reads succeed.
                    kat_Poziom++;
                    db.SubmitChanges();
                }
            } catch
            {
                ok = false;
            }
            return ok;
        }

        public String GetTree(int _id)
        {
            String tree = String.Empty;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    // Single throws when no row or several rows have the id, and both cases return
                    // an empty string.
                    tree = db.KATEGORIA_ARTYKULU_TREEs.Where(p => (Decimal)_id == p.ID_KATEGORII_TREE).Single().KOD_TREE;
                }
            } catch
            {
                tree = String.Empty;
            }
            return tree;
        }

        public override bool Dodaj2(int _poziom)
        {
            bool ok = true;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    // Unlike Dodaj, this passes an empty parent code and the given level
                    // unchanged, creates no root row and updates no state.
                    db.AP_TreeDodajGalaz(kat_FirmaId, kat_MagId, Nazwa, String.Empty, (_poziom));
                    db.SubmitChanges();
                }
            } catch
            {
                ok = false;
            }
            return ok;
        }

        public Boolean ZmienTree(String tree)
        {
            bool ok = true;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    var idKat = db.KATEGORIA_ARTYKULU_TREEs.Single(k => k.ID_KATEGORII_TREE == (Decimal)kat_Wapro);
                    // The given prefix is put before the row's current code, with both trimmed.
                    // For example, "01 " and "02" give "0102". The name is replaced as well.
                    idKat.KOD_TREE = tree.Trim() + idKat.KOD_TREE.Trim();
                    idKat.NAZWA = Nazwa;
                    db.SubmitChanges();
                }
            } catch
            {
                ok = false;
            }
            return ok;
        }

        public override bool Zmien()
        {
            bool ok = true;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    // If no row has id Kat_Wapro, Single throws and the result is false.
                    var idKat = db.KATEGORIA_ARTYKULU_TREEs.Single(k => k.ID_KATEGORII_TREE == (Decimal)kat_Wapro);
                    idKat.NAZWA = Nazwa;
                    db.SubmitChanges();
                }
            } catch
            {
                ok = false;
            }
            return ok;
        }

        public override bool Zmien2(int _poziom)
        {
            bool ok = true;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    // The row must also be on level _poziom, otherwise nothing is renamed and
                    // false is returned.
                    var idKat = db.KATEGORIA_ARTYKULU_TREEs.Single(k => k.ID_KATEGORII_TREE == (Decimal)kat_Wapro && k.POZIOM == _poziom);
                    idKat.NAZWA = Nazwa;
                    db.SubmitChanges();
                }
            } catch
            {
                ok = false;
            }
            return ok;
        }

        public override bool Sprawdz()
        {
            bool ok = true;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    // True only when the row with id Kat_Wapro also carries the current Nazwa.
                    if (db.KATEGORIA_ARTYKULU_TREEs.Count(nazwaKat => nazwaKat.NAZWA == Nazwa && nazwaKat.ID_KATEGORII_TREE == (Decimal)kat_Wapro) > 0)
                    {
                        ok = true;
                    }
                    else {
                        ok = false;
                    }
                    db.SubmitChanges();
                }
            } catch
            {
                ok = false;
            }
            return ok;
        }

        public Boolean Sprawdz3()
        {
            bool ok = true;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    // Checks only that a row with id Kat_Wapro exists, whatever its name.
                    if (db.KATEGORIA_ARTYKULU_TREEs.Count(nazwaKat => nazwaKat.ID_KATEGORII_TREE == (Decimal)kat_Wapro) > 0)
                    {
                        ok = true;
                    }
                    else
                    {
                        ok = false;
                    }
                    db.SubmitChanges();
                }
            }
            catch
            {
                ok = false;
            }
            return ok;
        }

        public override bool Sprawdz2(int poziom)
        {
            bool ok = true;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    // True when the row with id Kat_Wapro is on the given level. The name is not
                    // checked.
                    if (db.KATEGORIA_ARTYKULU_TREEs.Count(idKat => idKat.ID_KATEGORII_TREE == (Decimal)kat_Wapro && idKat.POZIOM == poziom) > 0)
                    {
                        ok = true;
                    }
                    else
                    {
                        ok = false;
                    }
                }
            }
            catch
            {
                ok = false;
            }
            return ok;
        }

        public override bool UsunMasowo()
        {
            bool ok = true;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    // Only the warehouse id and zero are passed. The firm id is not.
                    db.AP_TreeUsunGalazWszystkie(kat_MagId, (Decimal)0);
                    db.SubmitChanges();
                }
            }
            catch
            {
                ok = false;
            }
            return ok;
        }
    }

}
