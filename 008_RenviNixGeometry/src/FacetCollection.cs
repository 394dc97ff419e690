using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace RenviNix.Geometry
{
	/// <summary>
	/// Represents a collection of Geometric Facets
	/// </summary>
	[Guid("921D0230-D368-433a-BDEC-BE3346E5E6B4")]
	public class FacetCollection : ICollection
	{
		private FacetCollectionType _Type;
		private List<Facet> _Facets = new List<Facet>();
		private readonly object _SyncRoot = new object();

		/// <summary>
		/// Instantiates an instance of the <see cref="FacetCollection"/> class.
		/// </summary>
		public FacetCollection()
		{}

		/// <summary>
		/// Instantiates an instance of the <see cref="FacetCollection"/> class 
		/// </summary>
		/// <param name="collection"></param>
		public FacetCollection(ICollection collection)
		{
			if (collection == null)
			{
				throw new ArgumentNullException("collection");
			}

			// Only another FacetCollection is accepted. Any other ICollection throws
			// ArgumentException even though it is not null.
			FacetCollection otherCollection = collection as FacetCollection;

			if (otherCollection == null)
			{
				throw new ArgumentException("collection");
			}
			foreach (Facet facet in otherCollection)
			{
				// This is a shallow copy; both collections share the same Facet objects.
				// CreateCopy gives independent facets.
				Facets.Add(facet);
			}
			this.Type = otherCollection.Type;
		}

		/// <summary>
		/// Instantiates an instance of the <see cref="FacetCollection"/> class.
		/// </summary>
		/// <param name="capacity">initial capacity of the collection</param>
		public FacetCollection(int capacity)
		{
			// Replaces the list created by the field initializer with one pre-sized to capacity.
			Facets = new List<Facet>(capacity);
		}

		#region Properties
		/// <summary>
		/// Gets or sets the collection of facets
		/// </summary>
		public List<Facet> Facets
		{
			get { return _Facets; }
			set { _Facets = value; }
		}
		/// <summary>
		/// Get or sets the type of the facet colleciton
		/// </summary>
		public FacetCollectionType Type
		{
			get { return _Type; }
			set { _Type = value; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Sets the specific facet type collection from the generic type
		/// </summary>
		/// <param name="values"></param>
		public void Add(params Facet[] values)
		{
			foreach (Facet facet in values)
			{
				Facets.Add(facet);
			}
		}

		/// <summary>
		/// Sets the specific facet type collection from the generic type
		/// </summary>
		/// <param name="values"></param>
		public void AddRange(FacetCollection values)
		{
			// values must not be null.
			Facets.AddRange(values.Facets);
		}


		/// <summary>
		/// Removes the facet from the internally stored collection
		/// </summary>
		/// <param name="facets"></param>
		public void Remove(params Facet[] facets)
		{
			foreach (Facet facet in facets)
			{
				while (Facets.Remove(facet));
			}
		}

        /// <summary>
        /// Creates a copy of the facet collection.
        /// </summary>
        /// <param name="copyFacetCollection"></param>
        /// <returns></returns>
        public static FacetCollection CreateCopy(FacetCollection copyFacetCollection)
        {
            if (copyFacetCollection == null)
            {
                return (new FacetCollection());
            }

            // Pre-sizes to the source capacity rather than its count.
            FacetCollection newFacetCollection = new FacetCollection(copyFacetCollection.Capacity);

            newFacetCollection._Type = copyFacetCollection._Type;

            foreach (Facet facet in copyFacetCollection)
            {
                // Each facet is copied with the Facet copy constructor, so changing the copy does
                // not change the source.
                newFacetCollection.Add(new Facet(facet));
            }

            return (newFacetCollection);
        }

		/// <summary>
		/// Transforms the points of the facets using the transform
		/// </summary>
		/// <param name="transform"></param>
		public void TransformBy(TransformationMatrix transform)
		{
			if (transform == null)
			{
				throw new ArgumentNullException("transform");
			}

			for (int i = 0; i < Count; i++)
			{
				// Transforms the vertices of the shared Facet objects in place.
				Facets[i].Vertices.TransformBy(transform);
			}
		}

		/// <summary>
		/// Translates the geometry by the specified amount in the x, y and z directions
		/// </summary>
		/// <param name="translate"></param>
		public void TranslateBy(Vector3d translate)
		{
			for (int i = 0; i < Count; i++)
			{
				Facets[i].Vertices.TranslateBy(translate);
			}
		}
		#endregion

		#region ICollection Interface
		/// <summary>
		/// gets an individual facet with the specified index
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public Facet this[int index]
		{
			get { return Facets[index]; }
		}
		/// <summary>
		/// gets the number of facets in the collection
		/// </summary>
		public int Count
		{
			get { return(Facets.Count); }
		}
		/// <summary>
		/// gets the capacity of the collection
		/// </summary>
		public int Capacity
		{
			get { return Facets.Capacity; }
		}
		/// <summary>
		/// gets wether the list is synchronized
		/// </summary>
		public bool IsSynchronized
		{
			// IsSynchronized returns true; callers should not rely on it and should lock on
			// SyncRoot instead.
			get { return (true); }
		}
		/// <summary>
		/// gets an object used to syncronize the current collection
		/// </summary>
		public object SyncRoot
		{
			get { return (_SyncRoot); }
		}
		#endregion

		#region ICollection Methdos

		/// <summary>
		/// Copies the internal facet collection into the array
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		void ICollection.CopyTo(Array array, int index)
		{
			// A null array is ignored rather than rejected, unlike CopyTo on List.
			if (array == null)
			{
				return;
			}
			((ICollection)Facets).CopyTo(array, index);
		}

		/// <summary>
		/// Copies the collection to the specific array
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public void CopyTo(Facet[] array, int index)
		{
			Facets.CopyTo(array, index);
		}

		/// <summary>
		/// Gets an enumerator for the collection
		/// </summary>
		/// <returns></returns>
		public IEnumerator GetEnumerator()
		{
			// Indexes _Facets directly. Adding facets while enumerating extends the loop rather
			// than throwing as a List enumerator would.
			for (int i = 0; i < _Facets.Count; ++i)
			{
				yield return _Facets[i];
			}
		}
		#endregion
	}
}
