namespace emoToolKit.objekty.ERP.wyslij
{
    /// <summary>Atrybut (cecha) produktu i grupa, do której należy; Id to identyfikator cechy w bazie programu.</summary>
    public class grupaAtrybutow
    {
        public long Id { get; set; }
        public string Atrybut { get; set; }
        public string Grupa { get; set; }
    }
}
