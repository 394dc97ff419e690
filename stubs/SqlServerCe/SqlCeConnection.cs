// Stand-in for System.Data.SqlServerCe.SqlCeConnection (SQL Server Compact), over SQLite through
// Mono.Data.Sqlite. "Data Source" names the .sdf file, which is a SQLite file here; a drive letter is
// dropped and backslashes read as folder separators (the native library does not see MONO_IOMAP).
// Password, Persist Security Info and any other keyword are accepted and not used. As with SQL Server
// Compact, opening a file that does not exist fails (it is not created).
using System;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	public class SqlCeConnection : IDisposable
	{
		private string m_strConnectionString = "";
		internal SqliteConnection m_objConnection;

		public SqlCeConnection()
		{
		}

		public string ConnectionString
		{
			get { return m_strConnectionString; }
			set { m_strConnectionString = value ?? ""; }
		}

		public void Open()
		{
			DbConnectionStringBuilder objBuilder = new DbConnectionStringBuilder();
			object objDataSource;
			try
			{
				objBuilder.ConnectionString = m_strConnectionString;
			}
			catch (ArgumentException ex)
			{
				throw new SqlCeException(ex.Message, ex);
			}
			if (!objBuilder.TryGetValue("Data Source", out objDataSource) || string.IsNullOrEmpty(objDataSource as string))
			{
				throw new SqlCeException("The connection string names no Data Source.", null);
			}
			string strPath = Regex.Replace((string)objDataSource, @"^[A-Za-z]:", "").Replace('\\', '/');

			SqliteConnectionStringBuilder objSqlite = new SqliteConnectionStringBuilder();
			objSqlite.DataSource = strPath;
			objSqlite.FailIfMissing = true;
			if (m_objConnection != null)
			{
				m_objConnection.Dispose();
			}
			m_objConnection = new SqliteConnection(objSqlite.ConnectionString);
			try
			{
				m_objConnection.Open();
			}
			catch (SqliteException ex)
			{
				throw new SqlCeException(ex.Message + " [ Data Source = " + strPath + " ]", ex);
			}
		}

		public void Close()
		{
			if (m_objConnection != null)
			{
				m_objConnection.Close();
			}
		}

		public void Dispose()
		{
			if (m_objConnection != null)
			{
				m_objConnection.Dispose();
				m_objConnection = null;
			}
		}

		public SqlCeCommand CreateCommand()
		{
			return new SqlCeCommand(null, this);
		}

		public SqlCeTransaction BeginTransaction()
		{
			try
			{
				return new SqlCeTransaction(OpenConnection.BeginTransaction());
			}
			catch (SqliteException ex)
			{
				throw new SqlCeException(ex.Message, ex);
			}
		}

		// The open SQLite connection; SQL Server Compact refuses work on a closed connection.
		internal SqliteConnection OpenConnection
		{
			get
			{
				if (m_objConnection == null || m_objConnection.State != ConnectionState.Open)
				{
					throw new InvalidOperationException("The connection is not open.");
				}
				return m_objConnection;
			}
		}
	}
}
