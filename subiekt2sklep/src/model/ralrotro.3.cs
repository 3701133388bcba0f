namespace subiekt2sklep.model
{
    using System.Data.Entity;
    
    public partial class ralrotro : DbContext
    {
    }
}
