// Stand-in for the document references part of the nexo .NET SDK (InsERT.Moria.ReferencjeDokumentow):
// the identifiers of the document configurations the code looks up by id.
namespace InsERT.Moria.ReferencjeDokumentow
{
    /// <summary>Identifiers of document configurations (Konfiguracja.Id).</summary>
    public static class KonfiguracjeDokumentow
    {
        public const int ZamowienieOdKlienta_ID = 1;
    }
}
