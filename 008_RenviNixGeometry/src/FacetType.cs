namespace RenviNix.Geometry
{
    /// <summary>
    /// The type of a <see cref="Facet"/>. No code names a type, so only the default is known.
    /// </summary>
    public enum FacetType
    {
        Unknown
    }
}
