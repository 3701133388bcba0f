/*
 * Entity Framework entity for table Printer_Labels that ties a nullable label type to an optional
 * printer row through the PrintId foreign key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    [Table("Printer_Labels")]
    public class Printer_Label
    {
        [Key]
        public int Id { get; set; }
        [ForeignKey("Printers")]
        public Nullable<int> PrintId { get; set; }

        public Nullable<int> TypeLabel { get; set; }
        public virtual Printer Printers { get; set; }
    }
}
