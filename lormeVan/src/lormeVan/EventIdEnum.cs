namespace lormeVan.Set.Zamowienia
{
    /// <summary>
    /// Event ids a writer reports in EventID; the program looks up the message of each id in
    /// status_msg. The numbers are those the other order writers set for the same cases.
    /// </summary>
    public enum EventIdEnum
    {
        ZamowienieAktualizacjaNieMozliwa = 1,
        ZamowienieBladAktualizacji = 3,
        NiedodawajZamowieniaProduktuNieistnieje = 5,
        ZamowienieUsuniete = 7,
        ZamowienieNieUsuniete = 8,
        NumerZamowieniaIstnieje = 12,
        NumerZamowieniaIstniejeBladAktualizacji = 12,
        BlokadaImportuBrakuTowaru = 27,
        BrakTowaruDoUsuniecia = 28,
        /// <summary>Only WF-MAG issues production orders; no other writer has an id for this.</summary>
        ZamowienieBlokadaProdukcji = 36
    }
}
