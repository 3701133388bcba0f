/*
 * Holds the request and reply shapes of the customer contact calls. An employer request carries
 * FirmaId and Kontrahent with the person's names, phones and mail, and a phone request carries the
 * number with its customer, address and flags. Each reply carries only a message. String fields
 * start as empty strings, so an unset field is sent as empty rather than null.
 */
namespace emo.SharedCode.webAPI.Customer
{
    /// <summary>
    /// Input of addEmployer: a contact person of the customer.
    /// </summary>
    public class EmployerDataDto
    {
        public string SessionId { get; set; } = string.Empty;
        public int FirmaId { get; set; }
        public int Kontrahent { get; set; }
        public string Imie { get; set; } = string.Empty;
        public string Nazwisko { get; set; } = string.Empty;
        public string Telefon { get; set; } = string.Empty;
        public string TelefonKomorkowy { get; set; } = string.Empty;
        public string Mail { get; set; } = string.Empty;
    }

    public class EmployerResponseDto
    {
        public string Msg { get; set; } = string.Empty;
    }

    /// <summary>
    /// Input of addPhone and changePhone.
    /// </summary>
    public class PhoneDataDto
    {
        public string SessionId { get; set; } = string.Empty;
        public string Numer { get; set; } = string.Empty;
        public int RodzajTelefonu { get; set; }
        public string Nazwa { get; set; } = string.Empty;
        /// <summary>
        /// IdKontrahenta and IdAdresu are ints that default to 0 when unset, which cannot be told
        /// apart here from an explicit 0.
        /// </summary>
        public int IdKontrahenta { get; set; }
        public int IdAdresu { get; set; }
        public bool CzyPodstawowy { get; set; }
        public bool AktualizujTelefonZawszeJakoPodstawowy { get; set; }
    }

    public class PhoneResponseDto
    {
        public string Msg { get; set; } = string.Empty;
    }

    /// <summary>
    /// Input of changeEmail.
    /// </summary>
    public class EmailDataDto
    {
        public string SessionId { get; set; } = string.Empty;
    }

    public class EmailResponseDto
    {
        public string Msg { get; set; } = string.Empty;
    }
}
