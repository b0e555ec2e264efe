namespace App
{
    /// <summary>
    /// The SQLite report archive.
    /// </summary>
    internal sealed class ReportDatabase
    {
        public void UpdateBlob(string table, string keyColumn, long key, string column, byte[] data)
        {
        }
    }
}
