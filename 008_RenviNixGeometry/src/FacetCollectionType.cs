namespace RenviNix.Geometry
{
	/// <summary>
	/// The type of a <see cref="FacetCollection"/>. No code names a type, so only the default is known.
	/// </summary>
	public enum FacetCollectionType
	{
		Unknown
	}
}
