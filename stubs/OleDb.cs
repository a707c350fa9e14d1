// Stand-in for the Jet OLE DB provider (System.Data.OleDb with Microsoft.Jet.OLEDB.4.0): Mono's OleDb
// is not implemented and there is no Jet engine here. It is compiled into the program, so these are
// the types that `using System.Data.OleDb;` finds, and it hands the work on to Mono.Data.Sqlite:
// the connection string's Data Source names a SQLite file (valdalio.mdb, made from src/schema.sql).
// The Jet provider and password options have no meaning for it. Only the members the program calls.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        internal readonly SqliteConnection Sqlite = new SqliteConnection();
        private string connectionString;

        public string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value;
                DbConnectionStringBuilder jet = new DbConnectionStringBuilder();
                jet.ConnectionString = value;
                // The path is built the Windows way (StartupPath + @"\valdalio.mdb"), as Jet reads it.
                string file = jet["Data Source"].ToString().Replace('\\', Path.DirectorySeparatorChar);
                SqliteConnectionStringBuilder sqlite = new SqliteConnectionStringBuilder();
                sqlite.DataSource = file;
                sqlite.FailIfMissing = true;    // like Jet: a missing file is an error, not a new empty database
                Sqlite.ConnectionString = sqlite.ConnectionString;
            }
        }

        public ConnectionState State
        {
            get { return Sqlite.State; }
        }

        public void Open()
        {
            Sqlite.Open();
        }

        public void Close()
        {
            Sqlite.Close();
        }

        public OleDbCommand CreateCommand()
        {
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = this;
            return cmd;
        }

        public void Dispose()
        {
            Sqlite.Dispose();
        }
    }

    public class OleDbCommand : IDisposable
    {
        internal readonly SqliteCommand Sqlite = new SqliteCommand();

        public OleDbConnection Connection
        {
            set { Sqlite.Connection = value.Sqlite; }
        }

        public string CommandText
        {
            get { return Sqlite.CommandText; }
            set { Sqlite.CommandText = value; }
        }

        public OleDbParameterCollection Parameters
        {
            get { return new OleDbParameterCollection(Sqlite.Parameters); }
        }

        public int ExecuteNonQuery()
        {
            return Sqlite.ExecuteNonQuery();
        }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(Sqlite.ExecuteReader());
        }

        public void Dispose()
        {
            Sqlite.Dispose();
        }
    }

    /// <summary>OleDb parameters are positional: each fills the next ? in the SQL, whatever its name.</summary>
    public class OleDbParameterCollection
    {
        private readonly SqliteParameterCollection sqlite;

        internal OleDbParameterCollection(SqliteParameterCollection sqlite)
        {
            this.sqlite = sqlite;
        }

        public void AddWithValue(string parameterName, object value)
        {
            SqliteParameter p = new SqliteParameter();
            p.Value = value;
            sqlite.Add(p);
        }
    }

    public class OleDbDataAdapter : IDisposable
    {
        public OleDbCommand SelectCommand { get; set; }
        public OleDbCommand InsertCommand { get; set; }
        public OleDbCommand UpdateCommand { get; set; }
        public OleDbCommand DeleteCommand { get; set; }

        public int Fill(DataTable dataTable)
        {
            using (SqliteDataAdapter sqlite = new SqliteDataAdapter(SelectCommand.Sqlite))
            {
                return sqlite.Fill(dataTable);
            }
        }

        public void Dispose()
        {
        }
    }

    public class OleDbDataReader
    {
        private readonly SqliteDataReader sqlite;

        internal OleDbDataReader(SqliteDataReader sqlite)
        {
            this.sqlite = sqlite;
        }

        public bool HasRows
        {
            get { return sqlite.HasRows; }
        }

        public object this[int ordinal]
        {
            get { return sqlite[ordinal]; }
        }

        public bool Read()
        {
            return sqlite.Read();
        }
    }
}
