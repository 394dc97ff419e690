// Stand-in for System.Data.SqlServerCe.SqlCeCommand (SQL Server Compact): runs its SQL on the
// connection's SQLite database with its @name parameters. The SQL is handed on as it is, save for what
// the callers send in SQL Server Compact's dialect and SQLite refuses (see SqlCeDialect.cs).
using System;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	public class SqlCeCommand : IDisposable
	{
		private string m_strCommandText;
		private SqlCeConnection m_objConnection;
		private SqlCeTransaction m_objTransaction;
		private SqlCeParameterCollection m_objParameters = new SqlCeParameterCollection();

		public SqlCeCommand()
		{
		}

		public SqlCeCommand(string commandText, SqlCeConnection connection)
		{
			m_strCommandText = commandText;
			m_objConnection = connection;
		}

		public SqlCeCommand(string commandText, SqlCeConnection connection, SqlCeTransaction transaction)
		{
			m_strCommandText = commandText;
			m_objConnection = connection;
			m_objTransaction = transaction;
		}

		public string CommandText
		{
			get { return m_strCommandText; }
			set { m_strCommandText = value; }
		}

		public SqlCeConnection Connection
		{
			get { return m_objConnection; }
			set { m_objConnection = value; }
		}

		public SqlCeTransaction Transaction
		{
			get { return m_objTransaction; }
			set { m_objTransaction = value; }
		}

		public SqlCeParameterCollection Parameters
		{
			get { return m_objParameters; }
		}

		public int ExecuteNonQuery()
		{
			try
			{
				return SqlCeDialect.ExecuteNonQuery(this, m_strCommandText);
			}
			catch (SqliteException ex)
			{
				throw new SqlCeException(ex.Message, ex);
			}
		}

		public object ExecuteScalar()
		{
			try
			{
				using (SqliteCommand objCommand = CreateSqliteCommand(m_strCommandText))
				using (SqliteDataReader objReader = objCommand.ExecuteReader())
				{
					if (!objReader.Read() || objReader.FieldCount == 0)
					{
						return null;
					}
					return SqlCeDialect.GetValue(objCommand, objReader, 0);
				}
			}
			catch (SqliteException ex)
			{
				throw new SqlCeException(ex.Message, ex);
			}
		}

		public SqlCeDataReader ExecuteReader()
		{
			SqliteCommand objCommand = CreateSqliteCommand(m_strCommandText);
			try
			{
				return new SqlCeDataReader(objCommand, objCommand.ExecuteReader());
			}
			catch (SqliteException ex)
			{
				objCommand.Dispose();
				throw new SqlCeException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Dispose does nothing in this stub, unlike SQL Server Compact's SqlCeCommand, which
		/// releases the command's resources. No SQLite command is kept in this object's fields;
		/// CreateSqliteCommand makes a new one for each call.
		/// </summary>
		public void Dispose()
		{
		}

		// A SQLite command for strSQL on this command's connection and transaction, with its parameters.
		internal SqliteCommand CreateSqliteCommand(string strSQL)
		{
			if (m_objConnection == null)
			{
				throw new InvalidOperationException("The command has no connection.");
			}
			SqliteCommand objCommand = new SqliteCommand(strSQL, m_objConnection.OpenConnection);
			if (m_objTransaction != null)
			{
				objCommand.Transaction = m_objTransaction.m_objTransaction;
			}
			foreach (SqlCeParameter objParameter in m_objParameters.m_lstParameters)
			{
				objCommand.Parameters.AddWithValue(objParameter.m_strName, objParameter.m_objValue ?? DBNull.Value);
			}
			return objCommand;
		}
	}
}
