// Stand-in for the document references part of the nexo .NET SDK (InsERT.Moria.ReferencjeDokumentow):
// the keys of the document configurations the code looks up.
using System;
using InsERT.Mox.DataAccess.EntityFramework;

namespace InsERT.Moria.ReferencjeDokumentow
{
    /// <summary>Keys of document configurations (Konfiguracja.Id): the id given on saving, as a Guid.</summary>
    public static class KonfiguracjeDokumentow
    {
        public static readonly Guid ZamowienieOdKlienta_ID = EntityDataObjectBase.IdGuid(1);
    }
}
