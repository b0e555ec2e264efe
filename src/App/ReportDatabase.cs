/*
 * Stores report rows in a SQLite table inside the data folder. Each call opens its own connection
 * through Command, which binds the given values as @p0, @p1 and so on in argument order. The
 * constructor creates the table when it is missing. Insert writes the fifteen Columns fields but
 * not document, which UpdateBlob can set later by key. Read hands back a reader that owns its
 * connection.
 */
using System.Data;
using System.Data.SQLite;

namespace App
{
    /// <summary>
    /// The report archive: reports.sqlite in the data folder.
    /// </summary>
    internal sealed class ReportDatabase
    {
        private const string Columns = "text01, text02, text03, text04, text05, text06, text07, text08, text09, text10, reportindex, status, kind, name, version";

        private readonly string connectionString;

        public ReportDatabase()
        {
            connectionString = "Data Source=" + LayoutHelper.GetDataDirectory() + "reports.sqlite";
            // Runs on every construction. IF NOT EXISTS keeps an existing table with its rows, and
            // prikey autoincrements for each inserted row.
            Execute("CREATE TABLE IF NOT EXISTS Reports (prikey INTEGER PRIMARY KEY AUTOINCREMENT, text01 TEXT, text02 TEXT, text03 TEXT, text04 TEXT, text05 TEXT, text06 TEXT, text07 TEXT, text08 TEXT, text09 TEXT, text10 TEXT, reportindex INTEGER, status INTEGER, kind INTEGER, name TEXT, version INTEGER, document BLOB)");
        }

        /// <summary>
        /// The row of key, or all rows for a key below 0: prikey, Columns, document.
        /// </summary>
        public SQLiteDataReader Read(long key)
        {
            // CloseConnection ties the connection opened in Command to the reader, so closing the
            // reader also closes that connection.
            return Command("SELECT prikey, " + Columns + ", document FROM Reports" + (key < 0 ? " ORDER BY prikey" : " WHERE prikey = @p0"), key).ExecuteReader(CommandBehavior.CloseConnection);
        }

        public void Insert(ReportArchiveView.ReportRecord record)
        {
            Execute("INSERT INTO Reports (" + Columns + ") VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14)",
                record.Text01, record.Text02, record.Text03, record.Text04, record.Text05, record.Text06, record.Text07, record.Text08, record.Text09, record.Text10,
                record.Index, record.Status, record.Kind, record.Name, record.Version);
        }

        public void UpdateBlob(string table, string keyColumn, long key, string column, byte[] data)
        {
            // The table, column and key column names go in double quotes, SQLite's identifier
            // quoting. data binds to @p0 and key to @p1.
            Execute("UPDATE \"" + table + "\" SET \"" + column + "\" = @p0 WHERE \"" + keyColumn + "\" = @p1", data, key);
        }

        private void Execute(string sql, params object[] values)
        {
            // Disposing the command and then its connection closes the connection that Command
            // opened, once the statement has run.
            using (SQLiteCommand command = Command(sql, values))
            using (command.Connection)
            {
                command.ExecuteNonQuery();
            }
        }

        private SQLiteCommand Command(string sql, params object[] values)
        {
            SQLiteConnection connection = new SQLiteConnection(connectionString);
            connection.Open();
            SQLiteCommand command = new SQLiteCommand(sql, connection);
            // Names come from position: for Insert, record.Text01 becomes @p0 and record.Version
            // becomes @p14.
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return command;
        }
    }
}
