/*
 * Stand-in for the Jet OLE DB provider (System.Data.OleDb), whose Mono build throws
 * NotImplementedException, even from the finalizer of a connection, which ends the process.
 * Only the classes and members that AccessDBConnection calls are here; they hand the work on to
 * SQLite through Mono.Data.Sqlite. The connection string's Data Source names the database file;
 * its other keys (provider, password) are not used. A database file that does not exist is made,
 * on Open, from the schema of the same name with the extension .sql beside it.
 * Compiled into MakeInvoiceDataBase only when the build is not on Windows.
 */
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// 数据库连接：Data Source 所指的 SQLite 数据库文件
    /// </summary>
    public class OleDbConnection
    {
        private readonly string file;
        internal readonly SqliteConnection connection;

        public OleDbConnection(string connectionString)
        {
            file = new SqliteConnectionStringBuilder(connectionString).DataSource;
            connection = new SqliteConnection("Data Source=" + file);
        }

        /// <summary>
        /// 打开连接，数据库文件不存在时按旁边的表结构文件新建
        /// </summary>
        public void Open()
        {
            string schema = File.Exists(file) ? null : File.ReadAllText(Path.ChangeExtension(file, ".sql"));
            connection.Open();
            if (schema != null)
            {
                using (SqliteCommand comm = connection.CreateCommand())
                {
                    comm.CommandText = schema;
                    comm.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// 关闭连接，已关闭时什么也不做
        /// </summary>
        public void Close()
        {
            connection.Close();
        }

        public OleDbCommand CreateCommand()
        {
            return new OleDbCommand(connection.CreateCommand());
        }

        public OleDbTransaction BeginTransaction()
        {
            return new OleDbTransaction(connection.BeginTransaction());
        }
    }

    /// <summary>
    /// SQL命令，"?" 参数按位置绑定
    /// </summary>
    public class OleDbCommand
    {
        internal readonly SqliteCommand command;

        internal OleDbCommand(SqliteCommand command)
        {
            this.command = command;
        }

        public string CommandText
        {
            get { return command.CommandText; }
            set { command.CommandText = value; }
        }

        public SqliteParameterCollection Parameters
        {
            get { return command.Parameters; }
        }

        public OleDbTransaction Transaction
        {
            set { command.Transaction = value.transaction; }
        }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(command.ExecuteReader());
        }

        public int ExecuteNonQuery()
        {
            return command.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// 查询结果读取器，列名不区分大小写
    /// </summary>
    public class OleDbDataReader
    {
        private readonly SqliteDataReader reader;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public object this[int index]
        {
            get { return reader[index]; }
        }

        public object this[string name]
        {
            get { return reader[name]; }
        }

        public bool Read()
        {
            return reader.Read();
        }

        public bool IsDBNull(int index)
        {
            return reader.IsDBNull(index);
        }

        public void Close()
        {
            reader.Close();
        }
    }

    /// <summary>
    /// 数据适配器：填充时打开连接，填充后关闭
    /// </summary>
    public class OleDbDataAdapter
    {
        private readonly OleDbConnection connection;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            connection = selectConnection;
            SelectCommand = selectConnection.CreateCommand();
            SelectCommand.CommandText = selectCommandText;
        }

        public OleDbCommand SelectCommand { get; private set; }

        public int Fill(DataTable dataTable)
        {
            connection.Open();
            try
            {
                return new SqliteDataAdapter(SelectCommand.command).Fill(dataTable);
            }
            finally
            {
                connection.Close();
            }
        }
    }

    /// <summary>
    /// 事务：未提交即释放时回滚
    /// </summary>
    public class OleDbTransaction : IDisposable
    {
        internal readonly SqliteTransaction transaction;

        internal OleDbTransaction(SqliteTransaction transaction)
        {
            this.transaction = transaction;
        }

        public void Commit()
        {
            transaction.Commit();
        }

        public void Dispose()
        {
            transaction.Dispose();
        }
    }
}
