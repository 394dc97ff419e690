// Stand-in for System.Data.SqlServerCe.SqlCeDataReader (SQL Server Compact): reads the rows of a
// SQLite query forward only; values come back in the CLR types SQL Server Compact gives (SqlCeDialect).
using System;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	public class SqlCeDataReader
	{
		private SqliteCommand m_objCommand;
		private SqliteDataReader m_objReader;

		internal SqlCeDataReader(SqliteCommand objCommand, SqliteDataReader objReader)
		{
			m_objCommand = objCommand;
			m_objReader = objReader;
		}

		public bool Read()
		{
			try
			{
				return m_objReader.Read();
			}
			catch (SqliteException ex)
			{
				throw new SqlCeException(ex.Message, ex);
			}
		}

		public object GetValue(int ordinal)
		{
			return SqlCeDialect.GetValue(m_objCommand, m_objReader, ordinal);
		}

		public void Close()
		{
			m_objReader.Close();
			m_objCommand.Dispose();
		}
	}
}
