// Stand-in for System.Data.SqlServerCe.SqlCeParameter and SqlCeParameterCollection (SQL Server Compact):
// a named value (@name) bound to the SQLite statement when the command runs.
using System;
using System.Collections.Generic;

namespace System.Data.SqlServerCe
{
	public class SqlCeParameter
	{
		internal string m_strName;
		internal object m_objValue;

		public SqlCeParameter(string parameterName, object value)
		{
			m_strName = parameterName;
			m_objValue = value;
		}
	}

	public class SqlCeParameterCollection
	{
		internal List<SqlCeParameter> m_lstParameters = new List<SqlCeParameter>();

		public SqlCeParameter AddWithValue(string parameterName, object value)
		{
			SqlCeParameter objParameter = new SqlCeParameter(parameterName, value);
			m_lstParameters.Add(objParameter);
			return objParameter;
		}

		public void AddRange(SqlCeParameter[] values)
		{
			m_lstParameters.AddRange(values);
		}
	}
}
