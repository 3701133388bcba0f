using System;

namespace emo.SharedCode.Magazyny
{
    /// <summary>
    /// Identity of a warehouse row: its type (1 = a warehouse of an ERP catalog), the catalog name
    /// and the warehouse id in that catalog. Two references are equal when all three are; the
    /// catalog name is compared ignoring case, and null equals an empty name.
    /// </summary>
    public struct WarehouseRef : IEquatable<WarehouseRef>
    {
        public byte TypeId { get; }
        public string TypeName { get; }
        public int MagazynId { get; }

        public WarehouseRef(byte typeId, string typeName, int magazynId)
        {
            TypeId = typeId;
            TypeName = typeName ?? string.Empty;
            MagazynId = magazynId;
        }

        public bool Equals(WarehouseRef other)
        {
            return TypeId == other.TypeId && MagazynId == other.MagazynId
                && string.Equals(TypeName ?? string.Empty, other.TypeName ?? string.Empty, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            return obj is WarehouseRef && Equals((WarehouseRef)obj);
        }

        public override int GetHashCode()
        {
            return (TypeId * 397 ^ MagazynId) * 397 ^ StringComparer.OrdinalIgnoreCase.GetHashCode(TypeName ?? string.Empty);
        }
    }
}
