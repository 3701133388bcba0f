/*
 * Reverses a WZ (external release) in the ERP against a corrected invoice, by deleting the whole
 * WZ or by trimming it to the invoice's lines. RemoveWZ first resolves the invoice's warehouse and
 * its current WZ through the shared Conn handle, then compares invoice lines with WZ lines to
 * choose the branch. A full match deletes the WZ; otherwise each WZ line is matched by symbol
 * alone, its quantity is updated or the line is dropped, and the document is saved. Every outcome,
 * including thrown exceptions, comes back as a Message.
 */
namespace lormeVan.Set.Faktury
{
    using InsERT.Mox.ObiektyBiznesowe;
    using InsERT.Moria.ModelDanych;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using InsERT.Moria.Dokumenty;
    using InsERT.Moria.Dokumenty.Logistyka;
    using Moria = InsERT.Moria;
    using Sfera = InsERT.Moria.Sfera;

    internal partial class Nexo : IFaktura
    {
        /// <summary>
        /// Deletes the WZ when every invoice line matches a WZ line of its own by symbol and quantity;
        /// otherwise edits quantities and removes lines absent from the invoice. Result is true
        /// only after a delete or a successful save.
        /// </summary>
        public Message RemoveWZ(Invoice doc)
        {
            // ErrMsg is cleared so a failure here never reports text left by an earlier call on
            // this instance.
            Message rVal = new Message() { Result = false, Msg = string.Empty };
            this.ErrMsg = string.Empty;

            try
            {
                var konfPlat = ((Sfera.Uchwyt)Conn).PodajObiektTypu<IStatusyDokumentow>();
                var wz = ((Sfera.Uchwyt)Conn).PodajObiektTypu<IWydaniaZewnetrzne>();

                var konfiguracjaDanych = ((Sfera.Uchwyt)Conn).PodajObiektTypu<IKonfiguracje>();
                var konfWZ = konfiguracjaDanych.DaneDomyslne.WydanieZewnetrzne;

                Magazyn mag = null;
                // The warehouse is only checked for existence; if none has Id doc.Magazyn, nothing
                // else runs and "Brak magazynu" is returned.
                mag = ((Sfera.Uchwyt)Conn).PodajObiektTypu<Moria.ModelOrganizacyjny.IMagazyny>().Dane.Wszystkie().Where(m => m.Id == doc.Magazyn).FirstOrDefault();

                if (mag != null)
                {
                    DokumentWZ orgDokumentWZ = null;

                    orgDokumentWZ = wz.Dane.Wszystkie().Where(p => p.Id == doc.CurrentWZ).FirstOrDefault();

                    // Placeholders are out of order: {2} is the invoice id, {0} the WZ id, and {1}
                    // adds a note only when CurrentWZ is 0.
                    if (orgDokumentWZ == null)
                        return new Message() { Result = false, Msg = string.Format("Korygowanie dokumentu WZ : {2}. Nie znaleziono dokumentu źródłowego. Zródło ID = {0}. {1} ", doc.CurrentWZ, doc.CurrentWZ == 0 ? "Nie wystawiono WZ dla tego zamówienia." : string.Empty, doc.InvoiceId), StackTrace = string.Empty };

                    // The invoice's delivery-cost SKU is renamed to the WZ symbol before either
                    // branch is chosen; this mutates doc.Lines, and both the match below and the
                    // edit branch rely on the new name.
                    foreach (var line in doc.Lines)
                    {
                        if (line.SKU == "KOSZTYDOSTAWY")
                            line.SKU = "Koszty Dostawy";
                    }

                    // Exists starts true and only the line comparison below clears it. Example: WZ
                    // with 3 lines and invoice with 2 gives false, so the edit branch runs.
                    bool Exists = true;

                    if ((doc.Lines.Count != orgDokumentWZ.Pozycje.Count) && doc.Lines.Count < orgDokumentWZ.Pozycje.Count)
                    {
                        Exists = false;
                    }

                    else if ((doc.Lines.Count != orgDokumentWZ.Pozycje.Count) && doc.Lines.Count > orgDokumentWZ.Pozycje.Count)
                    {
                        // Returns before the WZ is opened, so an invoice with more lines than the
                        // WZ leaves it untouched.
                        return new Message() { Result = false, Msg = string.Format("Linii dokumentu korygowanego *{0}* jest wiecej niż dokumentu istniejacego w ERP, taki scenariusz nie jest obsługiwany.", doc.InvoiceId), StackTrace = string.Empty };
                    }

                    else
                    {
                        foreach (var item in doc.Lines)
                        {
                            // Each invoice line needs its own WZ line with the same symbol and
                            // quantity: the WZ holds as many such lines as the invoice does, so
                            // duplicate invoice lines cannot all match one WZ line.
                            if (orgDokumentWZ.Pozycje.Count(a => a.AsortymentAktualny.Symbol == item.SKU && a.Ilosc == item.Qty) != doc.Lines.Count(a => a.SKU == item.SKU && a.Qty == item.Qty))
                            {
                                Exists = false;
                                break;
                            }
                        }
                    }

                    // Znajdz opens the editable WZ for the found record; the using block disposes
                    // it on every path out, including exceptions.
                    using (IWydanieZewnetrzne iwz = wz.Znajdz(orgDokumentWZ))
                    {
                        if (Exists)
                        {
                            // Id, full signature and issue date are read from the document before
                            // Usun, and Result is true once the delete is reached.
                            rVal.Id = iwz.Dane.Id;
                            rVal.Msg = iwz.Dane.NumerWewnetrzny.PelnaSygnatura;
                            rVal.DocumentDate = iwz.Dane.DataWystawienia();
                            rVal.Result = true;
                            iwz.Usun();
                        }
                        else
                        {
                            // najczesciej bedzie prosta zmniejszajaca ilosc produktow
                            List<PozycjaDokumentu> toDelete = new List<PozycjaDokumentu>();

                            // isChanges keeps Zapisz from being called when nothing differs.
                            bool isChanges = false;

                            foreach (var poz in iwz.Dokument.Pozycje)
                            {
                                // Matching is by symbol only, taking the first invoice line, so
                                // every WZ line with that symbol gets that line's quantity.
                                // Example: WZ line A qty 5 and invoice line A qty 3 set the WZ
                                // line to 3.
                                Lines newLine = doc.Lines.Where(a => a.SKU == poz.AsortymentAktualny.Symbol).FirstOrDefault();
                                if (newLine == null)
                                {
                                    // Removal waits until the loop ends so Pozycje is not changed
                                    // while it is being enumerated.
                                    toDelete.Add(poz);
                                    isChanges = true;
                                }
                                else if (newLine.Qty != poz.Ilosc)
                                {
                                    poz.Ilosc = newLine.Qty;
                                    isChanges = true;
                                }
                            }

                            if (toDelete.Count > 0)
                            {
                                foreach (var item in toDelete)
                                {
                                    iwz.Dokument.Pozycje.Remove(item);
                                }
                            }

                            if (isChanges)
                            {
                                // On a failed save, GetDocumentError supplies the text, and a
                                // generic message covers the case where it returns nothing.
                                if (!iwz.Zapisz())
                                {
                                    this.ErrMsg = Zamowienia.Nexo.GetDocumentError(((Sfera.Uchwyt)Conn), iwz);
                                    rVal.Result = false;

                                    if (this.ErrMsg == string.Empty)
                                        rVal.Msg = "API Nexo nie pozwoliło zmodyfikować WZ (zwrot) jednak nie podało komunikatu o błędzie.";
                                    else
                                        rVal.Msg = string.Format("Wystąpił błąd podczas modyfikacji WZ (zwrot). {0}{1}", Environment.NewLine, ErrMsg);
                                }
                                else
                                {
                                    rVal.Result = true;
                                    rVal.Id = iwz.Dane.Id;
                                    rVal.Msg = iwz.Dane.NumerWewnetrzny.PelnaSygnatura;
                                    rVal.DocumentDate = iwz.Dane.DataWystawienia();
                                }
                            }
                            else
                            {
                                // Reached when every WZ symbol is on the invoice with equal
                                // quantity. Example: invoice A×1 against WZ lines A×1, A×1. Result
                                // stays false but Id and date are still filled.
                                rVal.Result = false;
                                rVal.Id = iwz.Dane.Id;
                                rVal.Msg = "Nie znaleziono produktów do modyfikacji.";
                                rVal.DocumentDate = iwz.Dane.DataWystawienia();
                            }
                        }
                    }
                }
                else
                {
                    rVal = new Message() { Result = false, Msg = "Brak magazynu", StackTrace = string.Empty };
                }
            }
            catch (Exception ex)
            {
                // Any exception replaces the partial result, keeping its message and prefixing its
                // stack trace.
                rVal = new Message() { Result = false, Msg = ex.Message, StackTrace = "Błąd podczas zapisywania faktury. Opis:" + ex.StackTrace };
            }

            return rVal;
        }
    }
}
