// Stand-in for System.Data.OleDb and the Access (Jet) database engine behind it, which do not run off Windows.
// It holds only the members that this project calls and hands the SQL, unchanged but for the placeholders and
// "select top N", to SQLite through Microsoft.Data.Sqlite; the database file is SQLite's.
using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbParameter
    {
        public OleDbParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        public string ParameterName { get; set; }
        public object Value { get; set; }
    }

    public class OleDbConnection : IDisposable
    {
        internal readonly SqliteConnection Sqlite;

        public OleDbConnection(string connectionString)
        {
            // Microsoft.Data.Sqlite refuses the Provider keyword: only the Data Source is handed on.
            DbConnectionStringBuilder jet = new DbConnectionStringBuilder { ConnectionString = connectionString };
            Sqlite = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = (string)jet["Data Source"], Pooling = false }.ToString());
        }

        public void Open() => Sqlite.Open();

        public void Dispose() => Sqlite.Dispose();
    }

    public class OleDbCommand
    {
        private readonly string commandText;
        private readonly OleDbConnection connection;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            commandText = cmdText;
            this.connection = connection;
        }

        public List<OleDbParameter> Parameters { get; } = new List<OleDbParameter>();

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = ToSqlite())
            {
                return command.ExecuteNonQuery();
            }
        }

        // Jet binds the ? placeholders in order; SQLite binds them by number.
        internal SqliteCommand ToSqlite()
        {
            int number = 0;
            string sql = Regex.Replace(commandText, @"'[^']*'|\?", m => m.Value == "?" ? "?" + ++number : m.Value);
            Match top = Regex.Match(sql, @"^\s*select\s+top\s+(\d+)\s", RegexOptions.IgnoreCase);
            if (top.Success)
            {
                sql = "select " + sql.Substring(top.Length) + " limit " + top.Groups[1].Value;
            }
            SqliteCommand command = connection.Sqlite.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < Parameters.Count; i++)
            {
                command.Parameters.AddWithValue("?" + (i + 1), Parameters[i].Value);
            }
            return command;
        }
    }

    public class OleDbDataAdapter
    {
        private readonly OleDbCommand selectCommand;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            this.selectCommand = selectCommand;
        }

        // Like a data adapter: the result's columns (a repeated name gets a number) and rows, no key constraints.
        public int Fill(DataSet dataSet)
        {
            using (SqliteCommand command = selectCommand.ToSqlite())
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                DataTable table = dataSet.Tables.Add("Table");
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    string name = reader.GetName(i), column = name;
                    for (int n = 1; table.Columns.Contains(column); n++)
                    {
                        column = name + n;
                    }
                    table.Columns.Add(column, reader.GetFieldType(i));
                }
                object[] values = new object[reader.FieldCount];
                while (reader.Read())
                {
                    reader.GetValues(values);
                    table.Rows.Add(values);
                }
                return table.Rows.Count;
            }
        }
    }
}
