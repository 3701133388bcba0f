namespace emoToolKit.ERP.baza
{
    public static class statusy
    {
        /// <summary>Adres e-mail klienta zamówienia przeniesionego do dokumentu ERP dok; pusty, gdy brak.</summary>
        public static string GetMail(int dok, int idUstawienia, string connStr)
        {
            object v = zamowienia.Pole("lz_eMail", dok, idUstawienia, connStr);
            return v == null ? string.Empty : v.ToString().Trim();
        }
    }
}
