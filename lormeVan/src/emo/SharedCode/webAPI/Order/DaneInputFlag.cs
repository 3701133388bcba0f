/*
 * Three input shapes that share DokId, IdUstawienia, IdUzytkownika and IdProgramu;
 * DaneInputStatsERP carries Status as a string, while the other two use an int.
 */
namespace emo.SharedCode.webAPI.Order
{
    public class DaneInputFlag
    {
        public int DokId { get; set; }
        public int Status { get; set; }
        public int Flaga { get; set; }
        public int IdUstawienia { get; set; }
        public int IdUzytkownika { get; set; }
        public int IdProgramu { get; set; }
        /// <summary>
        /// Dostawa and Platnosc have no initializer and stay null unless set, unlike
        /// PlatnoscTransakcja below.
        /// </summary>
        public string Dostawa { get; set; }
        public string Platnosc { get; set; }
    }

    public class DaneInputStatsERP
    {
        public int DokId { get; set; }
        public string Status { get; set; }
        public int IdUstawienia { get; set; }
        public int IdUzytkownika { get; set; }
        public int IdProgramu { get; set; }
    }

    public class DaneInputPlatnosc
    {
        public int DokId { get; set; }
        public int Status { get; set; }
        public int Flaga { get; set; }
        public int IdUstawienia { get; set; }
        public int IdUzytkownika { get; set; }
        public int IdProgramu { get; set; }
        public string PlatnoscTransakcja { get; set; } = string.Empty;
        /// <summary>
        /// Has the same name as DaneInputFlag.Platnosc but is a decimal here, not a string, so
        /// values cannot be copied between the two directly.
        /// </summary>
        public decimal Platnosc { get; set; }
    }
}
