// Stand-in for SQL Server: a small TDS server for System.Data.SqlClient that hands every statement on to MariaDB.
// Usage: SqlServer [port]   (port also from SQLSTANDIN_PORT, default 14330; listens on 127.0.0.1)
// MariaDB: 127.0.0.1:MARIADB_PORT (default 3306) or MARIADB_SOCKET, user root, password MARIADB_PASSWORD (default none).
// SQLSTANDIN_LOG=1 prints every request to standard error.
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Text;
using MySqlConnector;

namespace SqlServerStandIn;

static class Program
{
    public static readonly bool Log = Environment.GetEnvironmentVariable("SQLSTANDIN_LOG") == "1";

    static async Task Main(string[] args)
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        string portText = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("SQLSTANDIN_PORT");
        int port = string.IsNullOrEmpty(portText) ? 14330 : int.Parse(portText);
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}");
        while (true)
        {
            var client = await listener.AcceptTcpClientAsync();
            _ = Task.Run(() => new Session(client).RunAsync());
        }
    }

    public static string MariaDbConnectionString(string database)
    {
        var b = new MySqlConnectionStringBuilder
        {
            UserID = "root",
            Password = Environment.GetEnvironmentVariable("MARIADB_PASSWORD") ?? "",
            Database = database,
            AllowUserVariables = true,
            ConvertZeroDateTime = true,
            DefaultCommandTimeout = 0,
        };
        string socket = Environment.GetEnvironmentVariable("MARIADB_SOCKET");
        if (!string.IsNullOrEmpty(socket)) { b.Server = socket; b.ConnectionProtocol = MySqlConnectionProtocol.UnixSocket; }
        else
        {
            b.Server = "127.0.0.1";
            b.Port = uint.TryParse(Environment.GetEnvironmentVariable("MARIADB_PORT"), out var p) ? p : 3306;
        }
        return b.ConnectionString;
    }
}

/// <summary>One client connection: a TDS conversation backed by one MariaDB connection.</summary>
sealed class Session(TcpClient client)
{
    const string ServerName = "sqlstandin";
    readonly NetworkStream stream = client.GetStream();
    readonly TdsWriter w = new();
    int packetSize = 4096;
    MySqlConnection db;
    string loginDatabase = "", database = "";

    sealed record Param(int Ordinal, string Name, bool Output, TdsType Type, object Value);

    public async Task RunAsync()
    {
        try
        {
            var next = TdsMessage.ReadAsync(stream);
            while (await next is { } msg)
            {
                next = TdsMessage.ReadAsync(stream);
                if (Program.Log) Console.Error.WriteLine($"[{client.Client.RemoteEndPoint}] message type {msg.Type}, status {msg.Status}, {msg.Data.Length} bytes");
                switch (msg.Type)
                {
                    case TdsMessage.PreLogin: await PreLoginAsync(); break;
                    case TdsMessage.Login7: if (!await LoginAsync(msg)) return; break;
                    case TdsMessage.Attention: w.DoneToken(TdsWriter.Done, TdsWriter.DoneAttention); await SendAsync(); break;
                    case TdsMessage.SqlBatch: case TdsMessage.Rpc: case TdsMessage.TransactionManager:
                        // Run the request while watching for an attention (cancel) from the client.
                        using (var cancel = new CancellationTokenSource())
                        {
                            var run = ExecuteAsync(msg, cancel.Token);
                            if (await Task.WhenAny(run, next) == next && (await next)?.Type == TdsMessage.Attention)
                            {
                                if (Program.Log) Console.Error.WriteLine("  attention: cancelling");
                                cancel.Cancel();
                                try { await run; } catch (Exception) { }
                                w.Clear();
                                w.DoneToken(TdsWriter.Done, TdsWriter.DoneAttention);
                                next = TdsMessage.ReadAsync(stream);
                            }
                            else await run;
                            await SendAsync();
                        }
                        break;
                    default:
                        // SQL Server also handles other message types, such as bulk load; here
                        // they all get error 50000.
                        w.Error(50000, $"TDS message type {msg.Type} is not supported by the stand-in", ServerName);
                        w.DoneToken(TdsWriter.Done, TdsWriter.DoneError);
                        await SendAsync();
                        break;
                }
            }
        }
        catch (Exception e) when (e is IOException or SocketException or ObjectDisposedException) { }
        catch (Exception e) { Console.Error.WriteLine($"SQL Server stand-in: connection ended: {e}"); }
        finally
        {
            if (db != null) await db.DisposeAsync();
            client.Dispose();
        }
    }

    Task SendAsync() => w.SendAsync(stream, packetSize);

    /// <summary>PRELOGIN answer: a version, no encryption (ENCRYPT_NOT_SUP), no instance check, no MARS.</summary>
    Task PreLoginAsync()
    {
        (byte token, byte[] data)[] options =
        [
            (0, [11, 0, 0, 0, 0, 0]), // VERSION
            (1, [2]),                 // ENCRYPTION: not supported
            (2, [0]),                 // INSTOPT
            (3, []),                  // THREADID
            (4, [0]),                 // MARS: off
        ];
        int offset = options.Length * 5 + 1;
        foreach (var (token, data) in options)
        {
            w.Byte(token); w.Byte((byte)(offset >> 8)); w.Byte((byte)offset); w.Byte(0); w.Byte((byte)data.Length);
            offset += data.Length;
        }
        w.Byte(0xFF);
        foreach (var (_, data) in options) w.Bytes(data);
        return SendAsync();
    }

    /// <summary>LOGIN7: any user and password; the login's database becomes the MariaDB database of this connection.</summary>
    async Task<bool> LoginAsync(TdsMessage msg)
    {
        var r = new TdsReader(msg.Data, 8);
        int requestedSize = r.Int();
        r.Position = 68;
        int dbOffset = r.UShort(), dbLength = r.UShort();
        r.Position = dbOffset;
        database = loginDatabase = r.Unicode(dbLength);
        try
        {
            db = new MySqlConnection(Program.MariaDbConnectionString(loginDatabase));
            await db.OpenAsync();
            await PrepareSessionAsync();
        }
        catch (MySqlException e)
        {
            w.Error(18456, e.Message, ServerName);
            w.DoneToken(TdsWriter.Done, TdsWriter.DoneError);
            await SendAsync();
            return false;
        }
        int newSize = Math.Clamp(requestedSize == 0 ? 4096 : requestedSize, 512, 32767);
        w.Sized(0xAD, x =>
        {
            x.Byte(1);                     // SQL_TSQL
            x.Bytes([0x74, 0, 0, 0x04]);   // TDS 7.4
            x.BVarChar("SQL Server stand-in");
            x.Bytes([11, 0, 0, 0]);
        });
        w.EnvChange(1, loginDatabase, "");
        // The collation sent here never changes; SQL Server sends the collation of the server.
        w.Sized(0xE3, x => { x.Byte(7); x.Byte(5); x.Bytes(TdsType.Collation); x.Byte(0); });
        w.EnvChange(4, newSize.ToString(), packetSize.ToString());
        w.DoneToken(TdsWriter.Done, 0);
        await SendAsync();
        packetSize = newSize;
        return true;
    }

    /// <summary>After a USE: tells the client the new database (before the final DONE).</summary>
    void NoteDatabaseChange()
    {
        if (string.Equals(db.Database ?? "", database, StringComparison.OrdinalIgnoreCase)) return;
        w.EnvChange(1, db.Database ?? "", database);
        database = db.Database ?? "";
    }

    async Task PrepareSessionAsync()
    {
        using var cmd = new MySqlCommand("SET SESSION sql_mode = CONCAT(@@sql_mode, ',MSSQL')", db);
        await cmd.ExecuteNonQueryAsync();
    }

    async Task ExecuteAsync(TdsMessage msg, CancellationToken cancel)
    {
        bool rpc = msg.Type == TdsMessage.Rpc;
        try
        {
            if (msg.Type == TdsMessage.TransactionManager) throw new NotSupportedException("Transactions are not supported by the stand-in");
            if (db.State != ConnectionState.Open) { await db.OpenAsync(cancel); await PrepareSessionAsync(); }
            if (msg.ResetConnection && !string.Equals(db.Database, loginDatabase, StringComparison.OrdinalIgnoreCase) && loginDatabase != "")
            {
                await db.ChangeDatabaseAsync(loginDatabase, cancel);
                database = loginDatabase; // the client goes back to its login database by itself
            }
            var r = new TdsReader(msg.Data);
            r.SkipAllHeaders();
            if (rpc) await RpcAsync(r, cancel);
            else
            {
                string sql = r.Unicode((msg.Data.Length - r.Position) / 2);
                long affected = await RunAsync(new MySqlCommand(Translator.Translate(sql), db), TdsWriter.Done, cancel);
                NoteDatabaseChange();
                w.DoneToken(TdsWriter.Done, affected >= 0 ? TdsWriter.DoneCount : (ushort)0, 0, Math.Max(affected, 0));
            }
        }
        catch (OperationCanceledException) when (cancel.IsCancellationRequested) { }
        catch (Exception e)
        {
            if (Program.Log) Console.Error.WriteLine($"  error: {e.Message}");
            w.Error(e is MySqlException m ? m.Number : 50000, e.Message, ServerName);
            w.DoneToken(rpc ? TdsWriter.DoneProc : TdsWriter.Done, TdsWriter.DoneError);
        }
    }

    /// <summary>Runs a command and writes its result sets; returns MariaDB's count of changed rows, -1 if none.</summary>
    async Task<long> RunAsync(MySqlCommand cmd, byte doneToken, CancellationToken cancel)
    {
        using (cmd)
        {
            if (Program.Log) Console.Error.WriteLine($"  sql: {cmd.CommandText}");
            if (string.IsNullOrWhiteSpace(cmd.CommandText)) return -1;
            using var reader = await cmd.ExecuteReaderAsync(cancel);
            do
            {
                if (reader.FieldCount == 0) continue;
                var schema = reader.GetColumnSchema();
                var types = new TdsType[reader.FieldCount];
                w.Byte(0x81); w.UShort(types.Length);
                for (int i = 0; i < types.Length; i++)
                {
                    var c = schema[i];
                    types[i] = c.DataTypeName == "BIT" && c.ColumnSize == 1
                        ? TdsType.ForColumn(typeof(bool), 1, 0, 0)
                        : TdsType.ForColumn(reader.GetFieldType(i), c.ColumnSize ?? 0, c.NumericPrecision ?? 38, c.NumericScale ?? 0);
                    w.Int(0); w.UShort(0x0001); // user type, flags: nullable
                    types[i].WriteInfo(w);
                    string name = c.ColumnName.Length > 128 ? c.ColumnName[..128] : c.ColumnName;
                    w.BVarChar(name);
                }
                long rows = 0;
                while (await reader.ReadAsync(cancel))
                {
                    w.Byte(0xD1);
                    for (int i = 0; i < types.Length; i++) types[i].WriteValue(w, reader.GetValue(i));
                    rows++;
                }
                w.DoneToken(doneToken, TdsWriter.DoneMore | TdsWriter.DoneCount, TdsWriter.CmdSelect, rows);
            } while (await reader.NextResultAsync(cancel));
            return reader.RecordsAffected;
        }
    }

    async Task RpcAsync(TdsReader r, CancellationToken cancel)
    {
        int nameLength = r.UShort();
        // Only procedure id 10 is known here; SQL Server also takes other ids, such as sp_prepare
        // and sp_execute.
        string proc = nameLength == 0xFFFF ? r.UShort() switch { 10 => "sp_executesql", var id => $"procedure id {id}" } : r.Unicode(nameLength);
        r.UShort(); // option flags
        var ps = new List<Param>();
        while (!r.AtEnd)
        {
            string name = r.BVarChar();
            bool output = (r.Byte() & 0x01) != 0;
            var type = TdsType.Read(r);
            ps.Add(new Param(ps.Count, name, output, type, type.ReadValue(r)));
        }
        if (Program.Log) Console.Error.WriteLine($"  rpc: {proc}({string.Join(", ", ps.Select(p => $"{p.Name}={p.Value}"))})");

        var cmd = new MySqlCommand { Connection = db };
        var outputs = new List<(Param param, string variable)>();
        string bare = proc.Split('.')[^1].Trim('[', ']', '"', '`');
        if (bare.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
        {
            if (ps.Count == 0) throw new ArgumentException("sp_executesql needs a statement");
            cmd.CommandText = Translator.Translate(Convert.ToString(ps[0].Value));
            // The second argument, which declares the parameters, is skipped. SQL Server checks
            // and types the values against it, but here they are passed on as sent.
            foreach (var p in ps.Skip(2)) cmd.Parameters.AddWithValue(p.Name, p.Value);
        }
        else if (bare.Equals("sp_reset_connection", StringComparison.OrdinalIgnoreCase)) cmd.CommandText = "";
        else if (nameLength == 0xFFFF) throw new NotSupportedException($"RPC {proc} is not supported by the stand-in");
        else cmd.CommandText = await ProcedureCallAsync(bare, ps, cmd, outputs, cancel);

        long affected = await RunAsync(cmd, TdsWriter.DoneInProc, cancel);
        var values = new object[outputs.Count];
        if (outputs.Count > 0)
        {
            using var read = new MySqlCommand("SELECT " + string.Join(", ", outputs.Select(o => o.variable)), db);
            using var reader = await read.ExecuteReaderAsync(cancel);
            await reader.ReadAsync(cancel);
            for (int i = 0; i < values.Length; i++) values[i] = reader.GetValue(i);
        }
        // The return status is always 0, whereas SQL Server sends the value of the procedure's
        // RETURN.
        w.Byte(0x79); w.Int(0); // RETURNSTATUS 0
        for (int i = 0; i < outputs.Count; i++)
        {
            var p = outputs[i].param;
            w.Byte(0xAC); w.UShort(p.Ordinal); w.BVarChar(p.Name); w.Byte(0x01); w.Int(0); w.UShort(0x0001);
            p.Type.WriteInfo(w);
            p.Type.WriteValue(w, values[i]);
        }
        NoteDatabaseChange();
        w.DoneToken(TdsWriter.DoneProc, affected >= 0 ? TdsWriter.DoneCount : (ushort)0, 0, Math.Max(affected, 0));
    }

    /// <summary>Builds "CALL proc(...)" with the client's arguments in the procedure's declared order, matched by name;
    /// OUT/INOUT parameters and the client's OUTPUT parameters go through session variables.</summary>
    async Task<string> ProcedureCallAsync(string proc, List<Param> ps, MySqlCommand cmd, List<(Param, string)> outputs, CancellationToken cancel)
    {
        var declared = new List<(string name, string mode)>();
        using (var q = new MySqlCommand(
            "SELECT PARAMETER_NAME, PARAMETER_MODE FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = DATABASE() " +
            "AND SPECIFIC_NAME = @proc AND ROUTINE_TYPE = 'PROCEDURE' AND PARAMETER_MODE IS NOT NULL ORDER BY ORDINAL_POSITION", db))
        {
            q.Parameters.AddWithValue("@proc", proc);
            using var reader = await q.ExecuteReaderAsync(cancel);
            while (await reader.ReadAsync(cancel)) declared.Add((reader.GetString(0), reader.GetString(1)));
        }
        foreach (var p in declared.Count > 0 ? ps : [])
            if (!declared.Any(d => d.name.Equals(p.Name.TrimStart('@'), StringComparison.OrdinalIgnoreCase)))
                throw new ArgumentException($"{p.Name} is not a parameter for procedure {proc}.");
        var sql = new StringBuilder();
        var args = new List<string>();
        for (int i = 0; i < declared.Count; i++)
        {
            var p = ps.FirstOrDefault(x => x.Name.TrimStart('@').Equals(declared[i].name, StringComparison.OrdinalIgnoreCase));
            cmd.Parameters.AddWithValue($"@__p{i}", p?.Value ?? DBNull.Value);
            if (declared[i].mode == "IN" && p?.Output != true) { args.Add($"@__p{i}"); continue; }
            string variable = $"@__out{i}";
            sql.Append($"SET {variable} = @__p{i}; ");
            args.Add(variable);
            if (p?.Output == true) outputs.Add((p, variable));
        }
        sql.Append($"CALL `{proc.Replace("`", "``")}`({string.Join(", ", args)})");
        return sql.ToString();
    }
}
