/*
 * Entity Framework entity and view-model classes for per-user menu access and per-user links to
 * sklepy records. AppAccess joins an AppUser to an AppMenu with an IsEnable flag. AppSetting joins
 * an AppUser to a sklepy row. Both tables use a two-column unique index, so each pair is stored
 * once. The view models repeat the AppMenu fields without a key and add a display flag.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("AppAccesses")]
    public class AppAccess
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// UserId (order 1) and MenuId (order 2) share the unique index IX_AppAccess, so a second
        /// row for the same user and menu is rejected.
        /// </summary>
        [ForeignKey("Users")]
        [Index("IX_AppAccess", IsUnique = true, Order = 1)]
        public Nullable<Guid> UserId { get; set; }
        
        [Index("IX_AppAccess", IsUnique = true, Order = 2)]
        [ForeignKey("Menus")]
        public string MenuId { get; set; }
        public bool IsEnable { get; set; }

        public virtual AppUser Users { get; set; }
        public virtual AppMenu Menus { get; set; }
    }

    [Table("AppMenus")]
    public class AppMenu
    {
        [Key]
        [Required]
        [MaxLength(32)]
        public string Id { get; set; }

        [MaxLength(255)]
        public string Name { get; set; }

        /// <summary>
        /// Parent holds another menu's Id as plain text with the same 32-character limit; no
        /// foreign key is declared.
        /// </summary>
        [MaxLength(32)]
        public string Parent { get; set; }
        public bool IsNewMenu { get; set; }
    }

    public class ViewModelAppMenu
    {
        [Required]
        [MaxLength(32)]
        public string Id { get; set; }

        [MaxLength(255)]
        public string Name { get; set; }

        [MaxLength(32)]
        public string Parent { get; set; }
        public bool Checked { get; set; }
    }

    public class ViewModelAppMenuCheck
    {

        [Required]
        [MaxLength(32)]
        public string Id { get; set; }

        [MaxLength(255)]
        public string Name { get; set; }

        [MaxLength(32)]
        public string Parent { get; set; }

        public bool IsExist { get; set; }

        public ViewModelAppMenuCheck()
        {
            this.IsExist = true;
        }
    }

    [Table("AppSettings")]
    public class AppSetting
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// SettingId and UserId together form the unique IX_AppSetting, allowing one row per user
        /// and sklepy pair.
        /// </summary>
        [ForeignKey("Sklepy")]
        [Index("IX_AppSetting", IsUnique = true, Order = 1)]
        public Nullable<int> SettingId { get; set; }

        [ForeignKey("Users")]
        [Index("IX_AppSetting", IsUnique = true, Order = 2)]
        public Nullable<Guid> UserId { get; set; }
        public virtual sklepy Sklepy { get; set; }
        public virtual AppUser Users { get; set; }
    }
}
