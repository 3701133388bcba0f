/*
 * Declares a single warehouse lookup that takes one request DTO and returns a ResponseDto.
 */
using emo.SharedCode.webAPI.Warehouse;

namespace emo.SharedCode.Interfaces
{
    public interface IWarehouseAdapter
    {
        ResponseDto GetWarehouse(DataDto input);
    }
}
