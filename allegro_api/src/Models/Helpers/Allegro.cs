/*
 * Plain id-and-name pairs (FormyPlatnosci, Pracownicy, Kategorie, Magazyny) with nullable ids,
 * plus State2 as a string value-and-name pair; none carry mapping attributes.
 */
namespace allegro_api.Models.Helpers;

public class FormyPlatnosci
{
    public int? fp_Id { get; set; }
    public string fp_Nazwa { get; set; }
}

public class Pracownicy
{
    public int? uz_Id { get; set; }
    public string Pracownik { get; set; }
}

public class Kategorie
{
    public int? kat_ID { get; set; }
    public string kat_Nazwa { get; set; }
}

public class Magazyny
{
    public int? mag_Id { get; set; }
    public string mag_Nazwa { get; set; }
}

public class State2
{
    public string wartosc { get; set; }
    public string nazwa { get; set; }
}
