using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    /// <summary>
    /// Encja EF dla tabeli dbo.webAPI.
    /// Mapowanie: web_Id, web_DBName, web_Setting, web_URL, web_App,
    ///            web_UseSSL, web_Cert, web_HostName, web_CertThumbprint,
    ///            web_ServerIP, web_User, web_Pass, web_MemSoftMb, web_MemHardMb,
    ///            web_NeedsRegistration, web_RabbitUser, web_RabbitPass.
    /// </summary>
    [Table("webAPI")]
    public class WebAPI
    {
        /// <summary>Identyfikator wiersza (PK).</summary>
        [Key]
        public int web_Id { get; set; }

        /// <summary>Nazwa bazy danych powiązanej z API.</summary>
        [StringLength(255)]
        public string web_DBName { get; set; }

        /// <summary>Identyfikator ustawienia.</summary>
        public int? web_Setting { get; set; }

        /// <summary>URL API.</summary>
        [StringLength(255)]
        public string web_URL { get; set; }

        /// <summary>Identyfikator aplikacji powiązanej z API.</summary>
        public int web_App { get; set; }

        /// <summary>Czy API jest dostępne przez SSL.</summary>
        public bool web_UseSSL { get; set; }

        /// <summary>Certyfikat.</summary>
        public byte[] web_Cert { get; set; }

        /// <summary>Hostname serwera certyfikatu.</summary>
        [StringLength(255)]
        public string web_HostName { get; set; }

        /// <summary>Thumbprint certyfikatu.</summary>
        [StringLength(64)]
        public string web_CertThumbprint { get; set; }

        /// <summary>IP serwera API.</summary>
        [StringLength(64)]
        public string web_ServerIP { get; set; }

        /// <summary>Login do autoryzacji.</summary>
        [StringLength(128)]
        public string web_User { get; set; }

        /// <summary>Hasło do autoryzacji.</summary>
        [StringLength(128)]
        public string web_Pass { get; set; }

        /// <summary>Memory quota soft threshold (MB).</summary>
        public int? web_MemSoftMb { get; set; }

        /// <summary>Memory quota hard threshold (MB).</summary>
        public int? web_MemHardMb { get; set; }

        /// <summary>Instancja czeka na rejestrację (instalację) usługi API.</summary>
        public bool? web_NeedsRegistration { get; set; }

        /// <summary>Login do RabbitMQ (zaszyfrowany, jak web_User).</summary>
        [StringLength(128)]
        public string web_RabbitUser { get; set; }

        /// <summary>Hasło do RabbitMQ (zaszyfrowane, jak web_Pass).</summary>
        [StringLength(128)]
        public string web_RabbitPass { get; set; }

        /// <summary>
        /// The constructor runs whenever a new entity is created in code, so web_App starts at 1
        /// unless the caller sets it; when Entity Framework loads a row, the stored column value
        /// overwrites this default.
        /// </summary>
        public WebAPI()
        {
            // web_App is a non-nullable int, so it can never be null; without this line a new row
            // would store 0 instead of 1.
            web_App = 1;
        }
    }
}
