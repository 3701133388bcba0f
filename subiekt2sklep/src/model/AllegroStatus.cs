using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    /// <summary>
    /// Wpis mapy statusów Allegro ustawienia (KtoryEmo): rodzaj transakcji programu i czy wpis jest aktywny.
    /// Okno ustawień dezaktywuje wpisy zamiast je usuwać.
    /// </summary>
    [Table("AllegroStatuses")]
    public class AllegroStatus
    {
        [Key]
        public int Id { get; set; }

        public int KtoryEmo { get; set; }

        [StringLength(50)]
        public string EmoTransactionType { get; set; }

        public bool IsActive { get; set; }
    }
}
