// Stand-in for SQL Server and its client classes (System.Data.SqlClient), which can't run here. The
// server that a connection string names is never contacted: the catalog named by Initial Catalog is
// kept as a SQLite file in the current folder, and the work is handed on to Microsoft.Data.Sqlite.
// T-SQL is taken as SQL Server takes it: an "int IDENTITY(s,i)" key numbers itself, and an INSERT
// without a column list leaves out the table's IDENTITY key.
using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlClient
{
    public class SqlConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;

        public SqlConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            Inner = new SqliteConnection("Data Source=" + builder["Initial Catalog"] + ".db");
        }

        public ConnectionState State => Inner.State;

        public void Open()
        {
            Inner.Open();
        }

        public void Close()
        {
            Inner.Close();
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }

    public class SqlParameter
    {
        public SqlParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public string ParameterName { get; }
        public object Value { get; }
    }

    public sealed class SqlException : DbException
    {
        internal SqlException(SqliteException inner) : base(inner.Message, inner)
        {
        }
    }

    public class SqlCommand : IDisposable
    {
        static readonly Regex Identity = new Regex(@"\bint\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)", RegexOptions.IgnoreCase);
        static readonly Regex InsertWithoutColumns = new Regex(@"^\s*INSERT\s+INTO\s+([\w\[\]]+)\s+VALUES\s*\(", RegexOptions.IgnoreCase);
        readonly string commandText;
        readonly SqlConnection connection;

        public SqlCommand(string commandText, SqlConnection connection)
        {
            this.commandText = commandText;
            this.connection = connection;
        }

        public List<SqlParameter> Parameters { get; } = new List<SqlParameter>();

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = Prepare())
            {
                return Run(command.ExecuteNonQuery);
            }
        }

        internal SqliteDataReader ExecuteReader()
        {
            return Run(Prepare().ExecuteReader);
        }

        public void Dispose()
        {
        }

        internal static T Run<T>(Func<T> work)
        {
            try
            {
                return work();
            }
            catch (SqliteException ex)
            {
                throw new SqlException(ex);
            }
        }

        SqliteCommand Prepare()
        {
            SqliteCommand command = connection.Inner.CreateCommand();
            command.CommandText = InsertWithoutColumns.Replace(Identity.Replace(commandText, "INTEGER"), ColumnList, 1);
            foreach (SqlParameter parameter in Parameters)
                command.Parameters.AddWithValue(parameter.ParameterName, parameter.Value);
            return command;
        }

        // SQLite's INTEGER PRIMARY KEY numbers itself, so it is the column that stands for IDENTITY.
        string ColumnList(Match insert)
        {
            List<string> columns = new List<string>();
            using (SqliteCommand command = connection.Inner.CreateCommand())
            {
                command.CommandText = "SELECT name FROM pragma_table_info(@table) WHERE NOT (pk = 1 AND type = 'INTEGER' COLLATE NOCASE)";
                command.Parameters.AddWithValue("@table", insert.Groups[1].Value.Trim('[', ']'));
                using (SqliteDataReader reader = Run(command.ExecuteReader))
                {
                    while (reader.Read())
                        columns.Add("[" + reader.GetString(0) + "]");
                }
            }
            if (columns.Count == 0)
                return insert.Value;
            return "INSERT INTO " + insert.Groups[1].Value + " (" + string.Join(",", columns) + ") VALUES(";
        }
    }

    public class SqlDataAdapter
    {
        readonly SqlCommand selectCommand;

        public SqlDataAdapter(string selectCommandText, SqlConnection selectConnection)
        {
            selectCommand = new SqlCommand(selectCommandText, selectConnection);
        }

        public int Fill(DataTable dataTable)
        {
            using (SqliteDataReader reader = selectCommand.ExecuteReader())
            {
                dataTable.Load(reader);
            }
            return dataTable.Rows.Count;
        }

        public int Fill(DataSet dataSet)
        {
            return Fill(dataSet.Tables.Add("Table"));
        }
    }

    /// <summary>
    /// Writes the reader's rows into DestinationTableName by column position, one INSERT a row and
    /// with no transaction, so the rows sent before a failing one stay.
    /// </summary>
    public class SqlBulkCopy : IDisposable
    {
        readonly SqlConnection connection;

        public SqlBulkCopy(string connectionString)
        {
            connection = new SqlConnection(connectionString);
        }

        public string DestinationTableName { get; set; }

        public void WriteToServer(IDataReader reader)
        {
            connection.Open();
            List<string> names = new List<string>();
            for (int i = 0; i < reader.FieldCount; i++)
                names.Add("@p" + i);
            using (SqliteCommand command = connection.Inner.CreateCommand())
            {
                command.CommandText = "INSERT INTO " + DestinationTableName + " VALUES(" + string.Join(",", names) + ")";
                while (reader.Read())
                {
                    command.Parameters.Clear();
                    for (int i = 0; i < reader.FieldCount; i++)
                        command.Parameters.AddWithValue(names[i], reader.GetValue(i));
                    SqlCommand.Run(command.ExecuteNonQuery);
                }
            }
        }

        public void Dispose()
        {
            connection.Dispose();
        }
    }
}
