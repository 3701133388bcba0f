/*
 * Three removal choices for s_produkty, with None as the zero default.
 */
namespace subiekt2sklep.Formatki
{
	public partial class s_produkty : Telerik.WinControls.UI.RadForm
	{
		public enum WhatRemove
		{
			None,
			KasujInfoOsklepie,
			RemoveCache
		}
	}
}
