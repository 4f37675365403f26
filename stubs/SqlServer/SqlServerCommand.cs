// Stand-in for SQL Server: a command that turns LINQ to SQL's T-SQL into SQLite's and hands it on.
namespace SqlServer
{
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Text.RegularExpressions;
    using Mono.Data.Sqlite;

    /// <summary>
    /// A SQLite command that takes the T-SQL that LINQ to SQL sends.
    /// </summary>
    public class SqlServerCommand : DbCommand
    {
        /// <summary>
        /// The SQLite command that does the work.
        /// </summary>
        private readonly SqliteCommand inner;

        /// <summary>
        /// The connection the command runs on.
        /// </summary>
        private DbConnection connection;

        /// <summary>
        /// The transaction the command runs in.
        /// </summary>
        private SqlServerTransaction transaction;

        /// <summary>
        /// Initializes a new instance of the <see cref="SqlServerCommand"/> class.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="inner">The SQLite command.</param>
        public SqlServerCommand(SqlServerConnection connection, SqliteCommand inner)
        {
            this.connection = connection;
            this.inner = inner;
        }

        /// <summary>
        /// Gets or sets the T-SQL text of the command.
        /// </summary>
        public override string CommandText { get; set; }

        /// <summary>
        /// Gets or sets the wait before the command is given up.
        /// </summary>
        public override int CommandTimeout
        {
            get { return this.inner.CommandTimeout; }
            set { this.inner.CommandTimeout = value; }
        }

        /// <summary>
        /// Gets or sets how the command text is read.
        /// </summary>
        public override CommandType CommandType
        {
            get { return this.inner.CommandType; }
            set { this.inner.CommandType = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the command shows in a designer.
        /// </summary>
        public override bool DesignTimeVisible { get; set; }

        /// <summary>
        /// Gets or sets how results are applied to a row.
        /// </summary>
        public override UpdateRowSource UpdatedRowSource
        {
            get { return this.inner.UpdatedRowSource; }
            set { this.inner.UpdatedRowSource = value; }
        }

        /// <summary>
        /// Gets or sets the connection.
        /// </summary>
        protected override DbConnection DbConnection
        {
            get { return this.connection; }
            set { this.connection = value; }
        }

        /// <summary>
        /// Gets the parameters, which SQLite takes by their @names.
        /// </summary>
        protected override DbParameterCollection DbParameterCollection
        {
            get { return this.inner.Parameters; }
        }

        /// <summary>
        /// Gets or sets the transaction.
        /// </summary>
        protected override DbTransaction DbTransaction
        {
            get
            {
                return this.transaction;
            }
            set
            {
                this.transaction = (SqlServerTransaction)value;
                this.inner.Transaction = this.transaction == null ? null : this.transaction.Inner;
            }
        }

        /// <summary>
        /// Cancels the command.
        /// </summary>
        public override void Cancel()
        {
            this.inner.Cancel();
        }

        /// <summary>
        /// Runs the command and counts the rows it changed.
        /// </summary>
        /// <returns>The number of rows changed.</returns>
        public override int ExecuteNonQuery()
        {
            // Only the T-SQL shapes that Translate rewrites are changed. Any other T-SQL reaches
            // SQLite as written, where SQL Server would run it.
            this.inner.CommandText = Translate(this.CommandText);
            return this.inner.ExecuteNonQuery();
        }

        /// <summary>
        /// Runs the command and returns the first column of its first row.
        /// </summary>
        /// <returns>The value.</returns>
        public override object ExecuteScalar()
        {
            this.inner.CommandText = Translate(this.CommandText);
            return this.inner.ExecuteScalar();
        }

        /// <summary>
        /// Does nothing: SQLite prepares each statement as it runs.
        /// </summary>
        public override void Prepare()
        {
        }

        /// <summary>
        /// Releases the SQLite command.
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
        /// Creates a parameter.
        /// </summary>
        /// <returns>The parameter.</returns>
        protected override DbParameter CreateDbParameter()
        {
            return this.inner.CreateParameter();
        }

        /// <summary>
        /// Runs the command and reads its rows.
        /// </summary>
        /// <param name="behavior">The behavior.</param>
        /// <returns>The reader.</returns>
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            this.inner.CommandText = Translate(this.CommandText);
            return this.inner.ExecuteReader(behavior);
        }

        /// <summary>
        /// Turns the T-SQL that LINQ to SQL sends into SQLite's.
        /// </summary>
        /// <param name="sql">The T-SQL.</param>
        /// <returns>The SQLite SQL.</returns>
        private static string Translate(string sql)
        {
            // CREATE DATABASE: the SQLite database is there already.
            if (sql.StartsWith("CREATE DATABASE", StringComparison.Ordinal))
            {
                return ";";
            }

            // CreateDatabase's batch: no SET ARITHABORT, an IDENTITY key numbered as SQLite's INTEGER PRIMARY KEY,
            // each ALTER TABLE's foreign key moved into its CREATE TABLE, and a ; between the statements.
            sql = sql.Replace("SET ARITHABORT ON", string.Empty);
            sql = Regex.Replace(sql, @" \w+(\([\d,]+\))? NOT NULL IDENTITY", " INTEGER PRIMARY KEY");
            sql = Regex.Replace(sql, @",\s*CONSTRAINT \[PK_[^\]]*\] PRIMARY KEY \([^)]*\)", string.Empty);
            foreach (Match alter in Regex.Matches(sql, @"ALTER TABLE (\S+)\s+ADD (.*) REFERENCES \[dbo\]\.(.*)"))
            {
                sql = sql.Replace(alter.Value, string.Empty);
                // The foreign key has to sit inside CREATE TABLE because SQLite's ALTER TABLE
                // cannot add a constraint, unlike SQL Server's.
                string create = "(CREATE TABLE " + Regex.Escape(alter.Groups[1].Value) + @"\(.*?)\s*\n\s*\)";
                string constraint = "$1,\n  " + alter.Groups[2].Value + " REFERENCES " + alter.Groups[3].Value + "\n  )";
                sql = Regex.Replace(sql, create, constraint, RegexOptions.Singleline);
            }
            sql = Regex.Replace(sql, @"\s+(?=CREATE TABLE )", ";\n");

            // An insert's new key, and TOP (n) as LIMIT n.
            sql = Regex.Replace(sql, @"\s*SELECT SCOPE_IDENTITY\(\)", ";\nSELECT last_insert_rowid()");
            // Only a TOP at the very start of the text becomes LIMIT. A TOP inside a subquery
            // reaches SQLite unchanged.
            sql = Regex.Replace(sql, @"^SELECT TOP \((\d+)\) (.*)$", "SELECT $2 LIMIT $1", RegexOptions.Singleline);
            return sql;
        }
    }
}
