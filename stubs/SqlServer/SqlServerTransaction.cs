// Stand-in for SQL Server: a transaction of the SQLite connection, under the stand-in connection.
namespace SqlServer
{
    using System.Data;
    using System.Data.Common;
    using Mono.Data.Sqlite;

    /// <summary>
    /// A SQLite transaction that answers with the stand-in connection it was begun on.
    /// </summary>
    public class SqlServerTransaction : DbTransaction
    {
        /// <summary>
        /// The connection the transaction was begun on.
        /// </summary>
        private readonly SqlServerConnection connection;

        /// <summary>
        /// Initializes a new instance of the <see cref="SqlServerTransaction"/> class.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="inner">The SQLite transaction.</param>
        public SqlServerTransaction(SqlServerConnection connection, SqliteTransaction inner)
        {
            this.connection = connection;
            this.Inner = inner;
        }

        /// <summary>
        /// Gets the SQLite transaction that does the work.
        /// </summary>
        public SqliteTransaction Inner { get; private set; }

        /// <summary>
        /// Gets the isolation level.
        /// </summary>
        public override IsolationLevel IsolationLevel
        {
            get { return this.Inner.IsolationLevel; }
        }

        /// <summary>
        /// Gets the connection the transaction was begun on.
        /// </summary>
        protected override DbConnection DbConnection
        {
            get { return this.connection; }
        }

        /// <summary>
        /// Commits the transaction.
        /// </summary>
        public override void Commit()
        {
            this.Inner.Commit();
        }

        /// <summary>
        /// Rolls the transaction back.
        /// </summary>
        public override void Rollback()
        {
            this.Inner.Rollback();
        }
    }
}
