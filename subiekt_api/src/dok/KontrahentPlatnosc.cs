/*
 * A data holder with no behaviour: a payment-form id, five decimal kh_Proc values and the
 * kh_PlatOdroczone flag.
 */
using System.Data.SqlClient;

namespace subiekt_api.dok
{
    public class KontrahentPlatnosc
    { 

        public int kh_IdFormaP { get; set; }
        public decimal kh_ProcGotowka { get; set; }
        public decimal kh_ProcKarta { get; set; }
        public decimal kh_ProcKredyt { get; set; }
        public decimal kh_ProcPrzelew { get; set; }
        public decimal kh_ProcPozostalo { get; set; }
        public bool kh_PlatOdroczone { get; set; }

    }
}
