// Stand-in for System.Data.SqlServerCe.SqlCeDataAdapter (SQL Server Compact): Fill runs the SELECT on
// the open connection and adds its rows to the named DataTable of the DataSet, as a DataAdapter does:
// the table and any column it lacks are created from the result, values go into the columns of the
// same name, and the rows are added unchanged (AcceptChanges).
using System;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	public class SqlCeDataAdapter : IDisposable
	{
		private SqlCeCommand m_objSelectCommand;

		public SqlCeDataAdapter(string selectCommandText, SqlCeConnection selectConnection)
		{
			m_objSelectCommand = new SqlCeCommand(selectCommandText, selectConnection);
		}

		public int Fill(DataSet dataSet, string srcTable)
		{
			int intRows = 0;
			try
			{
				using (SqliteCommand objCommand = m_objSelectCommand.CreateSqliteCommand(m_objSelectCommand.CommandText))
				using (SqliteDataReader objReader = objCommand.ExecuteReader())
				{
					if (objReader.FieldCount == 0)
					{
						return 0;
					}
					DataTable dtTable = dataSet.Tables[srcTable];
					if (dtTable == null)
					{
						dtTable = dataSet.Tables.Add(srcTable);
					}

					// Map each result column to the table's column of that name, adding those it lacks;
					// a repeated result name gets a number appended, as a DataAdapter does.
					int[] arrColumn = new int[objReader.FieldCount];
					HashSet<string> hsNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
					for (int i = 0; i < objReader.FieldCount; i++)
					{
						string strName = objReader.GetName(i);
						if (string.IsNullOrEmpty(strName))
						{
							strName = "Column1";
						}
						string strBase = strName;
						for (int n = 1; hsNames.Contains(strName); n++)
						{
							strName = strBase + n;
						}
						hsNames.Add(strName);
						DataColumn dcColumn = dtTable.Columns[strName];
						if (dcColumn == null)
						{
							dcColumn = dtTable.Columns.Add(strName, SqlCeDialect.GetFieldType(objCommand, objReader, i));
						}
						arrColumn[i] = dcColumn.Ordinal;
					}

					dtTable.BeginLoadData();
					try
					{
						while (objReader.Read())
						{
							object[] arrValues = new object[dtTable.Columns.Count];
							for (int i = 0; i < arrColumn.Length; i++)
							{
								arrValues[arrColumn[i]] = SqlCeDialect.GetValue(objCommand, objReader, i);
							}
							dtTable.LoadDataRow(arrValues, true);
							intRows++;
						}
					}
					finally
					{
						dtTable.EndLoadData();
					}
				}
			}
			catch (SqliteException ex)
			{
				throw new SqlCeException(ex.Message, ex);
			}
			return intRows;
		}

		public void Dispose()
		{
		}
	}
}
