/*
 * Stand-in for SQL Server Compact (System.Data.SqlServerCe), which needs Windows and is served by
 * no registry here. It holds only the members that the program calls and hands each on to SQLite
 * through Mono.Data.Sqlite. The Data Source's device path is opened by its file name in the
 * current directory, a missing file is an error, @@Identity is read as last_insert_rowid() on the
 * same connection, and every SQLite error is thrown as SqlCeException with SQLite's message.
 */
using System;
using System.Data;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	public class SqlCeException : Exception
	{
		public SqlCeException(string message, Exception inner) : base(message, inner)
		{
		}

		internal static T Run<T>(Func<T> call)
		{
			try
			{
				return call();
			}
			catch(SqliteException e)
			{
				throw new SqlCeException(e.Message, e);
			}
		}
	}

	public class SqlCeConnection
	{
		internal readonly SqliteConnection Inner;

		public SqlCeConnection(string connectionString)
		{
			string source = connectionString.Substring(connectionString.IndexOf('=') + 1);
			string file = source.Substring(source.LastIndexOf('\\') + 1);
			Inner = new SqliteConnection("Data Source=" + file + ";FailIfMissing=True");
		}

		public ConnectionState State
		{
			get { return Inner.State; }
		}

		public void Open()
		{
			SqlCeException.Run(() => { Inner.Open(); return 0; });
		}

		public void Close()
		{
			Inner.Close();
		}

		public SqlCeTransaction BeginTransaction()
		{
			return new SqlCeTransaction(this, SqlCeException.Run(() => Inner.BeginTransaction()));
		}
	}

	public class SqlCeTransaction
	{
		internal readonly SqliteTransaction Inner;

		internal SqlCeTransaction(SqlCeConnection connection, SqliteTransaction inner)
		{
			Connection = connection;
			Inner = inner;
		}

		public SqlCeConnection Connection { get; private set; }

		public void Commit()
		{
			SqlCeException.Run(() => { Inner.Commit(); return 0; });
		}

		public void Rollback()
		{
			SqlCeException.Run(() => { Inner.Rollback(); return 0; });
		}
	}

	public class SqlCeParameter
	{
		internal readonly SqliteParameter Inner;

		public SqlCeParameter(string name, object value)
		{
			Inner = new SqliteParameter(name, value);
		}
	}

	public class SqlCeParameterCollection
	{
		private readonly SqliteCommand _command;

		internal SqlCeParameterCollection(SqliteCommand command)
		{
			_command = command;
		}

		public SqlCeParameter Add(SqlCeParameter value)
		{
			_command.Parameters.Add(value.Inner);
			return value;
		}
	}

	public class SqlCeCommand
	{
		internal readonly SqliteCommand Inner = new SqliteCommand();
		private SqlCeConnection _connection;

		public SqlCeCommand()
		{
			Parameters = new SqlCeParameterCollection(Inner);
		}

		public SqlCeCommand(string commandText, SqlCeConnection connection) : this()
		{
			CommandText = commandText;
			Connection = connection;
		}

		public SqlCeParameterCollection Parameters { get; private set; }

		public SqlCeConnection Connection
		{
			get { return _connection; }
			set { _connection = value; Inner.Connection = value.Inner; }
		}

		public SqlCeTransaction Transaction
		{
			set { Inner.Transaction = value == null ? null : value.Inner; }
		}

		public string CommandText
		{
			get { return Inner.CommandText; }
			set { Inner.CommandText = System.Text.RegularExpressions.Regex.Replace(value, "@@identity", "last_insert_rowid()", System.Text.RegularExpressions.RegexOptions.IgnoreCase); }
		}

		public int ExecuteNonQuery()
		{
			return SqlCeException.Run(() => Inner.ExecuteNonQuery());
		}

		public object ExecuteScalar()
		{
			return SqlCeException.Run(() => Inner.ExecuteScalar());
		}
	}

	public class SqlCeDataAdapter
	{
		private readonly SqliteDataAdapter _adapter;

		public SqlCeDataAdapter(SqlCeCommand selectCommand)
		{
			_adapter = new SqliteDataAdapter(selectCommand.Inner);
		}

		public int Fill(DataSet dataSet, string srcTable)
		{
			return SqlCeException.Run(() => _adapter.Fill(dataSet, srcTable));
		}
	}
}
