/*
 * Fills notification templates. The caller puts templates into Subject, Komunikat, HTML and msgSMS
 * and values into the zm* properties and Magazyn, then calls Make, which rewrites each template in
 * place. Because the templates are overwritten, their placeholders are gone after one call, so
 * filling for another order needs the templates loaded again.
 */
namespace emoToolKit.ERP.baza
{
    /// <summary>
    /// Powiadomienie klienta o zmianie stanu zamówienia: szablony tematu, treści, HTML i SMS
    /// z polami do wstawienia. Make() zastępuje w szablonach pola [NrSklep], [NrSubiekt],
    /// [NrFaktura], [Brutto], [DataDok], [Kontrahent], [Waluta], [Flaga], [TelefonHandlowca],
    /// [NrPaczki], [Spedytor], [DataPaczki] i [Magazyn] wartościami zm*.
    /// </summary>
    public class Message
    {
        /// <summary>
        /// Every property starts as empty rather than null, so Make also works when a template was
        /// never set.
        /// </summary>
        public string Subject { get; set; } = string.Empty;
        public string Komunikat { get; set; } = string.Empty;
        public string HTML { get; set; } = string.Empty;
        public string msgSMS { get; set; } = string.Empty;

        public string zmNrSklep { get; set; } = string.Empty;
        public string zmNrSubiekt { get; set; } = string.Empty;
        public string zmNrFaktura { get; set; } = string.Empty;
        public string zmBrutto { get; set; } = string.Empty;
        public string zmDataDok { get; set; } = string.Empty;
        public string zmKontrahent { get; set; } = string.Empty;
        public string zmWaluta { get; set; } = string.Empty;
        public string zmFlaga { get; set; } = string.Empty;
        public string zmTelefonHandlowca { get; set; } = string.Empty;
        public string zmNrPaczki { get; set; } = string.Empty;
        public string zmSpedytor { get; set; } = string.Empty;
        public string zmDataPaczki { get; set; } = string.Empty;
        public string Magazyn { get; set; } = string.Empty;

        /// <summary>
        /// The four templates are filled independently, so the order of these calls does not
        /// matter.
        /// </summary>
        public void Make()
        {
            Subject = Wstaw(Subject);
            Komunikat = Wstaw(Komunikat);
            HTML = Wstaw(HTML);
            msgSMS = Wstaw(msgSMS);
        }

        private string Wstaw(string szablon)
        {
            // A null or empty template comes back as an empty string, never as null.
            if (string.IsNullOrEmpty(szablon))
                return szablon ?? string.Empty;
            // The replacements run in sequence on the growing result, so a value that itself
            // contains a later placeholder, such as a buyer name containing "[Waluta]", is
            // replaced too. Null values insert nothing. Matching is case-sensitive, so "[brutto]"
            // stays as it is.
            return szablon
                .Replace("[NrSklep]", zmNrSklep ?? string.Empty)
                .Replace("[NrSubiekt]", zmNrSubiekt ?? string.Empty)
                .Replace("[NrFaktura]", zmNrFaktura ?? string.Empty)
                .Replace("[Brutto]", zmBrutto ?? string.Empty)
                .Replace("[DataDok]", zmDataDok ?? string.Empty)
                .Replace("[Kontrahent]", zmKontrahent ?? string.Empty)
                .Replace("[Waluta]", zmWaluta ?? string.Empty)
                .Replace("[Flaga]", zmFlaga ?? string.Empty)
                .Replace("[TelefonHandlowca]", zmTelefonHandlowca ?? string.Empty)
                .Replace("[NrPaczki]", zmNrPaczki ?? string.Empty)
                .Replace("[Spedytor]", zmSpedytor ?? string.Empty)
                .Replace("[DataPaczki]", zmDataPaczki ?? string.Empty)
                .Replace("[Magazyn]", Magazyn ?? string.Empty);
        }
    }
}
