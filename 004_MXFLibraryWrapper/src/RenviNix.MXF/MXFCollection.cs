// RenviNix.MXF: written for this repository from the wrapper's calls (MXFBuilding.cs, MXFWall.cs,
// MXFWallSkin.cs, MXFSurface.cs); the original library is missing.
using System;
using System.Collections;
using System.Collections.Generic;

namespace RenviNix.MXF
{
    /// <summary>
    /// An ordered list of items owned by a document object; AddItem appends in call order.
    /// </summary>
    public class MXFList<T> : IEnumerable<T>
    {
        #region Private Member Variables

        private List<T> items_ = new List<T>();

        #endregion


        #region Public Methods

        public void AddItem(T _item)
        {
            items_.Add(_item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items_.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items_.GetEnumerator();
        }

        #endregion
    }

    /// <summary>
    /// A list whose CreateItem makes a new item for its owner, appends it and returns it.
    /// </summary>
    public class MXFCollection<T> : MXFList<T>
    {
        #region Private Member Variables

        private Func<T> create_item_;

        #endregion


        #region Constructors, Destructors, Operators

        internal MXFCollection(Func<T> _create_item)
        {
            create_item_ = _create_item;
        }

        #endregion


        #region Public Methods

        public T CreateItem()
        {
            T item = create_item_();
            AddItem(item);
            return item;
        }

        #endregion
    }
}
