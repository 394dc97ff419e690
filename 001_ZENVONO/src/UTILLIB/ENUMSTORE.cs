namespace ZENVONO.UTILLIB
{
	/// <summary>
	/// Storesm Defined Reusable Enumerations
	/// </summary>
	public class ENUMSTORE
	{
	}
}
