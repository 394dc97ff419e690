// Stand-in for System.Data.SqlServerCe.SqlCeException (SQL Server Compact), over SQLite:
// an error of the SQLite engine reaches the caller as this exception, with SQLite's message.
using System;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
	public class SqlCeException : DbException
	{
		internal SqlCeException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
