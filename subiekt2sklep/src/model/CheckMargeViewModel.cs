/*
 * Holds two plain string properties, Source and Email, without validation attributes.
 */
using System.ComponentModel.DataAnnotations;

namespace subiekt2sklep.model
{
    public class CheckMargeViewModel
    {
        public string Source { get; set; }
        public string Email { get; set; }
    }
}
