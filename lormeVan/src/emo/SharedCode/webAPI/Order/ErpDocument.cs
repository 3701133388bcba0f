/*
 * ErpDocument pairs an Id with NrPelnyOryg. DataDto sends an Id and SessionId with adrDostawy,
 * which starts as a new Customer.Adres.
 */
namespace emo.SharedCode.webAPI.Order
{
    public class ErpDocument
    {
        public int Id { get; set; }
        public string NrPelnyOryg { get; set; } = string.Empty;
    }

    public class DataDto
    {
        public int Id { get; set; }
        public string SessionId { get; set; } = string.Empty;
        public Customer.Adres adrDostawy { get; set; } = new Customer.Adres();
        /// <summary>
        /// No initializer, so dane is null unless set.
        /// </summary>
        public Dane dane { get; set; }
    }
}
