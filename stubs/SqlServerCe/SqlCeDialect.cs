// Part of the SQL Server Compact stand-in (no counterpart in System.Data.SqlServerCe): what the callers
// send in SQL Server Compact's dialect and SQLite refuses, and the result types they expect.
// - ALTER TABLE t ADD a T1, b T2: SQLite adds one column a statement, so each runs on its own, all or none.
// - ALTER TABLE t ALTER COLUMN c T: SQLite has none, so the table is rebuilt with c declared as T.
// - An integer result with no declared type (COUNT(*), MAX (...)) comes back as Int32, not Int64, but
//   MAX (c) and MIN (c) of a BIGINT column c as Int64.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	internal static class SqlCeDialect
	{
		private static readonly Regex m_rxAlterAdd = new Regex(
			@"^\s*ALTER\s+TABLE\s+(?<table>\S+)\s+ADD\s+(?<columns>.+?)\s*;?\s*$",
			RegexOptions.IgnoreCase | RegexOptions.Singleline);
		private static readonly Regex m_rxAlterColumn = new Regex(
			@"^\s*ALTER\s+TABLE\s+(?<table>\S+)\s+ALTER\s+COLUMN\s+(?<column>\S+)\s+(?<type>.+?)\s*;?\s*$",
			RegexOptions.IgnoreCase | RegexOptions.Singleline);
		private static readonly Regex m_rxMaxMin = new Regex(
			@"^\s*SELECT\s+(MAX|MIN)\s*\(\s*(?<column>[^\s()]+)\s*\)\s+FROM\s+(?<table>[^\s;]+)\s*;?\s*$",
			RegexOptions.IgnoreCase);

		internal static int ExecuteNonQuery(SqlCeCommand objCommand, string strSQL)
		{
			Match mMatch = m_rxAlterColumn.Match(strSQL ?? "");
			if (mMatch.Success)
			{
				return AlterColumn(objCommand, mMatch.Groups["table"].Value, mMatch.Groups["column"].Value, mMatch.Groups["type"].Value);
			}
			mMatch = m_rxAlterAdd.Match(strSQL ?? "");
			if (mMatch.Success)
			{
				List<string> lstColumns = SplitList(mMatch.Groups["columns"].Value);
				if (lstColumns.Count > 1)
				{
					List<string> lstSQL = new List<string>();
					foreach (string strColumn in lstColumns)
					{
						lstSQL.Add("ALTER TABLE " + mMatch.Groups["table"].Value + " ADD " + strColumn);
					}
					return ExecuteAll(objCommand, lstSQL);
				}
			}
			using (SqliteCommand objSqlite = objCommand.CreateSqliteCommand(strSQL))
			{
				return objSqlite.ExecuteNonQuery();
			}
		}

		// Rebuilds the table with the column declared as strType, keeping its rows and indexes.
		private static int AlterColumn(SqlCeCommand objCommand, string strTable, string strColumn, string strType)
		{
			string strCreate = null;
			List<string> lstIndexes = new List<string>();
			using (SqliteCommand objSqlite = objCommand.CreateSqliteCommand(
				"SELECT type, sql FROM sqlite_master WHERE tbl_name = @sqlce_table COLLATE NOCASE AND sql IS NOT NULL"))
			{
				objSqlite.Parameters.AddWithValue("@sqlce_table", Unquote(strTable));
				using (SqliteDataReader objReader = objSqlite.ExecuteReader())
				{
					while (objReader.Read())
					{
						if (objReader.GetString(0) == "table")
						{
							strCreate = objReader.GetString(1);
						}
						else if (objReader.GetString(0) == "index")
						{
							lstIndexes.Add(objReader.GetString(1));
						}
					}
				}
			}
			if (strCreate == null)
			{
				throw new SqliteException("no such table: " + strTable);
			}

			int intOpen = strCreate.IndexOf('(');
			int intClose = strCreate.LastIndexOf(')');
			List<string> lstDefinitions = SplitList(strCreate.Substring(intOpen + 1, intClose - intOpen - 1));
			bool blnFound = false;
			for (int i = 0; i < lstDefinitions.Count; i++)
			{
				string strName = lstDefinitions[i].Split(new char[] { ' ', '\t', '\r', '\n' }, 2)[0];
				if (string.Equals(Unquote(strName), Unquote(strColumn), StringComparison.OrdinalIgnoreCase))
				{
					lstDefinitions[i] = strName + " " + strType;
					blnFound = true;
				}
			}
			if (!blnFound)
			{
				throw new SqliteException("no such column: " + strColumn);
			}

			string strNew = "\"sqlce_alter_" + Unquote(strTable) + "\"";
			List<string> lstSQL = new List<string>();
			lstSQL.Add("CREATE TABLE " + strNew + " (" + string.Join(", ", lstDefinitions.ToArray()) + ")");
			lstSQL.Add("INSERT INTO " + strNew + " SELECT * FROM " + strTable);
			lstSQL.Add("DROP TABLE " + strTable);
			lstSQL.Add("ALTER TABLE " + strNew + " RENAME TO " + strTable);
			lstSQL.AddRange(lstIndexes);
			ExecuteAll(objCommand, lstSQL);
			return 0;
		}

		// Runs the statements as one: if one fails, none has effect.
		private static int ExecuteAll(SqlCeCommand objCommand, List<string> lstSQL)
		{
			int intResult = 0;
			Execute(objCommand, "SAVEPOINT sqlce_statement");
			try
			{
				foreach (string strSQL in lstSQL)
				{
					intResult += Execute(objCommand, strSQL);
				}
			}
			catch
			{
				Execute(objCommand, "ROLLBACK TO sqlce_statement");
				Execute(objCommand, "RELEASE sqlce_statement");
				throw;
			}
			Execute(objCommand, "RELEASE sqlce_statement");
			return intResult;
		}

		private static int Execute(SqlCeCommand objCommand, string strSQL)
		{
			using (SqliteCommand objSqlite = objCommand.CreateSqliteCommand(strSQL))
			{
				return objSqlite.ExecuteNonQuery();
			}
		}

		// Splits a comma list at the commas outside parentheses and quotes.
		private static List<string> SplitList(string strList)
		{
			List<string> lstItems = new List<string>();
			StringBuilder sbItem = new StringBuilder();
			int intDepth = 0;
			char chQuote = '\0';
			foreach (char ch in strList)
			{
				if (chQuote != '\0')
				{
					if (ch == chQuote) chQuote = '\0';
				}
				else if (ch == '\'' || ch == '"' || ch == '`') chQuote = ch;
				else if (ch == '[') chQuote = ']';
				else if (ch == '(') intDepth++;
				else if (ch == ')') intDepth--;
				else if (ch == ',' && intDepth == 0)
				{
					lstItems.Add(sbItem.ToString().Trim());
					sbItem.Length = 0;
					continue;
				}
				sbItem.Append(ch);
			}
			if (sbItem.ToString().Trim().Length > 0)
			{
				lstItems.Add(sbItem.ToString().Trim());
			}
			return lstItems;
		}

		private static string Unquote(string strName)
		{
			return strName.Trim('"', '[', ']', '`', '\'');
		}

		// The value in the CLR type SQL Server Compact gives: a declared column type maps as it does in
		// SQL Server Compact; an integer with no declared type (COUNT, MAX of an INT) is Int32 where it
		// fits, but MAX and MIN of a BIGINT column are Int64, as that column.
		internal static object GetValue(SqliteCommand objCommand, SqliteDataReader objReader, int intOrdinal)
		{
			object objValue = objReader.GetValue(intOrdinal);
			if (objValue is long && IsUntyped(objCommand, objReader, intOrdinal)
				&& (long)objValue >= int.MinValue && (long)objValue <= int.MaxValue)
			{
				return (int)(long)objValue;
			}
			return objValue;
		}

		internal static Type GetFieldType(SqliteCommand objCommand, SqliteDataReader objReader, int intOrdinal)
		{
			Type tType = objReader.GetFieldType(intOrdinal);
			if (tType == typeof(long) && IsUntyped(objCommand, objReader, intOrdinal))
			{
				return typeof(int);
			}
			return tType;
		}

		private static bool IsUntyped(SqliteCommand objCommand, SqliteDataReader objReader, int intOrdinal)
		{
			if (!string.IsNullOrEmpty(objReader.GetDataTypeName(intOrdinal)))
			{
				return false;
			}
			Match mMatch = m_rxMaxMin.Match(objCommand.CommandText ?? "");
			if (!mMatch.Success)
			{
				return true;
			}
			// the aggregated column's own type
			using (SqliteCommand objColumn = new SqliteCommand("SELECT " + mMatch.Groups["column"].Value + " FROM "
				+ mMatch.Groups["table"].Value + " LIMIT 0", objCommand.Connection, objCommand.Transaction))
			using (SqliteDataReader objColumnReader = objColumn.ExecuteReader())
			{
				return objColumnReader.GetFieldType(0) != typeof(long);
			}
		}
	}
}
