// Stand-in for Mono.Data.Sqlite: its names as a thin layer over Microsoft.Data.Sqlite, understanding Mono's "URI=file:" connection strings.
using System.Linq;
using MS = Microsoft.Data.Sqlite;

namespace Mono.Data.Sqlite
{
    public class SqliteConnection : MS.SqliteConnection
    {
        public SqliteConnection() { }
        public SqliteConnection(string connectionString) : base(Translate(connectionString)) { }

        /// <summary>"URI=file:Sprachen.db;Version=3" becomes "Data Source=Sprachen.db"; Mono-only keys are dropped. Mono keeps no pool:
        /// Close closes the file, so a file deleted and made again after it is a new one.</summary>
        static string Translate(string cs) => string.Join(";", (cs ?? "").Split(';')
            .Select(p => p.Trim())
            .Where(p => p.Length > 0 && !p.StartsWith("Version=", System.StringComparison.OrdinalIgnoreCase))
            .Select(p => p.StartsWith("URI=", System.StringComparison.OrdinalIgnoreCase)
                ? "Data Source=" + (p.Substring(4).StartsWith("file:") ? p.Substring(9) : p.Substring(4))
                : p)
            .Append("Pooling=False"));

        public new SqliteCommand CreateCommand() => new SqliteCommand { Connection = this };
    }

    public class SqliteCommand : MS.SqliteCommand
    {
        public SqliteCommand() { }
        public SqliteCommand(string commandText, SqliteConnection connection) : base(commandText, connection) { }
    }
}
