// Stand-in for System.Data.SqlServerCe.SqlCeTransaction (SQL Server Compact): a SQLite transaction
// on the connection; disposing it uncommitted rolls it back.
using System;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	public class SqlCeTransaction : IDisposable
	{
		internal SqliteTransaction m_objTransaction;

		internal SqlCeTransaction(SqliteTransaction objTransaction)
		{
			m_objTransaction = objTransaction;
		}

		public void Commit()
		{
			try
			{
				m_objTransaction.Commit();
			}
			catch (SqliteException ex)
			{
				throw new SqlCeException(ex.Message, ex);
			}
		}

		public void Rollback()
		{
			try
			{
				m_objTransaction.Rollback();
			}
			catch (SqliteException ex)
			{
				throw new SqlCeException(ex.Message, ex);
			}
		}

		public void Dispose()
		{
			m_objTransaction.Dispose();
		}
	}
}
