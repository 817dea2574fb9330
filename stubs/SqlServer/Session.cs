// One client connection of the SQL Server stand-in: reads TDS packets, answers PRELOGIN and
// LOGIN7, runs SQL batches, RPCs (sp_executesql) and transaction requests on its own SQLite
// connection, and writes the results back as TDS tokens.
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

public class Session
{
    private const byte PacketResult = 0x04;
    private readonly TcpClient client;
    private readonly NetworkStream stream;
    private readonly SqliteConnection db;
    private SqliteTransaction transaction;
    private long transactionId;
    private int packetSize = 4096;
    private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    public Session(TcpClient client, string connectionString)
    {
        this.client = client;
        stream = client.GetStream();
        db = Open(connectionString);
    }

    public static SqliteConnection Open(string connectionString)
    {
        var cn = new SqliteConnection(connectionString);
        cn.Open();
        using var cmd = cn.CreateCommand();
        cmd.CommandText = "PRAGMA journal_mode=WAL; PRAGMA foreign_keys=ON; PRAGMA busy_timeout=30000;";
        cmd.ExecuteNonQuery();
        cn.CreateFunction("len", (string s) => s == null ? (long?)null : s.TrimEnd(' ').Length);
        cn.CreateFunction("getdate", () => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
        return cn;
    }

    public void Run()
    {
        try
        {
            while (true)
            {
                (byte type, byte[] data) = ReadMessage();
                if (data == null) break;
                switch (type)
                {
                    case 0x12: PreLogin(); break;
                    case 0x10: Login(data); break;
                    case 0x01: Batch(data); break;
                    case 0x03: Rpc(data); break;
                    case 0x0E: TransactionRequest(data); break;
                    case 0x06: Send(new TokenWriter().Done(0x0020, 0)); break;
                    default: Send(new TokenWriter().Error("Unsupported request " + type).Done(0x0002, 0)); break;
                }
            }
        }
        catch (IOException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally
        {
            transaction?.Dispose();
            db.Dispose();
            client.Dispose();
        }
    }

    private (byte, byte[]) ReadMessage()
    {
        var message = new MemoryStream();
        byte type = 0;
        while (true)
        {
            byte[] header = ReadExactly(8);
            if (header == null) return (0, null);
            type = header[0];
            int length = (header[2] << 8) | header[3];
            byte[] body = ReadExactly(length - 8);
            if (body == null) return (0, null);
            message.Write(body);
            // Only the end-of-message bit of the status byte is read, and a reset-connection bit
            // is ignored, so session state such as an open transaction is kept across a pooled
            // reuse, unlike SQL Server, which resets the session.
            if ((header[1] & 0x01) != 0) return (type, message.ToArray());
        }
    }

    private byte[] ReadExactly(int count)
    {
        byte[] buffer = new byte[count];
        int read = 0;
        while (read < count)
        {
            int n = stream.Read(buffer, read, count - read);
            if (n == 0) return null;
            read += n;
        }
        return buffer;
    }

    private void Send(TokenWriter tokens, byte type = PacketResult)
    {
        byte[] data = tokens.ToArray();
        int max = packetSize - 8, offset = 0;
        byte packetId = 1;
        do
        {
            int count = Math.Min(max, data.Length - offset);
            bool last = offset + count >= data.Length;
            byte[] packet = new byte[count + 8];
            packet[0] = type;
            packet[1] = (byte)(last ? 0x01 : 0x00);
            packet[2] = (byte)((count + 8) >> 8);
            packet[3] = (byte)(count + 8);
            packet[6] = packetId++;
            Array.Copy(data, offset, packet, 8, count);
            stream.Write(packet);
            offset += count;
        } while (offset < data.Length);
    }

    private void PreLogin()
    {
        // VERSION, ENCRYPTION (2 = not supported), INSTOPT, THREADID, MARS; then the terminator.
        byte[][] values = { new byte[] { 11, 0, 0, 0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
        var w = new TokenWriter();
        int offset = values.Length * 5 + 1;
        for (int i = 0; i < values.Length; i++)
        {
            w.Byte((byte)i).UShortBE(offset).UShortBE(values[i].Length);
            offset += values[i].Length;
        }
        w.Byte(0xFF);
        foreach (byte[] v in values) w.Bytes(v);
        Send(w);
    }

    private void Login(byte[] data)
    {
        // The login name and password in LOGIN7 are never read, so any credentials are accepted,
        // unlike SQL Server, which rejects a failed login.
        int requested = BitConverter.ToInt32(data, 8);
        if (requested >= 512 && requested <= 32767) packetSize = requested;
        var w = new TokenWriter();
        w.EnvChange(1, "master", "master").EnvChange(2, "us_english", "")
         .EnvChangeBytes(7, Collation, Array.Empty<byte>())
         .EnvChange(4, packetSize.ToString(), packetSize.ToString());
        // LOGINACK: interface SQL, TDS 7.4, program name, server version 11.0.
        var ack = new TokenWriter().Byte(1).Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 }).BVarChar("Microsoft SQL Server").Bytes(new byte[] { 11, 0, 0, 0 });
        w.Byte(0xAD).UShort(ack.Length).Bytes(ack.ToArray());
        w.Done(0, 0);
        Send(w);
    }

    private static int SkipAllHeaders(byte[] data)
    {
        int total = BitConverter.ToInt32(data, 0);
        return total >= 4 && total <= data.Length ? total : 0;
    }

    private void Batch(byte[] data)
    {
        int start = SkipAllHeaders(data);
        string sql = Encoding.Unicode.GetString(data, start, data.Length - start);
        var w = new TokenWriter();
        var call = SqlRewriter.ParseExecuteSql(sql);
        if (call != null)
            Execute(w, call.Value.Statement, call.Value.Parameters, false);
        else
            Execute(w, sql, new Dictionary<string, object>(), false);
        Send(w);
    }

    private void Rpc(byte[] data)
    {
        var r = new TdsReader(data, SkipAllHeaders(data));
        int nameLength = r.UShort();
        string proc = nameLength == 0xFFFF ? (r.UShort() == 10 ? "sp_executesql" : "?") : r.Unicode(nameLength);
        r.UShort(); // option flags
        var values = new List<(string Name, object Value)>();
        while (!r.End)
        {
            string name = r.Unicode(r.Byte());
            r.Byte(); // status flags
            values.Add((name, r.TypedValue()));
        }
        var w = new TokenWriter();
        // Only sp_executesql can be called, and any other procedure name gets an error, unlike SQL
        // Server, which runs any stored procedure that exists.
        if (!proc.EndsWith("sp_executesql", StringComparison.OrdinalIgnoreCase) || values.Count == 0)
        {
            w.Error("Could not find stored procedure '" + proc + "'.").Done(0x0002, 0);
            Send(w);
            return;
        }
        var parameters = new Dictionary<string, object>();
        // The second value, the parameter declaration string, is skipped without being read, so
        // the declared types are not checked against the values as SQL Server does.
        foreach (var (name, value) in values.Skip(2)) parameters[name] = value;
        Execute(w, (string)values[0].Value, parameters, true);
        Send(w);
    }

    private void TransactionRequest(byte[] data)
    {
        var r = new TdsReader(data, SkipAllHeaders(data));
        int request = r.UShort();
        var w = new TokenWriter();
        byte[] current = BitConverter.GetBytes(transactionId);
        if (request == 5)
        {
            transaction?.Dispose();
            // The isolation level in the request is not read, and a deferred SQLite transaction
            // begins instead, unlike SQL Server, which applies the requested level.
            transaction = db.BeginTransaction(deferred: true);
            transactionId++;
            w.EnvChangeBytes(8, BitConverter.GetBytes(transactionId), Array.Empty<byte>());
        }
        else if (request == 7 || request == 8)
        {
            if (request == 7) transaction?.Commit(); else transaction?.Rollback();
            transaction?.Dispose();
            transaction = null;
            w.EnvChangeBytes((byte)(request == 7 ? 9 : 10), Array.Empty<byte>(), current);
        }
        // Requests other than begin, commit and rollback, such as a savepoint, do nothing and
        // still answer DONE, unlike SQL Server.
        w.Done(0, 0);
        Send(w);
    }

    /// <summary>Runs T-SQL on SQLite and writes its result sets, then the closing DONE (or DONEPROC for an RPC).</summary>
    private void Execute(TokenWriter w, string sql, Dictionary<string, object> parameters, bool rpc)
    {
        string rewritten = SqlRewriter.Rewrite(sql);
        Program.Log(sql + (parameters.Count > 0 ? "\n  -- " + string.Join(", ", parameters.Select(p => p.Key + " = " + p.Value)) : "")
            + (rewritten != sql ? "\n  => " + rewritten : ""));
        long affected = 0;
        try
        {
            string[] declared = SqlRewriter.SelectListTypes(sql);
            using var cmd = db.CreateCommand();
            cmd.Transaction = transaction;
            cmd.CommandText = rewritten;
            foreach (var p in parameters)
                if (rewritten.Contains(p.Key, StringComparison.OrdinalIgnoreCase))
                    cmd.Parameters.AddWithValue(p.Key, ToSqlite(p.Value));
            using var reader = cmd.ExecuteReader();
            do
            {
                if (reader.FieldCount == 0) continue;
                string[] typeNames = Enumerable.Range(0, reader.FieldCount).Select(i => i < declared.Length && declared[i] != null ? declared[i] : reader.GetDataTypeName(i)).ToArray();
                var rows = new List<object[]>();
                while (reader.Read())
                {
                    var row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    rows.Add(row);
                }
                var columns = new ColumnType[reader.FieldCount];
                for (int i = 0; i < columns.Length; i++)
                {
                    columns[i] = ColumnType.From(typeNames[i], rows.Select(row => row[i]).FirstOrDefault(v => v != DBNull.Value));
                }
                w.ColMetadata(Enumerable.Range(0, columns.Length).Select(i => reader.GetName(i)).ToArray(), columns, Collation);
                foreach (object[] row in rows)
                {
                    w.Byte(0xD1);
                    for (int i = 0; i < row.Length; i++) columns[i].Write(w, row[i]);
                }
                w.Done(0x0010 | 0x0001, rows.Count, rpc ? (byte)0xFF : (byte)0xFD);
            } while (reader.NextResult());
            affected = Math.Max(reader.RecordsAffected, 0);
        }
        catch (SqliteException e)
        {
            Program.Log("ERROR " + e.Message);
            w.Error(e.Message);
            if (rpc) w.Byte(0x79).Int(1).Done(0x0002, 0, 0xFE); else w.Done(0x0002, 0);
            return;
        }
        if (rpc) w.Byte(0x79).Int(0).Done(0x0010, affected, 0xFE);
        else w.Done(0x0010, affected);
    }

    private static object ToSqlite(object value)
    {
        switch (value)
        {
            case null: return DBNull.Value;
            case decimal d: return d == decimal.Truncate(d) && Math.Abs(d) < long.MaxValue ? (object)(long)d : (double)d;
            case bool b: return b ? 1L : 0L;
            case DateTime t: return t.ToString("yyyy-MM-dd HH:mm:ss.fff");
            case Guid g: return g.ToString();
            default: return value;
        }
    }
}
