/*
 * Carries a settings id, seven bool switches and one separator string, and Properties holds it as
 * SQLParam; unset members stay 0, false or null.
 */
namespace lormeVan.Get.Produkty
{
    public class Parameters
    {
        public int IdUstawienia { get; set; }
        public bool tylkoZaktualizowane { get; set; }
        public bool aktTylkoZdjecia { get; set; }
        public bool exportAtrybutu { get; set; }
        public string separatorAtrybutu { get; set; }
        public bool ExpAtrybutWaga { get; set; }
        public bool bezZestawu { get; set; }
        public bool StanMinimalny { get; set; }
        public bool RabatWcennikuPromocja { get; set; }
    }
}
