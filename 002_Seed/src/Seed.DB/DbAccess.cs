/*
 * Opens one SQLite file when constructed and builds SELECT and COUNT statements from parallel
 * arrays, running them on that connection. Each query that returns a reader goes through
 * ExecuteReader, which first closes the previous reader and disposes its command, so a caller
 * still reading an earlier result finds it closed after any later reader query. Table, column and
 * sort names are written as quoted identifiers, while operators and sort directions are checked
 * against fixed lists. Condition values and LIMIT/OFFSET go in as parameters.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Mono.Data.Sqlite;

namespace Seed.DB
{
    /// <summary>
    /// Access to one SQLite database file, as the static table readers (s_*_info) use it: each
    /// query hands back a reader, and the caller calls Close when it has read what it needs.
    /// Conditions come as parallel arrays (column, operator, value; joined by AND), orders as
    /// parallel arrays (column, asc/desc). Values are always passed as parameters.
    /// </summary>
    public class DbAccess
    {
        /// <summary>
        /// Operators are compared after Trim and ToLowerInvariant, so "LIKE" or " = " pass, while
        /// anything not listed, such as "in", throws ArgumentException.
        /// </summary>
        private static readonly string[] allowedOps = { "=", "==", "!=", "<>", "<", ">", "<=", ">=", "like" };

        /// <summary>
        /// The command and reader of the last reader query, kept so that Close can release them.
        /// </summary>
        private SqliteConnection dbConnection = null;
        private SqliteCommand dbCommand = null;
        private SqliteDataReader reader = null;

        /// <summary>
        /// The connection is opened here, so a file that cannot be opened makes the constructor
        /// throw.
        /// </summary>
        public DbAccess(string filePath)
        {
            SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
            builder.DataSource = filePath;
            builder.Version = 3;
            dbConnection = new SqliteConnection(builder.ConnectionString);
            dbConnection.Open();
        }

        /// <summary>
        /// Runs a script of statements (the schema) in one transaction.
        /// </summary>
        public void ExecuteScript(string sql)
        {
            // The last query's reader is closed first, as every reader query does.
            Close();
            using (SqliteTransaction transaction = dbConnection.BeginTransaction())
            using (SqliteCommand command = new SqliteCommand(sql, dbConnection, transaction))
            {
                // If a statement throws, Commit is never reached and disposing the uncommitted
                // transaction rolls the whole script back.
                command.ExecuteNonQuery();
                transaction.Commit();
            }
        }

        /// <summary>
        /// Closes the reader of the last query, if it is still open.
        /// </summary>
        public void Close()
        {
            if (reader != null)
            {
                // A reader the caller has already closed is only dropped.
                if (!reader.IsClosed)
                    reader.Close();
                reader = null;
            }
            if (dbCommand != null)
            {
                dbCommand.Dispose();
                dbCommand = null;
            }
        }

        public SqliteDataReader ReadFullTable(string tableName)
        {
            // The returned reader stays open until Close or the next reader query.
            return ExecuteReader(NewCommand(new StringBuilder("SELECT * FROM " + Quote(tableName)), new List<SqliteParameter>()));
        }

        public int GetRowCount(string tableName)
        {
            // Null arrays make AppendWhere return at once, so every row is counted.
            return GetRowCount(tableName, null, null, null);
        }

        public int GetRowCount(string tableName, string[] col, string[] operation, string[] values)
        {
            List<SqliteParameter> parameters = new List<SqliteParameter>();
            StringBuilder sql = new StringBuilder("SELECT COUNT(*) FROM " + Quote(tableName));
            AppendWhere(sql, parameters, col, operation, values);
            // This command is disposed by using and never touches the reader field, so a reader
            // already open stays open.
            using (SqliteCommand command = NewCommand(sql, parameters))
            {
                // COUNT(*) comes back as a long; Convert.ToInt32 throws OverflowException above
                // int.MaxValue.
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }

        public SqliteDataReader SelectWhere(string tableName, string[] items, string[] col, string[] operation, string[] values)
        {
            // A count of -1 means no LIMIT clause.
            return Select(tableName, items, col, operation, values, null, null, -1, -1);
        }

        public SqliteDataReader SelectWhere(string tableName, string[] items, string[] col, string[] operation, string[] values, string[] orderItem, string[] orderOp)
        {
            return Select(tableName, items, col, operation, values, orderItem, orderOp, -1, -1);
        }

        /// <summary>
        /// start is the number of matching rows to skip, count the number of rows to return.
        /// </summary>
        public SqliteDataReader SelectWhere(string tableName, string[] items, string[] col, string[] operation, string[] values, int start, int count)
        {
            // Example: start 20, count 10 gives LIMIT 10 OFFSET 20, that is matching rows 21 to
            // 30.
            return Select(tableName, items, col, operation, values, null, null, start, count);
        }

        public SqliteDataReader SelectWhere(string tableName, string[] items, string[] col, string[] operation, string[] values, string[] orderItem, string[] orderOp, int start, int count)
        {
            return Select(tableName, items, col, operation, values, orderItem, orderOp, start, count);
        }

        private SqliteDataReader Select(string tableName, string[] items, string[] col, string[] operation, string[] values, string[] orderItem, string[] orderOp, int start, int count)
        {
            List<SqliteParameter> parameters = new List<SqliteParameter>();
            StringBuilder sql = new StringBuilder("SELECT ");
            for (int i = 0; i < items.Length; i++)
            {
                if (i > 0)
                    sql.Append(", ");
                // "*" is written bare; any other item is quoted as a column name.
                sql.Append(items[i] == "*" ? "*" : Quote(items[i]));
            }
            sql.Append(" FROM ").Append(Quote(tableName));
            AppendWhere(sql, parameters, col, operation, values);
            AppendOrder(sql, orderItem, orderOp);
            // Any negative count leaves out LIMIT. A count of 0 gives LIMIT 0, which returns no
            // rows.
            if (count >= 0)
            {
                sql.Append(" LIMIT @count OFFSET @start");
                parameters.Add(new SqliteParameter("@count", count));
                // A negative start is treated as 0.
                parameters.Add(new SqliteParameter("@start", Math.Max(start, 0)));
            }
            return ExecuteReader(NewCommand(sql, parameters));
        }

        private SqliteDataReader ExecuteReader(SqliteCommand command)
        {
            // A reader left open by a caller that returned early is closed before the next query.
            Close();
            // Stored so that the next Close disposes both.
            dbCommand = command;
            reader = command.ExecuteReader();
            return reader;
        }

        private SqliteCommand NewCommand(StringBuilder sql, List<SqliteParameter> parameters)
        {
            SqliteCommand command = new SqliteCommand(sql.ToString(), dbConnection);
            foreach (SqliteParameter parameter in parameters)
                command.Parameters.Add(parameter);
            return command;
        }

        private static void AppendWhere(StringBuilder sql, List<SqliteParameter> parameters, string[] col, string[] operation, string[] values)
        {
            if (col == null || col.Length == 0)
                return;
            // Null col or an empty col means no condition; otherwise all three arrays must be the
            // same length.
            if (operation == null || values == null || operation.Length != col.Length || values.Length != col.Length)
                throw new ArgumentException("col, operation and values must be parallel arrays");
            sql.Append(" WHERE ");
            for (int i = 0; i < col.Length; i++)
            {
                if (i > 0)
                    sql.Append(" AND ");
                string op = operation[i].Trim().ToLowerInvariant();
                if (Array.IndexOf(allowedOps, op) < 0)
                    throw new ArgumentException("operator not allowed: " + operation[i]);
                // Example: col {"id","lv"}, ops {"=",">="} gives WHERE "id" = @v0 AND "lv" >= @v1,
                // with values[0] and values[1] bound to those parameters.
                string name = "@v" + i;
                sql.Append(Quote(col[i])).Append(' ').Append(op).Append(' ').Append(name);
                parameters.Add(new SqliteParameter(name, values[i]));
            }
        }

        private static void AppendOrder(StringBuilder sql, string[] orderItem, string[] orderOp)
        {
            if (orderItem == null || orderItem.Length == 0)
                return;
            if (orderOp == null || orderOp.Length != orderItem.Length)
                throw new ArgumentException("orderItem and orderOp must be parallel arrays");
            sql.Append(" ORDER BY ");
            for (int i = 0; i < orderItem.Length; i++)
            {
                if (i > 0)
                    sql.Append(", ");
                // Upper-cased, so "asc" and " desc " are accepted and written as ASC and DESC.
                string op = orderOp[i].Trim().ToUpperInvariant();
                if (op != "ASC" && op != "DESC")
                    throw new ArgumentException("order not allowed: " + orderOp[i]);
                sql.Append(Quote(orderItem[i])).Append(' ').Append(op);
            }
        }

        /// <summary>
        /// Table and column names are written as quoted identifiers.
        /// </summary>
        private static string Quote(string name)
        {
            // Inner quotes are doubled: my"col becomes "my""col".
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }
    }
}
