/*
 * Holds a serializable pair of strings, a property name and a file name, each read and written
 * through a property with no checks.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Resources;

namespace Zenvono.QG
{
	#region serializePropertyValue

	[Serializable]
		public class PropertyValue
	{
		private string PropName;
		private string FileName;

		/// <summary>
		/// Both values are stored exactly as given, null included.
		/// </summary>
		public PropertyValue(string propName, string fileName)
		{
			this.PropName = propName;
			this.FileName = fileName;
		}

		public string PropertyName
		{
			get { return PropName; }
			set { PropName = value; }
		}

		public string FName
		{
			get { return FileName; }
			set { FileName = value; }
		}
	}

	#endregion serializePropertyValue



}
