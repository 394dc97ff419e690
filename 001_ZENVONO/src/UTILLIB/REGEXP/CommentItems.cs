/*
 * CommentItems holds comment delimiter pairs (opener, closer, kind) in an ArrayList. Callers add
 * or remove items, or read CommentDelimiterList directly to loop over it. The collection is also
 * its own enumerator: the explicit interface members share one Position cursor.
 */
using System;
using System.Collections;

namespace ZENVONO.UTILLIB.REGEXP
{

	/// <summary>
	/// Another Collection
	/// </summary>
	public class CommentItems:IEnumerable,IEnumerator
	{
		/// <summary>
		/// Created lazily by the property below, so it is never null when read through the
		/// property.
		/// </summary>
		ArrayList m_CommentDelimiterList;
		public ArrayList CommentDelimiterList
		{
			get
			{
				if(m_CommentDelimiterList == null)
				{
					m_CommentDelimiterList = new ArrayList();

				}

				return m_CommentDelimiterList;
			}
			set
			{
				m_CommentDelimiterList = value;
			}
		}
		/// <summary>
		/// -1 means before the first item. MoveNext advances it, and Current reads the item at it.
		/// </summary>
		int Position = -1;

		/// <summary>
		/// Description of each comment item.
		/// </summary>
		public class CommentItem
		{
			public enum CommentType
			{
				SingleTag,
				DoubleTag
			}
            
			public override string ToString()
			{
				return  this.Opener+"|"+this.Closer+"|"+this.Commenttype;

			}
			public CommentItem(string Opener, string Closer, CommentType ComType)
			{
				this.Opener = Opener;
				this.Closer = Closer;
				this.Commenttype = ComType;
			}
			/// <summary>
			/// With two delimiters the item is always DoubleTag, even when Closer is empty.
			/// </summary>
			public CommentItem(string Opener, string Closer)
			{
				this.Opener = Opener;
				this.Closer = Closer;
				this.Commenttype = CommentType.DoubleTag;			
			}
			/// <summary>
			/// A single-tag item gets an empty Closer, which marks a comment that runs to the end
			/// of the line.
			/// </summary>
			public CommentItem(string Opener)
			{
				this.Opener = Opener;
				this.Closer = "";
				this.Commenttype = CommentType.SingleTag;
			}

			string m_Opener;
			string m_Closer;
			CommentType m_Commenttype;

			public string Opener
			{
				get
				{
					// A null opener becomes "" on first read, so callers concatenating it into a
					// pattern never get null.
					if( m_Opener == null)
					{
						m_Opener = "";
					}
					return m_Opener;
				}
				set
				{
					m_Opener = value;
				}
			}
			public string Closer
			{
				get
				{
					if( m_Closer == null)
					{
						m_Closer = "";
					}
					return m_Closer;
				}
				set
				{
					m_Closer = value;
				}
			}
			public CommentType Commenttype
			{
				get
				{
					return m_Commenttype;
				}
				set
				{
					m_Commenttype = value;
				}
			}
		}//End CommentItem

		#region ArrayList Interface Implementation

		/// <summary>
		/// Add a new comment item object to this collection
		/// </summary>
		/// <param name="cItem"></param>
		public void Add(CommentItems.CommentItem cItem)
		{
			// Failures are logged, not thrown, so a failed Add leaves the caller unaware.
			try
			{
				this.CommentDelimiterList.Add(cItem);
			}
			catch(Exception e)
			{
				clsErrorHandler.AddErrorItem(e);
			}
		}

		/// <summary>
		/// Determine if the current Comment Item is stored in this collection
		/// </summary>
		/// <param name="cItem"></param>
		/// <returns></returns>
		public bool Contains(CommentItems.CommentItem cItem)
		{
			bool retVal=false;

			try
			{
				// CommentItem overrides only ToString, so Contains and Remove match by reference.
				// A new item with the same delimiters is not found.
				retVal = this.CommentDelimiterList.Contains(cItem);
			}
			catch(Exception e)
			{
				clsErrorHandler.AddErrorItem(e);
			}

			return retVal;
		}

		/// <summary>
		/// Remove a specific ICommentItem from the collection
		/// </summary>
		/// <param name="cItem"></param>
		public void Remove(CommentItems.CommentItem cItem)
		{
			try
			{
				this.CommentDelimiterList.Remove(cItem);
			}
			catch(Exception e)
			{
				clsErrorHandler.AddErrorItem(e);
			}
		}
		
		#endregion

		#region IEnumerable implementation code 
		public System.Collections.IEnumerator GetEnumerator()
		{
			
			throw new Exception("The method or operation is not implemented.");
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			// Each new enumeration restarts the shared cursor. Two walks at once move the same
			// Position.
			Position = -1;
			return this;
		}
        #endregion 
        #region IEnumerator implementation code

        CommentItem Current
		{
			get
			{
				// The whole list is copied into a typed array on every read, then indexed by
				// Position.
				CommentItem[] tmpObArray = (CommentItem[])this.CommentDelimiterList.ToArray(typeof(CommentItem));
				return tmpObArray[Position];
			}
		}
		object System.Collections.IEnumerator.Current
		{
			get
			{
				return CommentDelimiterList[Position];
			}
		}

		/// <summary>
		/// With 3 items Position goes -1, 0, 1, 2 across three true results, and the fourth call
		/// returns false.
		/// </summary>
		bool System.Collections.IEnumerator.MoveNext()
		{
			if(Position < this.CommentDelimiterList.Count-1)
			{
				Position++;
                   
				return true;
			}
			else
			{
				return false;
			}

		}//End MoveNext()

		void System.Collections.IEnumerator.Reset()
		{
			Position = -1;
			// Reset also empties the list, so a walk after Reset finds no items.
			this.CommentDelimiterList.Clear();
		}//End Reset()


		
		/// <summary>
		/// Private, so outside callers can empty the list only through IEnumerator.Reset.
		/// </summary>
		private void Clear()
		{
			this.CommentDelimiterList.Clear();
		}//End Clear()
		#endregion 

	}//End of CommentItems

}//END REGEXP Namespace
