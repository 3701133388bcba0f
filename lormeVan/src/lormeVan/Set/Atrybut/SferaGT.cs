/*
 * Declares an empty internal class SferaGT in the attribute namespace.
 */
namespace lormeVan.Set.Atrybut
{
	internal class SferaGT
	{
	}
}
