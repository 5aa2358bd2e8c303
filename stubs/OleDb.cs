// Stand-in for Microsoft's Jet OLE DB provider, used off Windows, where Mono has no
// System.Data.OleDb: the file that the connection string's Data Source names is opened as a
// SQLite database through Mono.Data.Sqlite, and the query runs on it as it is.

#region Using Directives

using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;

#endregion

namespace System.Data.OleDb
{
	public class OleDbConnection
	{
		private string _Path;
		internal SqliteConnection _Connection;
		internal List<SqliteCommand> _Commands = new List<SqliteCommand>();

		public OleDbConnection(string connectionString)
		{
			_Path = connectionString.Substring(connectionString.IndexOf("Data Source=") + 12).Replace('\\', Path.DirectorySeparatorChar);
		}

		public void Open()
		{
			SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
			builder.DataSource = _Path;
			builder.FailIfMissing = true;
			_Connection = new SqliteConnection(builder.ConnectionString);
			_Connection.Open();
			// SQLite reads the file only when first asked; this fails on one that is not a database.
			using(SqliteCommand check = new SqliteCommand("SELECT count(*) FROM sqlite_master", _Connection))
				check.ExecuteScalar();
		}

		/// <summary>
		/// SQLite keeps the file open while a command of the connection is not disposed, so the
		/// commands made on it are disposed first.
		/// </summary>
		public void Close()
		{
			foreach(SqliteCommand command in _Commands) command.Dispose();
			_Connection.Close();
		}
	}

	public class OleDbCommand
	{
		private SqliteCommand _Command;

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			_Command = new SqliteCommand(cmdText, connection._Connection);
			connection._Commands.Add(_Command);
		}

		public OleDbDataReader ExecuteReader()
		{
			return new OleDbDataReader(_Command.ExecuteReader());
		}
	}

	public class OleDbDataReader
	{
		private SqliteDataReader _Reader;

		internal OleDbDataReader(SqliteDataReader reader)
		{
			_Reader = reader;
		}

		public bool Read()
		{
			return _Reader.Read();
		}

		public object GetValue(int i)
		{
			return _Reader.GetValue(i);
		}

		public string GetString(int i)
		{
			return _Reader.GetString(i);
		}

		public void Close()
		{
			_Reader.Close();
		}
	}
}
