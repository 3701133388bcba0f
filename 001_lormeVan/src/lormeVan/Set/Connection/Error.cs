namespace lormeVan.Set.Connection
{
	/// <summary>
	/// Holds no members.
	/// </summary>
	public class Error
	{
	}
}
