/*
 * Warehouse result that returns the warehouse id and name beside a success flag and a message;
 * strings start empty. It is a separate type from the Product and B2B ResponseDto classes.
 */
namespace emo.SharedCode.webAPI.Warehouse
{
    public class ResponseDto
    {
        public bool Result
        {
            get;
            set;
        }


        public string Msg
        {
            get;
            set;
        } = string.Empty;


        public int WarehouseId
        {
            get;
            set;
        }


        public string WarehouseName
        {
            get;
            set;
        } = string.Empty;
    }
}
