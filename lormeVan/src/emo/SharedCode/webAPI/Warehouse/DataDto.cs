/*
 * Warehouse request with an id, a session id and a name; both strings start empty and WarehouseId
 * at 0.
 */
namespace emo.SharedCode.webAPI.Warehouse
{
    public class DataDto
    {
        public int WarehouseId
        {
            get;
            set;
        }


        public string SessionId
        {
            get;
            set;
        } = string.Empty;


        public string WarehouseName
        {
            get;
            set;
        } = string.Empty;
    }
}
