// Stand-in for System.Data.OleDb, whose Mono build throws "OleDb is not implemented" and whose
// provider for the host's SQL Server is not on these machines. Compiled into the program, these
// classes take the framework's place (warning CS0436) with only the members that the program calls,
// and hand every call on to Npgsql against the PostgreSQL stand-in of the host's database.
using System.Data.Common;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;

namespace System.Data.OleDb
{
	public class OleDbConnection : IDisposable
	{
		internal readonly NpgsqlConnection Inner;

		public OleDbConnection(string connectionString)
		{
			ConnectionString = connectionString;
			Inner = new NpgsqlConnection(ToNpgsql(connectionString));
		}

		public string ConnectionString { get; private set; }

		public ConnectionState State { get { return Inner.State; } }

		public void Open() { Inner.Open(); }

		public void Close() { Inner.Close(); }

		public void Dispose() { Inner.Dispose(); }

		/// <summary>
		/// Turns an OLE DB connection string into Npgsql's: the provider and the keywords that
		/// PostgreSQL has no use for are dropped, "Data Source=host,port" gives Host and Port.
		/// </summary>
		internal static string ToNpgsql(string connectionString)
		{
			DbConnectionStringBuilder oleDb = new DbConnectionStringBuilder();
			oleDb.ConnectionString = connectionString;
			NpgsqlConnectionStringBuilder pg = new NpgsqlConnectionStringBuilder();
			foreach (string key in oleDb.Keys)
			{
				string value = oleDb[key].ToString();
				switch (key.ToLowerInvariant())
				{
					case "data source":
						string[] hostPort = value.Split(',');
						pg.Host = hostPort[0].Trim();
						if (hostPort.Length > 1)
							pg.Port = int.Parse(hostPort[1].Trim());
						break;
					case "initial catalog": pg.Database = value; break;
					case "user id": pg.Username = value; break;
					case "password": pg.Password = value; break;
					case "connection timeout": pg.Timeout = int.Parse(value); break;
				}
			}
			return pg.ConnectionString;
		}
	}

	public class OleDbCommand : IDisposable
	{
		private NpgsqlCommand m_Command;

		public OleDbConnection Connection { get; set; }
		public string CommandText { get; set; }
		public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

		public object ExecuteScalar() { return Prepare().ExecuteScalar(); }

		public int ExecuteNonQuery() { return Prepare().ExecuteNonQuery(); }

		public OleDbDataReader ExecuteReader() { return new OleDbDataReader(Prepare().ExecuteReader()); }

		public void Dispose()
		{
			if (m_Command != null)
				m_Command.Dispose();
		}

		private NpgsqlCommand Prepare()
		{
			Dispose();
			m_Command = new NpgsqlCommand(ToPostgres(CommandText), Connection.Inner);
			foreach (object value in Parameters.Values)
				m_Command.Parameters.Add(new NpgsqlParameter { Value = value ?? DBNull.Value });
			return m_Command;
		}

		/// <summary>
		/// Numbers the positional markers outside quoted text ("?" becomes $1, $2...) and gives
		/// T-SQL's "INSERT table (...)" the INTO that PostgreSQL requires.
		/// </summary>
		internal static string ToPostgres(string sql)
		{
			StringBuilder result = new StringBuilder();
			char quote = '\0';
			int marker = 0;
			foreach (char c in sql)
			{
				if (quote != '\0')
				{
					if (c == quote)
						quote = '\0';
				}
				else if (c == '\'' || c == '"')
					quote = c;
				else if (c == '?')
				{
					result.Append('$').Append(++marker);
					continue;
				}
				result.Append(c);
			}
			return Regex.Replace(result.ToString(), @"^\s*INSERT\s+(?!INTO\b)", "INSERT INTO ", RegexOptions.IgnoreCase);
		}
	}

	public class OleDbParameterCollection
	{
		internal readonly Collections.Generic.List<object> Values = new Collections.Generic.List<object>();

		/// <summary>OLE DB binds by position, so the name is not used.</summary>
		public void AddWithValue(string parameterName, object value)
		{
			Values.Add(value);
		}
	}

	public class OleDbDataReader
	{
		private readonly NpgsqlDataReader m_Reader;

		internal OleDbDataReader(NpgsqlDataReader reader)
		{
			m_Reader = reader;
		}

		public int FieldCount { get { return m_Reader.FieldCount; } }

		public bool Read() { return m_Reader.Read(); }

		public object GetValue(int i) { return m_Reader.GetValue(i); }

		public int GetValues(object[] values) { return m_Reader.GetValues(values); }

		public Type GetFieldType(int i) { return m_Reader.GetFieldType(i); }

		public string GetString(int i) { return m_Reader.GetString(i); }

		public int GetInt32(int i) { return m_Reader.GetInt32(i); }

		public void Close() { m_Reader.Close(); }
	}
}
