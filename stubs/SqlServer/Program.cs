// Stand-in for SQL Server: listens on 127.0.0.1 for TDS 7.4 clients (no encryption) and runs what
// they send on a SQLite database, after rewriting the T-SQL that SQLite lacks (SqlRewriter).
//   dotnet run --project stubs/SqlServer -- --port 14330 --db data.sqlite [--fresh db/schema.sql db/seed.sql ...] [--log statements.log]
using System.Net;
using System.Net.Sockets;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

public static class Program
{
    public static string LogPath;

    public static int Main(string[] args)
    {
        int port = 14330;
        string db = "data.sqlite";
        var freshScripts = new List<string>();
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--port": port = int.Parse(args[++i]); break;
                case "--db": db = args[++i]; break;
                case "--log": LogPath = args[++i]; break;
                case "--fresh":
                    while (i + 1 < args.Length && !args[i + 1].StartsWith("--")) freshScripts.Add(args[++i]);
                    break;
            }
        }
        string connectionString = new SqliteConnectionStringBuilder { DataSource = Path.GetFullPath(db), DefaultTimeout = 30 }.ToString();
        if (freshScripts.Count > 0)
        {
            SqliteConnection.ClearAllPools();
            foreach (string file in new[] { db, db + "-wal", db + "-shm" }) File.Delete(file);
            using var cn = Session.Open(connectionString);
            foreach (string script in freshScripts)
                foreach (string batch in SqlRewriter.SplitBatches(File.ReadAllText(script)))
                {
                    using var cmd = cn.CreateCommand();
                    cmd.CommandText = SqlRewriter.Rewrite(batch);
                    cmd.ExecuteNonQuery();
                }
        }
        // Binds to the loopback address only, so clients on other machines cannot connect, unlike
        // SQL Server, which can listen on other network interfaces.
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SQL Server stand-in on 127.0.0.1:{port}, database {Path.GetFullPath(db)}");
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            var thread = new Thread(() => new Session(client, connectionString).Run()) { IsBackground = true };
            thread.Start();
        }
    }

    private static readonly object logSync = new object();

    public static void Log(string text)
    {
        if (LogPath == null) return;
        lock (logSync) File.AppendAllText(LogPath, DateTime.Now.ToString("HH:mm:ss.fff ") + text + Environment.NewLine + Environment.NewLine);
    }
}
