namespace emoToolKit.Eksport.Interface.GetDane
{
    /// <summary>
    /// Źródło danych ERP przekazywane silnikom eksportu (parametr konstruktora; wołający podają null,
    /// gdy silnik ma korzystać tylko z połączenia z ustawień).
    /// </summary>
    public interface IGetDane
    {
    }
}
