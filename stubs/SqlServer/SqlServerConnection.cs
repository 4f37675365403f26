// Stand-in for SQL Server, which these machines lack: an ADO.NET connection that hands each
// command on to Mono.Data.Sqlite, over one in-memory SQLite database, after turning the T-SQL
// that LINQ to SQL sends for the questionnaire's tables into SQLite's.
namespace SqlServer
{
    using System.Data;
    using System.Data.Common;
    using Mono.Data.Sqlite;

    /// <summary>
    /// A connection to one in-memory SQLite database that lives as long as the connection is open.
    /// </summary>
    public class SqlServerConnection : DbConnection
    {
        /// <summary>
        /// The SQLite connection that does the work.
        /// </summary>
        private readonly SqliteConnection inner = new SqliteConnection("Data Source=:memory:");

        /// <summary>
        /// Gets or sets the connection string.
        /// </summary>
        public override string ConnectionString
        {
            get { return this.inner.ConnectionString; }
            set { this.inner.ConnectionString = value; }
        }

        /// <summary>
        /// Gets the name of the database.
        /// </summary>
        public override string Database
        {
            get { return this.inner.Database; }
        }

        /// <summary>
        /// Gets the name of the data source.
        /// </summary>
        public override string DataSource
        {
            get { return this.inner.DataSource; }
        }

        /// <summary>
        /// Gets the version of the SQLite library.
        /// </summary>
        public override string ServerVersion
        {
            get { return this.inner.ServerVersion; }
        }

        /// <summary>
        /// Gets the state of the connection.
        /// </summary>
        public override ConnectionState State
        {
            get { return this.inner.State; }
        }

        /// <summary>
        /// Does nothing: the one SQLite database is the database.
        /// </summary>
        /// <param name="databaseName">Name of the database.</param>
        public override void ChangeDatabase(string databaseName)
        {
        }

        /// <summary>
        /// Opens the SQLite database, attaches a second one as <c>dbo</c>, so that [dbo].[X] names a table,
        /// and has SQLite check foreign keys, as SQL Server does.
        /// </summary>
        public override void Open()
        {
            // Each Open starts an empty database, and Close drops its data, whereas a SQL Server
            // database outlives its connections.
            this.inner.Open();
            using (SqliteCommand command = this.inner.CreateCommand())
            {
                command.CommandText = "ATTACH DATABASE ':memory:' AS dbo; PRAGMA foreign_keys = ON";
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Closes the connection, and with it the database.
        /// </summary>
        public override void Close()
        {
            this.inner.Close();
        }

        /// <summary>
        /// Releases the SQLite connection, and with it the database.
        /// </summary>
        /// <param name="disposing">Whether managed resources are released.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.inner.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Begins a transaction.
        /// </summary>
        /// <param name="isolationLevel">The isolation level.</param>
        /// <returns>The transaction.</returns>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new SqlServerTransaction(this, this.inner.BeginTransaction(isolationLevel));
        }

        /// <summary>
        /// Creates a command.
        /// </summary>
        /// <returns>The command.</returns>
        protected override DbCommand CreateDbCommand()
        {
            return new SqlServerCommand(this, this.inner.CreateCommand());
        }
    }
}
