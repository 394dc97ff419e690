using System.Collections.Generic;

namespace RenviNix.Geometry
{
	/// <summary>
	/// A collection of <see cref="FacetCollection"/>
	/// </summary>
	public class FacetCollectionCollection : List<FacetCollection>
	{
		/// <summary>
		/// Instantiates an instance of the <see cref="FacetCollectionCollection"/> class.
		/// </summary>
		public FacetCollectionCollection()
		{}

		/// <summary>
		/// Instantiates an instance of the <see cref="FacetCollectionCollection"/> class.
		/// </summary>
		/// <param name="enumerable"></param>
		public FacetCollectionCollection(IEnumerable<FacetCollection> enumerable)
			: base(enumerable)
		{}

		/// <summary>
		/// Instantiates an instance of the <see cref="FacetCollectionCollection"/> class.
		/// </summary>
		/// <param name="capacity"></param>
		public FacetCollectionCollection(int capacity)
			: base(capacity)
		{}


        /// <summary>
        /// Creates a copy of the facet collection collection.
        /// </summary>
        /// <param name="copyFacetCollectionCollection">FacetCollectionCollection to be copied</param>
        /// <returns>New facet collection collection</returns>
        public static FacetCollectionCollection CreateCopy(FacetCollectionCollection copyFacetCollectionCollection)
        {
            if (copyFacetCollectionCollection == null)
            {
                // A null source gives an empty collection, not null.
                return (new FacetCollectionCollection());
            }

            // The new list is pre-sized to the source capacity.
            FacetCollectionCollection newFacetCollectionCollection = new FacetCollectionCollection(copyFacetCollectionCollection.Capacity);

            foreach (FacetCollection facetCollection in copyFacetCollectionCollection)
            {
                // Each inner collection is deep copied through FacetCollection.CreateCopy. A null
                // entry becomes an empty collection.
                newFacetCollectionCollection.Add(FacetCollection.CreateCopy(facetCollection));
            }

            return (newFacetCollectionCollection);
        }
	}
}
