namespace erp_api
{
	// Row types of the stored procedures that WaproDataContext maps with ISingleResult.
	// No caller reads a column of these rows (the new ids are read from the tables afterwards),
	// so they map none.

	public partial class RM_DodajZamowienieResult
	{
		public RM_DodajZamowienieResult()
		{
		}
	}

	public partial class JL_DodajWTleDokumentMagazynowyResult
	{
		public JL_DodajWTleDokumentMagazynowyResult()
		{
		}
	}

	public partial class AP_TreeDodajGalazResult
	{
		public AP_TreeDodajGalazResult()
		{
		}
	}
}
